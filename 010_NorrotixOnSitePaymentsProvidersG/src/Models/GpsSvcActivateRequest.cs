/*
 * Builds the JSON body for a gift card activation call, taking the merchant id from provider
 * configuration, the payment reference from an earlier pre-check response, and the amount and PIN
 * from the incoming request.
 */
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Contracts.GiftCard;
using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Gps.Models
{
    /// <summary>
    /// The convenience constructor needs a pre-check response, so a pre-check must run before
    /// activation; JSON names mix snake_case and camelCase as listed.
    /// </summary>
    public record GpsSvcActivateRequest(
        [property: JsonPropertyName("merchant_id")] string MerchantId,
        [property: JsonPropertyName("paymentReference")] string PaymentReference,
        [property: JsonPropertyName("amount")] decimal Amount,
        [property: JsonPropertyName("pin")] string Pin
    )
    {
        /// <summary>
        ///  General convenience constructor for activation.
        /// </summary>
        public GpsSvcActivateRequest(ActivateRequest request, GpsSvcPreCheckResponse response, GpsGiftCardConfiguration gpsGiftCardConfig)
            : this(MerchantId: gpsGiftCardConfig.MerchantId,
                   PaymentReference: response.PaymentReference,
                   Amount: (decimal)request.Amount,
                   Pin: request.Pin)
        { }
    }
}
