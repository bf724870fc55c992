/*
 * Builds the JSON body for a gift card balance inquiry, pairing the configured merchant id with
 * the card number and PIN from the incoming request.
 */
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Contracts.GiftCard;
using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Gps.Models
{
    /// <summary>
    /// Unlike activation, no pre-check response is needed here, since the card is named directly by
    /// its number rather than by a payment reference.
    /// </summary>
    public record GpsSvcBalanceInquiryRequest(
        [property: JsonPropertyName("merchant_id")] string MerchantId,
        [property: JsonPropertyName("card_number")] string CardNumber,
        [property: JsonPropertyName("pin")] string Pin
    )
    {
        /// <summary>
        ///  General convenience constructor for balance inquiry.
        /// </summary>
        public GpsSvcBalanceInquiryRequest(BalanceInquiryRequest request, GpsGiftCardConfiguration gpsGiftCardConfig)
            : this(MerchantId: gpsGiftCardConfig.MerchantId,
                   CardNumber: request.CardNumber,
                   Pin: request.Pin)
        { }
    }
}
