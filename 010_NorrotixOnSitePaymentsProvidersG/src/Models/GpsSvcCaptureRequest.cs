using System.Text.Json.Serialization;

using Norrotix.OnSitePayments.Contracts.Configuration;

namespace Norrotix.OnSitePayments.Providers.Gps.Models;

/// <summary>
/// Provides model for Gps Svc Capture Request.
/// </summary>
/// <param name="MerchantId">The MerchantId.</param>
/// <param name="Amount">The Amount.</param>
/// <param name="Pin">The Pin.</param>
/// <param name="PaymentReference">The PaymentReference.</param>
public record GpsSvcCaptureRequest(
    [property: JsonPropertyName("merchant_id")]
    string MerchantId,
    [property: JsonPropertyName("amount")]
    decimal Amount,
    [property: JsonPropertyName("pin")]
    string Pin,
    [property: JsonPropertyName("paymentReference")]
    string PaymentReference
)
{
    /// <summary>
    /// Initializes a new instance of the <see cref="GpsSvcCaptureRequest"/> class.
    /// </summary>
    public GpsSvcCaptureRequest(GpsSvcPreAuthRequest request, GpsSvcPreAuthResponse gpsSvcPreAuthResponse,
        GpsGiftCardConfiguration gpsGiftCardConfig)
        : this(
            gpsGiftCardConfig.MerchantId,
            request.Amount,
            request.Pin,
            gpsSvcPreAuthResponse.PaymentReference
        )
    {
    }
}
