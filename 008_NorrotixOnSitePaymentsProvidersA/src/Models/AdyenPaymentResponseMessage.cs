/*
 * Two internal positional records group optional payment identifiers; every field may be null.
 */
namespace Norrotix.OnSitePayments.Providers.Adyen.Models;

internal record InvoiceDetails(string? PaymentTimestamp, string? TransactionId, string? PaymentReference, string? OfflineAuthId, string? CustomerId);
internal record PaymentTokenDetails(string? CustomerId, string? PaymentReference, string? OfflineAuthId);
