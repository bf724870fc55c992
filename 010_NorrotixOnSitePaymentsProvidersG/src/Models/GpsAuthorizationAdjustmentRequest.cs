/*
 * Request body for adjusting an authorized amount, serialized as a single JSON "amount" value cast
 * to decimal.
 */
namespace Norrotix.OnSitePayments.Providers.Gps.Models;

using Norrotix.OnSitePayments.Contracts.Payment;
using System.Text.Json.Serialization;

public record GpsAuthorizationAdjustmentRequest([property: JsonPropertyName("amount")] decimal Amount)
{
    public GpsAuthorizationAdjustmentRequest(AuthorizationReAuthRequest request) : this((decimal)request.TransactionAmount)
    {
    }
}
