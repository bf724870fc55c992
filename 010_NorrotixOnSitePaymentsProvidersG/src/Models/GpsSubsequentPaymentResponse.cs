/*
 * Holds the GPS reply to a subsequent payment, read from JSON by the snake_case names on each
 * property. Every property is init-only, so values are set during deserialization or in an object
 * initializer and are not changed afterward. Any field that is missing from the JSON keeps its
 * type's default value.
 */
using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Gps.Models;

public record GpsSubsequentPaymentResponse
{
    [JsonPropertyName("amount")] public decimal Amount { get; init; }
    [JsonPropertyName("approval_code")] public string ApprovalCode { get; init; }
    [JsonPropertyName("approval_text")] public string ApprovalText { get; init; }
    /// <summary>
    /// This is read as an int, while the store response's AuthId is a long, so a JSON value outside
    /// the int range fails deserialization.
    /// </summary>
    [JsonPropertyName("auth_id")] public int AuthId { get; init; }
    [JsonPropertyName("auth_timestamp")] public string AuthTimestamp { get; init; }
    [JsonPropertyName("avs_response")] public string AvsResponse { get; init; }
    /// <summary>
    /// The value is passed through as text and is not parsed into a date.
    /// </summary>
    [JsonPropertyName("card_expire_date")] public string CardExpireDateYyMm { get; init; }
    [JsonPropertyName("card_last_four")] public string CardLastFour { get; init; }
    [JsonPropertyName("card_type_code")] public string CardTypeCode { get; init; }
    [JsonPropertyName("customer_token")] public string CustomerToken { get; init; }
    [JsonPropertyName("cvv2_response")] public string Cvv2Response { get; init; }
    [JsonPropertyName("error_code")] public string ErrorCode { get; init; }
    [JsonPropertyName("error_msg")] public string ErrorMsg { get; init; }
    /// <summary>
    /// ignore_avs and ignore_cvv arrive as JSON numbers rather than booleans, so they bind to int.
    /// </summary>
    [JsonPropertyName("ignore_avs")] public int IgnoreAvs { get; init; }
    [JsonPropertyName("ignore_cvv")] public int IgnoreCvv { get; init; }
    [JsonPropertyName("instrument_id")] public string InstrumentId { get; init; }
    [JsonPropertyName("masked_pan")] public string MaskedPan { get; init; }
    [JsonPropertyName("recon_id")] public string ReconId { get; init; }
    [JsonPropertyName("response_code")] public string ResponseCode { get; init; }
    [JsonPropertyName("status")] public string Status { get; init; }
    [JsonPropertyName("token_id")] public long TokenId { get; init; }
    [JsonPropertyName("paymentReference")] public string PaymentReference { get; init; }
}
