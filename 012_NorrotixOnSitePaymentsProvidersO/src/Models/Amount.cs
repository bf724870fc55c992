namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

/// <summary>
/// Money value with its currency code, the same JSON shape as <see cref="Price"/>.
/// </summary>
public record Amount(
    [property: JsonPropertyName("amount")] decimal Value,
    [property: JsonPropertyName("currencyCode")] string CurrencyCode);
