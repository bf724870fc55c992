/*
 * Holds the provider's reply to a reversal as deserialized JSON: status, error code, message and
 * name, and the gateway transaction reference.
 */
using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Gps.Models;

public record GpsReversalResponse(
    [property: JsonPropertyName("status")]
    string Status,
    [property: JsonPropertyName("error_code")]
    string ErrorCode,
    [property: JsonPropertyName("error_msg")]
    string ErrorMessage,
    [property: JsonPropertyName("cepay_error_name")]
    string ErrorName,
    [property: JsonPropertyName("gateway_txn_reference")]
    string GatewayTxnReference);
