/*
 * Holds the JSON reply from a gift card activation call, read by property name, with status,
 * balance, currency and masked card fields alongside error code and message fields.
 */
using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Gps.Models
{
    /// <summary>
    /// Integer and decimal fields are nullable, so a reply that omits them or sends null leaves
    /// them null rather than zero; transaction time stays an unparsed string.
    /// </summary>
    public record GpsSvcActivateResponse(
        [property: JsonPropertyName("status")] string Status,
        [property: JsonPropertyName("provider_id")] int? ProviderId,
        [property: JsonPropertyName("provider_name")] string ProviderName,
        [property: JsonPropertyName("transaction_time")] string TransactionTime,
        [property: JsonPropertyName("balance")] decimal? Balance,
        [property: JsonPropertyName("currency")] string Currency,
        [property: JsonPropertyName("masked_card_number")] string MaskedCardNumber,
        [property: JsonPropertyName("paymentReference")] string PaymentReference,
        [property: JsonPropertyName("auth_id")] int? AuthId,
        [property: JsonPropertyName("error_code")] string ErrorCode,
        [property: JsonPropertyName("error_msg")] string ErrorMessage
    );
}
