using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Gps.Models;

/// <summary>
/// JSON key casing is mixed, camelCase and snake_case, and each name must match the gateway
/// exactly.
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
);
