/*
 * Holds the provider's refund reply as deserialized JSON: status and error fields, then the refund
 * reference, card last four, expiry, card type code and gateway transaction reference.
 */
using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Gps.Models;

/// <summary>
/// The property: target places each JSON name on the generated property, so the mixed snake_case
/// and camelCase wire names bind to these members.
/// </summary>
public record GpsRefundResponse(
    [property:JsonPropertyName("status")]
    string Status,
    [property:JsonPropertyName("cepay_error_name")]
    string ErrorName,
    [property:JsonPropertyName("error_msg")]
    string ErrorMessage,
    [property:JsonPropertyName("error_code")]
    string ErrorCode,
    [property:JsonPropertyName("refundReference")]
    string RefundReference,
    [property:JsonPropertyName("cardLastFour")]
    string CardLastFour,
    [property:JsonPropertyName("expireDate")]
    string ExpireDateYyMm,
    [property:JsonPropertyName("cardTypeCode")]
    string CardTypeCode,
    [property:JsonPropertyName("gateway_txn_reference")]
    string GatewayTxnReference);
