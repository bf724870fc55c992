/*
 * Bundles a cashier ID, BillingCharge entries and a postIt flag into one JSON object.
 */
using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

public record BillingChargesCriteria(
    [property: JsonPropertyName("cashierId")]
    string CashierId,
    [property: JsonPropertyName("charges")]
    List<BillingCharge> Charges,
    [property: JsonPropertyName("postIt")] bool PostIt);
