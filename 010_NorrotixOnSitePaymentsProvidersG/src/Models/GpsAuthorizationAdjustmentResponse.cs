/*
 * Holds the reply to an authorization adjustment, mapped from JSON by System.Text.Json through the
 * JsonPropertyName wire names, which mix camelCase and snake_case. Every member is nullable, so a
 * field missing from the reply reads as null instead of failing deserialization.
 */
using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Gps.Models;

/// <summary>
/// Approval fields and error fields share this one record, so either group may be null in a given
/// reply.
/// </summary>
public record GpsAuthorizationAdjustmentResponse(
    [property: JsonPropertyName("paymentReference")] string? PaymentReference,
    [property: JsonPropertyName("session_id")] string? SessionId,
    [property: JsonPropertyName("status")] string? Status,
    [property: JsonPropertyName("auth_id")] long? AuthId,
    [property: JsonPropertyName("approval_text")] string? ApprovalText,
    [property: JsonPropertyName("response_code")] string? ResponseCode,
    [property: JsonPropertyName("approval_code")] string? ApprovalCode,
    [property: JsonPropertyName("amount")] decimal? Amount,
    [property: JsonPropertyName("masked_pan")] string? MaskedPan,
    [property: JsonPropertyName("card_last_four")] string? CardLastFour,
    [property: JsonPropertyName("card_expire_date")] string? CardExpireDate,
    [property: JsonPropertyName("payment_type")] string? PaymentType,
    [property: JsonPropertyName("error_code")] string? ErrorCode,
    [property: JsonPropertyName("error_msg")] string? ErrorMessage,
    [property: JsonPropertyName("cepay_error_name")] string? ErrorName);
