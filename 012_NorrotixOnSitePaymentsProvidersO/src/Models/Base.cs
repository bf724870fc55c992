using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

/// <summary>
///     Base rate quote.
/// </summary>
public record Base(
    [property: JsonPropertyName("amountBeforeTax")]
    decimal AmountBeforeTax,
    [property: JsonPropertyName("currencyCode")]
    string CurrencyCode);
