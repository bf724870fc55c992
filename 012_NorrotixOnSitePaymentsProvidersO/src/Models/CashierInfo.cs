using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

/// <summary>
///     All the different fields we can retrieve about a cashier from an API endpoint.
/// </summary>
public record CashierInfo(
    [property: JsonPropertyName("cashierId")]
    int CashierId,
    [property: JsonPropertyName("cashierName")]
    string CashierName);
