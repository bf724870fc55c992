/*
 * Builds the JSON body that reverses a refund, sending a tender reference with merchant and
 * terminal ids.
 */
using System.Text.Json.Serialization;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Contracts.Payment;

namespace Norrotix.OnSitePayments.Providers.Gps.Models;

public record GpsRefundReversalRequest(
    [property: JsonPropertyName("tender_reference")]
    string Reference,
    [property: JsonPropertyName("merchant_id")]
    string MerchantId,
    [property: JsonPropertyName("terminal_id")]
    string TerminalId)
{
    /// <summary>
    /// The request's Invoice becomes the tender reference, the merchant id comes from the GPS
    /// settings and the terminal id comes from the payment settings.
    /// </summary>
    public GpsRefundReversalRequest(
        RefundReversalRequest request,
        GpsConfiguration gpsConfig,
        PaymentConfiguration paymentConfig)
        : this(request.Invoice, gpsConfig.GpsPaymentMerchantId, paymentConfig.TerminalId)
    {
    }
}
