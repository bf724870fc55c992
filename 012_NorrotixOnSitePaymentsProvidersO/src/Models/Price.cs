/*
 * Pairs a decimal amount with a currency code for JSON exchange.
 */
using System.Text.Json.Serialization;
using JetBrains.Annotations;

namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

[PublicAPI]
public record Price
{
    /// <summary>
    /// Amount has a setter, so it can still change after construction, while CurrencyCode is
    /// init-only.
    /// </summary>
    [JsonPropertyName("amount")]
    public decimal Amount { get; set; }

    [JsonPropertyName("currencyCode")]
    public string CurrencyCode { get; init; }
    public Price() { }

    public Price(decimal amount, string currencyCode) : this()
    {
        Amount       = amount;
        CurrencyCode = currencyCode;
    }
}
