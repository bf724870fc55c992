using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Gps.Models;

/// <summary>
/// Provides model for data captured from GpsSvcCapture Response.
/// </summary>
/// <param name="Status">The Status.</param>
/// <param name="ProviderId">The ProviderId.</param>
/// <param name="ProviderName">The ProviderName.</param>
/// <param name="TransactionTime">The TransactionTime.</param>
/// <param name="Balance">The Balance.</param>
/// <param name="Currency">The Currency.</param>
/// <param name="CapturedAmount">The CapturedAmount.</param>
/// <param name="MaskedCardNumber">The MaskedCardNumber.</param>
/// <param name="CardExpireDate">The CardExpireDate.</param>
/// <param name="Reference">The Reference.</param>
/// <param name="PaymentReference">The PaymentReference.</param>
/// <param name="AuthId">The AuthId.</param>
/// <param name="ErrorCode">The ErrorCode.</param>
/// <param name="ErrorMessage">The ErrorMessage.</param>
public record GpsSvcCaptureResponse(
    [property: JsonPropertyName("status")] string? Status,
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
    [property: JsonPropertyName("pre_auth_balance")]
    decimal? CapturedAmount,
    [property: JsonPropertyName("masked_card_number")]
    string? MaskedCardNumber,
    [property: JsonPropertyName("card_expire_date")]
    string? CardExpireDate,
    [property: JsonPropertyName("reference")]
    string? Reference,
    [property: JsonPropertyName("paymentReference")]
    string? PaymentReference,
    [property: JsonPropertyName("auth_id")]
    int? AuthId,
    [property: JsonPropertyName("error_code")]
    string? ErrorCode,
    [property: JsonPropertyName("error_msg")]
    string? ErrorMessage
);
