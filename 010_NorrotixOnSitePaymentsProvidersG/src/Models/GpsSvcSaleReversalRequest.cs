/*
 * Request body for a GPS stored-value sale reversal, with JSON names set by attributes. Two extra
 * constructors build it from either a sale reversal or a refund request, so both send the same
 * shape. The merchant id comes from the gift-card configuration, and the payment reference comes
 * from the original transaction details.
 */
using System.Runtime.CompilerServices;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Contracts.GiftCard;
using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Gps.Models;

/// <summary>
/// Sale Reversal request
/// </summary>
/// <param name="MerchantId">MerchantId</param>
/// <param name="PaymentReference">Reference of payment to be reversed</param>
/// <param name="Amount">Amount of payment to be reversed</param>
public record GpsSvcSaleReversalRequest(
    [property: JsonPropertyName("merchant_id")]
    string MerchantId,
    [property: JsonPropertyName("paymentReference")]
    string PaymentReference,
    [property: JsonPropertyName("amount")]
    decimal Amount)
{
    /// <summary>
    /// The ! operators only silence nullable warnings, so null MerchantId or PaymentReference
    /// values are passed through; Amount is converted with an explicit cast to decimal.
    /// </summary>
    public GpsSvcSaleReversalRequest(SaleReversalRequest request, GpsGiftCardConfiguration gpsGiftCardConfig) :
        this(
            gpsGiftCardConfig.MerchantId!,
            request.ProviderTransactionDetails.PaymentReference!,
            (decimal)request.Amount)
    {
    }
    
    /// <summary>
    /// Same mapping as the sale reversal constructor, so a refund is sent to GPS as a reversal of
    /// the original payment reference.
    /// </summary>
    public GpsSvcSaleReversalRequest(RefundRequest request, GpsGiftCardConfiguration gpsGiftCardConfig) :
        this(
            gpsGiftCardConfig.MerchantId!,
            request.ProviderTransactionDetails.PaymentReference!,
            (decimal)request.Amount)
    {
    }
}
