using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Gps.Models;

/// <summary>
/// Sale Reversal Response
/// Same for all Refund cases
/// </summary>
/// <param name="Status">Status of the reversal</param>
/// <param name="ProviderId">Id of the GPS provider</param>
/// <param name="ProviderName">Name of the GPS provider</param>
/// <param name="TransactionTime">Time of the reversal in DateTime</param>
/// <param name="Balance">Remaining balance</param>
/// <param name="Currency">Currency code of reversal</param>
/// <param name="MaskedCardNumber">Masked card number</param>
/// <param name="Reference">Reference from gps</param>
/// <param name="PaymentReference">Reference of payment to be reversed</param>
/// <param name="AuthId">Auth Id of the reversal. Not used anywhere so not clear what it is.</param>
/// <param name="ErrorCode">Error code returned from gps in case of error</param>
/// <param name="ErrorMessage">Error message returned from gps in case of error</param>
public record GpsSvcSaleReversalResponse(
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
