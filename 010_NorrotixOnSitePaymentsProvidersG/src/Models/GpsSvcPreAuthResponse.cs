/*
 * Describes the JSON reply of the GPS pre-authorization call; each positional parameter becomes a
 * property whose JSON key is fixed by JsonPropertyName.
 */
using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Gps.Models
{
    /// <summary>
    /// The numeric fields are nullable so that a reply with JSON null or a missing key gives null
    /// instead of failing or reading as zero. The paymentReference key is camelCase, unlike the
    /// snake_case keys around it, so it must stay spelled exactly as the service sends it.
    /// </summary>
    public record GpsSvcPreAuthResponse(
        [property:JsonPropertyName("status")]
        string Status,
        [property:JsonPropertyName("provider_id")]
        int? ProviderId,
        [property:JsonPropertyName("provider_name")]
        string ProviderName,
        [property:JsonPropertyName("transaction_time")]
        string TransactionTime,
        [property:JsonPropertyName("balance")]
        decimal? Balance,
        [property:JsonPropertyName("currency")]
        string Currency,
        [property:JsonPropertyName("pre_auth_balance")]  // Amount authorized for this transaction
        decimal? AuthorizedAmount,
        [property:JsonPropertyName("masked_card_number")]
        string MaskedCardNumber,
        [property:JsonPropertyName("reference")]
        string Reference,
        [property:JsonPropertyName("paymentReference")]
        string PaymentReference,
        [property:JsonPropertyName("auth_id")]
        int? AuthId,
        [property:JsonPropertyName("error_code")]
        string ErrorCode,
        [property:JsonPropertyName("error_msg")]
        string ErrorMessage
        );
}
