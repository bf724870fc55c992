/*
 * Builds the JSON body for capturing an earlier authorization, taking its order id from the
 * request's Reference.
 */
using Norrotix.OnSitePayments.Contracts.Payment;
using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Gps.Models;

public record GpsCaptureRequest([property: JsonPropertyName("orderId")] string OrderId, [property: JsonPropertyName("amount")] decimal Amount)
{
    /// <summary>
    /// The captured amount is transaction plus tip, for example 40.00 + 6.00 gives 46.00.
    /// </summary>
    public GpsCaptureRequest(AuthorizationCaptureRequest request) :
        this(request.Reference, (decimal)request.TransactionAmount + (decimal)request.TipAmount) { }
}
