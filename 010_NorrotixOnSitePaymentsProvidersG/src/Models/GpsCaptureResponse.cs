/*
 * Holds a capture reply mapped from JSON by the JsonPropertyName wire names; each member is
 * nullable, so any field absent from the reply reads as null.
 */
using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Gps.Models;

public record GpsCaptureResponse(
    [property: JsonPropertyName("status")] string? Status,
    [property: JsonPropertyName("error_code")] string? ErrorCode,
    [property: JsonPropertyName("error_msg")] string? ErrorMessage,
    [property: JsonPropertyName("cepay_error_name")] string? ErrorName,
    [property: JsonPropertyName("gateway_txn_reference")] string? GatewayTxnReference);
