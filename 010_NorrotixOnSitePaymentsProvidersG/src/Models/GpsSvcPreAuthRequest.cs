/*
 * Defines the JSON body of a pre-authorization call to the GPS gift card service, with snake_case
 * keys fixed by attributes on the positional record properties. Two extra constructors build it
 * from a sale request or a refund reversal request. Both take the merchant id from the GPS gift
 * card configuration rather than from the request.
 */
using System.Text.Json.Serialization;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Contracts.GiftCard;

namespace Norrotix.OnSitePayments.Providers.Gps.Models
{
    public record GpsSvcPreAuthRequest(
        [property:JsonPropertyName("merchant_id")]
        string MerchantId,
        [property:JsonPropertyName("amount")]
        decimal Amount,
        [property:JsonPropertyName("card_number")]
        string CardNumber,
        [property:JsonPropertyName("pin")]
        string Pin
    )
    {
        /// <summary>
        /// Chains to the primary constructor, casting the request amount explicitly to decimal; a
        /// null request or configuration throws when its members are read.
        /// </summary>
        public GpsSvcPreAuthRequest(
            SaleRequest request,
            GpsGiftCardConfiguration gpsGiftCardConfig
            ) : this(
                gpsGiftCardConfig.MerchantId,
                (decimal)request.Amount,
                request.CardNumber,
                request.Pin)
        {
        }

        /// <summary>
        /// The mapping matches the sale constructor; only the source request type differs.
        /// </summary>
        public GpsSvcPreAuthRequest(
            RefundReversalRequest request,
            GpsGiftCardConfiguration gpsGiftCardConfig
            ) : this(
                gpsGiftCardConfig.MerchantId,
                (decimal)request.Amount,
                request.CardNumber,
                request.Pin)
        {
        }
    }
}
