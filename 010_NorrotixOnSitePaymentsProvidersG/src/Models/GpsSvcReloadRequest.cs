using Norrotix.OnSitePayments.Contracts.Configuration;
using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Gps.Models;

/// <remarks>
/// Do not change model property names since it has json property names which needs to be in accordance to merchant API property names.
/// </remarks>
public record GpsSvcReloadRequest(
    [property: JsonPropertyName("merchant_id")]
    string? MerchantId,
    [property: JsonPropertyName("paymentReference")]
    string? PaymentReference,
    [property: JsonPropertyName("amount")]
    decimal Amount,
    [property: JsonPropertyName("pin")]
    string? Pin)
{
    /// <summary>
    /// Builds the reload from a finished pre-check. The merchant id comes from configuration, the
    /// payment reference from the pre-check reply, and the amount and pin from the pre-check
    /// request. If the reply has no reference, the reload is sent with a null paymentReference.
    /// </summary>
    public GpsSvcReloadRequest(
        GpsSvcPreCheckRequest request,
        GpsSvcPreCheckResponse gpsSvcPreCheckResponse,
        GpsGiftCardConfiguration gpsGiftCardConfig) : this(
        gpsGiftCardConfig.MerchantId,
        gpsSvcPreCheckResponse.PaymentReference,
        request.Amount,
        request.Pin)
    {
    }
}
