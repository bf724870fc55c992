/*
 * Builds the JSON body of a refund call, which holds only an amount, from either a refund request
 * or an authorization capture reversal request.
 */
using System.Text.Json.Serialization;
using Norrotix.OnSitePayments.Contracts.Payment;

namespace Norrotix.OnSitePayments.Providers.Gps.Models;

public record GpsRefundRequest(decimal Amount)
{
    public GpsRefundRequest(RefundRequest request)
        : this((decimal)request.TransactionAmount)
    {
    }

    public GpsRefundRequest(AuthorizationCaptureReversalRequest request)
        : this((decimal)request.TransactionAmount)
    {
    }

    /// <summary>
    /// Redeclaring the positional property lets the attribute name it "amount" in JSON, and it is
    /// set from the constructor parameter.
    /// </summary>
    [JsonPropertyName("amount")]
    public decimal Amount { get; init; } = Amount;
}
