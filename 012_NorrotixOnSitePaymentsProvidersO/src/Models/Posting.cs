/*
 * Holds one posting as JSON data, with each camelCase JSON key bound to a record property by the
 * attribute on that property. Amounts that carry currency use the Amount type, while
 * TransactionAmount is a bare decimal. The date fields stay as strings and are not parsed here.
 */
using System;
using System.Text.Json.Serialization;
using JetBrains.Annotations;

namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

/// <summary>
/// The property: target puts each JsonPropertyName on the generated property rather than on the
/// constructor parameter. System.Text.Json still binds the constructor by matching parameter names
/// to those properties.
/// </summary>
[PublicAPI]
public record Posting(
    [property: JsonPropertyName("remark")] string Remark,
    [property: JsonPropertyName("reference")] string Reference,
    [property: JsonPropertyName("checkNo")] string CheckNo,
    [property: JsonPropertyName("postedAmount")] Amount PostedAmount,
    [property: JsonPropertyName("price")] Amount Price,
    [property: JsonPropertyName("quantity")] int Quantity,
    [property: JsonPropertyName("transactionType")] string TransactionType,
    [property: JsonPropertyName("debitAmount")] Amount DebitAmount,
    [property: JsonPropertyName("cashierInfo")] CashierInfo CashierInfo,
    [property: JsonPropertyName("paidOut")] Boolean PaidOut,
    [property: JsonPropertyName("exchange")] Exchange Exchange,
    [property: JsonPropertyName("stampDuty")] Boolean StampDuty,
    [property: JsonPropertyName("customCharge")] Boolean CustomCharge,
    [property: JsonPropertyName("transactionNo")] Int64 TransactionNo,
    [property: JsonPropertyName("transactionDate")] String TransactionDate,
    [property: JsonPropertyName("transactionCode")] string TransactionCode,
    [property: JsonPropertyName("transactionAmount")] Decimal TransactionAmount,
    [property: JsonPropertyName("postingDate")] string PostingDate,
    [property: JsonPropertyName("revenueDate")] string RevenueDate,
    [property: JsonPropertyName("roundingDifferenceTrx")] Boolean RoundingDifferenceTrx,
    [property: JsonPropertyName("folioWindowNo")] Int32 FolioWindowNo);
