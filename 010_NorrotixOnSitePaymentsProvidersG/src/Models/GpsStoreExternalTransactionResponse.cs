/*
 * JSON reply from storing an external transaction: a payment reference plus a numeric
 * authorization id.
 */
using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Gps.Models;

public record GpsStoreExternalTransactionResponse(
    [property: JsonPropertyName("paymentReference")] string PaymentReference,
    [property: JsonPropertyName("authId")] long AuthId
);
