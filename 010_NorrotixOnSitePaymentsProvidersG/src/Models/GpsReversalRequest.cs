/*
 * Declares an empty record type for reversal requests, with no members.
 */
namespace Norrotix.OnSitePayments.Providers.Gps.Models;

public record GpsReversalRequest;
