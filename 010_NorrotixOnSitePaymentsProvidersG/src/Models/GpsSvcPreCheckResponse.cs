/*
 * Defines the JSON reply shapes for a gift-card pre-check and a reload, mapped to the service's
 * field names through JsonPropertyName, which mixes snake_case keys with the camelCase
 * "paymentReference". Every member is nullable, so a field missing from the JSON deserializes to
 * null instead of failing. The reload reply repeats the pre-check fields and adds a separate
 * "reference" beside "paymentReference".
 */
using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Gps.Models;

/// <summary>
/// GpsSvcReloadRequest's second constructor copies PaymentReference from this record into the
/// reload request, so a reload built that way needs a pre-check first; a null reference is passed
/// on unchanged.
/// </summary>
public record GpsSvcPreCheckResponse(
    [property: JsonPropertyName("status")]
    string? Status,
    [property: JsonPropertyName("provider_id")]
    int? ProviderId,
    [property: JsonPropertyName("provider_name")]
    string? ProviderName,
    [property: JsonPropertyName("transaction_time")]
    string? TransactionTime,
    [property: JsonPropertyName("balance")]
    decimal? Balance,
    [property: JsonPropertyName("currency")]
    string? Currency,
    [property: JsonPropertyName("masked_card_number")]
    string? MaskedCardNumber,
    [property: JsonPropertyName("paymentReference")]
    string? PaymentReference,
    [property: JsonPropertyName("auth_id")]
    int? AuthId,
    [property: JsonPropertyName("error_code")]
    string? ErrorCode,
    [property: JsonPropertyName("error_msg")]
    string? ErrorMessage);

/// <remarks>
/// Do not change model property names since it has json property names which needs to be in accordance to merchant API property names.
/// </remarks>
public record GpsSvcReloadResponse(
    [property: JsonPropertyName("status")]
        string? Status,
    [property: JsonPropertyName("provider_id")]
        int? ProviderId,
    [property: JsonPropertyName("provider_name")]
        string? ProviderName,
    [property: JsonPropertyName("transaction_time")]
        string? TransactionTime,
    [property: JsonPropertyName("balance")]
        decimal? Balance,
    [property: JsonPropertyName("currency")]
        string? Currency,
    [property: JsonPropertyName("masked_card_number")]
        string? MaskedCardNumber,
    [property: JsonPropertyName("reference")]
        string? Reference,
    [property: JsonPropertyName("paymentReference")]
        string? PaymentReference,
    [property: JsonPropertyName("auth_id")]
        int? AuthId,
    [property: JsonPropertyName("error_code")]
        string? ErrorCode,
    [property: JsonPropertyName("error_msg")]
        string? ErrorMessage);
