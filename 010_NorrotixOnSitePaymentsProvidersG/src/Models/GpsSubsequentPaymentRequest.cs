/*
 * Builds the JSON body for a GPS subsequent payment that is charged against a stored customer and
 * payment reference. The primary constructor fixes the wire names. The two secondary constructors
 * fill it from a sale or an authorization request, each with a single cart line, payment index
 * zero, no installments, a zero fee and unscheduled recurrence.
 */
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Contracts.Payment;
using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Gps.Models;

/// <summary>
/// Property names mix camelCase and snake_case exactly as the JSON attributes give them.
/// RecurringType is written as its enum member name rather than a number, and
/// JsonIgnoreCondition.Never keeps it in the output even when it holds the enum's default value.
/// </summary>
public record GpsSubsequentPaymentRequest(
    [property: JsonPropertyName("authTotal")] decimal AuthTotal,
    [property: JsonPropertyName("customerId")] string CustomerId,
    [property: JsonPropertyName("cartItems")] GpsCartItem[] CartItems,
    [property: JsonPropertyName("payment_index")] int PaymentIndex,
    [property: JsonPropertyName("paymentReference")] string PaymentReference,
    [property: JsonPropertyName("recurring_type"), JsonConverter(typeof(JsonStringEnumConverter)), JsonIgnore(Condition = JsonIgnoreCondition.Never)] RecurringPaymentType RecurringType,
    [property: JsonPropertyName("totalInstallmentCount")] int TotalInstallmentCount,
    [property: JsonPropertyName("feeTotal")] decimal FeeTotal,
    [property: JsonPropertyName("merchant_id")] int MerchantId,
    [property: JsonPropertyName("offline_auth_id")] string OfflineAuthId,
    [property: JsonPropertyName("auth_only")] bool AuthOnly = false
)
{
    /// <summary>
    /// Sale: one cart line for the whole transaction amount, identifiers from the request's GPS details.
    /// </summary>
    public GpsSubsequentPaymentRequest(GpsConfiguration gpsConfig, SaleRequest request)
        : this(
            AuthTotal: (decimal)request.TransactionAmount,
            CustomerId: request.GpsSubsequentPaymentRequest.CustomerId,
            CartItems: [new GpsCartItem(request)],
            PaymentIndex: 0,
            PaymentReference: request.GpsSubsequentPaymentRequest.PaymentReference,
            RecurringType: RecurringPaymentType.Unscheduled,
            TotalInstallmentCount: 0,
            FeeTotal: decimal.Zero,
            MerchantId: int.Parse(gpsConfig.GpsPaymentMerchantId),
            OfflineAuthId: request.GpsSubsequentPaymentRequest.OfflineAuthId)
    {
    }

    /// <summary>
    /// Unlike the sale overload, the identifiers come from the caller rather than from the request,
    /// and isAuthorization sets auth_only, so passing true asks for an authorization without a
    /// sale. Like the sale overload, int.Parse throws FormatException when the configured merchant
    /// id is not a whole number.
    /// </summary>
    public GpsSubsequentPaymentRequest(GpsConfiguration gpsConfig, AuthorizationRequest request, string customerId, string paymentReference, string offlineAuthId, bool isAuthorization)
        : this(
            AuthTotal: (decimal)request.TransactionAmount,
            CustomerId: customerId,
            CartItems: [new GpsCartItem(request)],
            PaymentIndex: 0,
            PaymentReference: paymentReference,
            RecurringType: RecurringPaymentType.Unscheduled,
            TotalInstallmentCount: 0,
            FeeTotal: decimal.Zero,
            MerchantId: int.Parse(gpsConfig.GpsPaymentMerchantId),
            OfflineAuthId: offlineAuthId,
            AuthOnly: isAuthorization)
    {
    }
}
