/*
 * Describes one cart line, serialized under camelCase JSON names. The two convenience constructors
 * turn a whole sale or authorization into a single line priced at its transaction amount.
 */
using Norrotix.OnSitePayments.Contracts.Payment;
using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Gps.Models;
public record GpsCartItem(
    [property: JsonPropertyName("productSKU")] string ProductSku,
    [property: JsonPropertyName("productName")] string ProductName,
    [property: JsonPropertyName("quantity")] int Quantity,
    [property: JsonPropertyName("unitPrice")] decimal UnitPrice,
    [property: JsonPropertyName("productDescription")] string ProductDescription,
    [property: JsonPropertyName("taxAmount")] decimal TaxAmount,
    [property: JsonPropertyName("taxIncluded")] bool TaxIncluded,
    [property: JsonPropertyName("productCode")] string ProductCode)
{
    /// <summary>
    /// Uses quantity 1, zero tax with TaxIncluded true, and blank text fields, so a 25.00 sale
    /// yields one line whose unitPrice is 25.00.
    /// </summary>
    public GpsCartItem(SaleRequest saleRequest) : this(string.Empty, string.Empty, 1, (decimal)saleRequest.TransactionAmount, string.Empty, decimal.Zero, true, string.Empty) { }

    /// <summary>
    /// Uses the same defaults as the sale constructor, with the price read from the authorization's
    /// TransactionAmount.
    /// </summary>
    public GpsCartItem(AuthorizationRequest authRequest) : this(string.Empty, string.Empty, 1, (decimal)authRequest.TransactionAmount, string.Empty, decimal.Zero, true, string.Empty) { }
}
