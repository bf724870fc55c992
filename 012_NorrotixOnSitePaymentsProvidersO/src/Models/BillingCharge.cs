/*
 * Describes one charge as a JSON object whose keys are set by the JsonPropertyName attributes, so
 * renaming a C# property leaves its serialized key unchanged.
 */
using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

public record BillingCharge(
    [property: JsonPropertyName("transactionCode")]
    string TransactionCode,
    [property: JsonPropertyName("price")] Price Price,
    [property: JsonPropertyName("postingQuantity")]
    int PostingQuantity,
    [property: JsonPropertyName("postingReference")]
    string PostingReference,
    [property: JsonPropertyName("postingRemark")]
    string PostingRemark,
    [property: JsonPropertyName("checkNumber")]
    string CheckNumber);
