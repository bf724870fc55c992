/*
 * Defines the JSON body of a GPS pre-check call, which sends a check type along with the card
 * number, amount and PIN. Four secondary constructors build it from activate, reload,
 * sale-reversal and refund requests. Each takes the merchant id from the GPS gift card
 * configuration and leaves the CheckType to the caller, so one request type can drive different
 * checks.
 */
using System.Text.Json.Serialization;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Contracts.GiftCard;

namespace Norrotix.OnSitePayments.Providers.Gps.Models
{
    /// <summary>
    /// CheckType is written as its enum member name, not its number, and JsonIgnoreCondition.Never
    /// keeps it in the output even when it holds the default value under options that drop
    /// defaults.
    /// </summary>
    public record GpsSvcPreCheckRequest(
        [property:JsonPropertyName("merchant_id")]
        string MerchantId,
        [property:JsonPropertyName("card_number")]
        string CardNumber,
        [property:JsonPropertyName("check_type")]
        [property:JsonConverter(typeof(JsonStringEnumConverter))]
        [property:JsonIgnore(Condition = JsonIgnoreCondition.Never)]
        CheckType CheckType,
        [property:JsonPropertyName("amount")]
        decimal Amount,
        [property:JsonPropertyName("pin")]
        string Pin
    )
    {
        /// <summary>
        /// Copies CardNumber, Amount and Pin from the activate request and casts Amount explicitly
        /// to decimal to fit the amount field.
        /// </summary>
        public GpsSvcPreCheckRequest(
            ActivateRequest request,
            GpsGiftCardConfiguration gpsGiftCardConfig,
            CheckType checkType) : this(
                gpsGiftCardConfig.MerchantId,
                request.CardNumber,
                checkType,
                (decimal)request.Amount,
                request.Pin)
        {
        }

        /// <summary>
        /// Same mapping as the activate constructor; overload resolution picks this one for a
        /// ReloadRequest.
        /// </summary>
        public GpsSvcPreCheckRequest(
            ReloadRequest request,
            GpsGiftCardConfiguration gpsGiftCardConfig,
            CheckType checkType) : this(
                gpsGiftCardConfig.MerchantId,
                request.CardNumber,
                checkType,
                (decimal)request.Amount,
                request.Pin)
        {
        }

        /// <summary>
        /// Same mapping again; overload resolution picks this one for a SaleReversalRequest.
        /// </summary>
        public GpsSvcPreCheckRequest(
            SaleReversalRequest request,
            GpsGiftCardConfiguration gpsGiftCardConfig,
            CheckType checkType) : this(
                gpsGiftCardConfig.MerchantId,
                request.CardNumber,
                checkType,
                (decimal)request.Amount,
                request.Pin)
        {
        }

        /// <summary>
        /// Same mapping again; overload resolution picks this one for a RefundRequest.
        /// </summary>
        public GpsSvcPreCheckRequest(
            RefundRequest request,
            GpsGiftCardConfiguration gpsGiftCardConfig,
            CheckType checkType) : this(
                gpsGiftCardConfig.MerchantId,
                request.CardNumber,
                checkType,
                (decimal)request.Amount,
                request.Pin)
        {
        }
    }
}
