/*
 * Immutable record describing one transaction code for a hotel, its grouping and whether a receipt
 * prints. Each positional property is bound to its camel-case JSON name through System.Text.Json
 * attributes.
 */
namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

#pragma warning disable CA1724
public record TrxCodeInfo(
  [property: JsonPropertyName("description")]
  string Description,
  [property: JsonPropertyName("transactionGroup")]
  string TransactionGroup,
  [property: JsonPropertyName("transactionSubGroup")]
  string TransactionSubGroup,
  [property: JsonPropertyName("trxServiceType")]
  string TrxServiceType,
  [property: JsonPropertyName("transactionCode")]
  string TransactionCode,
  [property: JsonPropertyName("hotelId")]
  string HotelId,
  [property: JsonPropertyName("printTrxReceipt")]
  bool PrintTrxReceipt);
#pragma warning restore CA1724
