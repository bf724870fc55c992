/*
 * Builds a plain-text compact receipt, 40 characters wide, from a Planet3CXml response, where each
 * field can be overridden by an optional Planet3CXmlTransactionData record. GetCompactReceiptText
 * first checks for print data. It then asks each line builder, in a fixed order, for zero or more
 * lines and joins them with Environment.NewLine. Almost every builder goes through PromptValue,
 * which localizes a prompt key and drops the line when the value is blank, so an absent field
 * simply leaves no line. Transaction-type and card-entry codes become descriptor keys through the
 * two static dictionaries before localization, and DCC details appear only when IsDccResponse
 * holds.
 */
using Norrotix.OnSitePayments.Common.Helpers;
using Norrotix.OnSitePayments.Providers.Planet3CXml.Extensions;
using Norrotix.OnSitePayments.Providers.Planet3CXml.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Norrotix.OnSitePayments.Providers.Planet3CXml.Helpers;
public static partial class CompactReceiptHelper
{
    private const int DefaultLineLength = 40;

    private const int DefaultPromptLength = 16;

    /// <summary>
    /// The order of the AddRange calls is the order of lines on the receipt. Returns null, not an
    /// empty string, when IsCompactReceiptRequired says no receipt is needed. tipOnRequest reaches
    /// only the amount section, where it changes how the original and total amounts are derived.
    /// </summary>
    public static string GetCompactReceiptText(Planet3CXmlResponse planetResponse, LanguageResourceContainer languageResourceContainer, bool tipOnRequest = false, Planet3CXmlTransactionData? transactionData = null)
    {
        if (!IsCompactReceiptRequired(planetResponse, transactionData))
        {
            return null;
        }
        List<string> output = new List<string>();
        output.AddRange(GetApprovalLine(planetResponse, languageResourceContainer));
        output.AddRange(GetLocationIdAndTerminalIdLine(planetResponse, languageResourceContainer));
        output.AddRange(GetMerchantIdLine(planetResponse, languageResourceContainer, transactionData));
        output.AddRange(GetTransTypeLine(planetResponse, languageResourceContainer, transactionData));
        output.AddRange(GetTransactionAmountLines(planetResponse, tipOnRequest, languageResourceContainer, transactionData));
        output.AddRange(GetCardTypeLine(planetResponse, languageResourceContainer, transactionData));
        output.AddRange(GetPanLine(planetResponse, languageResourceContainer, transactionData));
        output.AddRange(GetCardEntryLine(planetResponse, languageResourceContainer, transactionData));
        output.AddRange(GetAuthCodeLine(planetResponse, languageResourceContainer, transactionData));
        output.AddRange(GetReqTrxRefNumberLine(planetResponse, languageResourceContainer));
        output.AddRange(GetTrxRefNumberLine(planetResponse, languageResourceContainer, transactionData));
        output.AddRange(GetReasonCodeLine(planetResponse, languageResourceContainer, transactionData));
        output.AddRange(GetDccTextLines(planetResponse, languageResourceContainer, transactionData));
        return string.Join(Environment.NewLine, output);
    }

    internal static IEnumerable<string> GetApprovalLine(Planet3CXmlResponse planetResponse, LanguageResourceContainer languageResourceContainer)
    {
        // Exactly one line, centered in 40 columns, holding the localized Declined or Approved
        // text as chosen by IsDeclined.
        return [LineCenter(planetResponse.IsDeclined() ? TextHelper.GetCompactReceiptDescriptorText("Declined", languageResourceContainer) : TextHelper.GetCompactReceiptDescriptorText("Approved", languageResourceContainer))];
    }

    internal static IEnumerable<string> GetLocationIdAndTerminalIdLine(Planet3CXmlResponse planetResponse, LanguageResourceContainer languageResourceContainer)
    {
        // The literal " / " keeps the value non-blank, so this line is always printed even when
        // both ids are missing. Only the terminal id is masked: location L1 with terminal 12345678
        // gives "L1 / xxxx5678".
        return PromptValue("LocationAndTerminalIdsPrompt", planetResponse.RequesterLocationId + " / " + Mask(planetResponse.EmvTerminalId), languageResourceContainer);
    }

    internal static IEnumerable<string> GetMerchantIdLine(Planet3CXmlResponse planetResponse, LanguageResourceContainer languageResourceContainer, Planet3CXmlTransactionData? transactionData = null)
    {
        // The transaction data's merchant id wins when it is not null. Mask turns null into
        // "xxxx", so this line is always printed.
        string? merchantId = transactionData?.MerchantId ?? planetResponse.MerchantId;
        return PromptValue("MerchantIdPrompt", Mask(merchantId) ?? "", languageResourceContainer);
    }

    internal static IEnumerable<string> GetTransTypeLine(Planet3CXmlResponse planetResponse, LanguageResourceContainer languageResourceContainer, Planet3CXmlTransactionData? transactionData = null)
    {
        // Prefers the transaction data's EftType, then the response's settlement type, then its
        // authorization type, and falls back to an empty string when all are null.
        string text = transactionData?.EftType ?? planetResponse.EftSettlementType ?? planetResponse.EftAuthorizationType ?? string.Empty;
        // The lookup is exact and case-sensitive. Any type not in the table, including the empty
        // string, prints the "Unknown" descriptor.
        string str = _transactionTypeDescriptorConstants.GetValueOrDefault(text, "Unknown");
        return PromptValue("TransactionTypePrompt", TextHelper.GetCompactReceiptDescriptorText(str, languageResourceContainer), languageResourceContainer);
    }

    internal static IEnumerable<string> GetTransactionAmountLines(Planet3CXmlResponse planetResponse, bool tipOnRequest, LanguageResourceContainer languageResourceContainer, Planet3CXmlTransactionData? transactionData = null)
    {
        List<string> list = new List<string>();
        decimal tipAmount = planetResponse.GetTipAmount(transactionData);
        // With tipOnRequest, the original amount is the response amount minus the tip (12.50 -
        // 2.50 = 10.00), and transactionData.Amount is not consulted. A null response amount gives
        // null, which FormatAmount turns into an omitted line. Without tipOnRequest, the
        // transaction data's amount is preferred.
        decimal? num = (tipOnRequest ? planetResponse.Amount - tipAmount : (transactionData?.Amount ?? planetResponse.Amount));
        // Original-amount and tip lines appear only for a positive tip; the transaction amount
        // line follows in either case.
        if (tipAmount > 0m)
        {
            string currencyCode = transactionData?.Currency ?? transactionData?.LocalCurrency ?? planetResponse.Currency ?? planetResponse.LocalCurrency;
            list.AddRange(PromptValue("OriginalAmountPrompt", FormatAmount(num, currencyCode), languageResourceContainer));
            list.AddRange(GetTipAmountLine(planetResponse, languageResourceContainer, transactionData));
        }
        list.AddRange(GetTransAmountLine(planetResponse, tipOnRequest, languageResourceContainer, transactionData));
        // Exchange rate, markup and final amount follow the transaction amount, and only for DCC
        // responses.
        if (planetResponse.IsDccResponse(transactionData))
        {
            list.AddRange(GetDccExchangeRateLine(planetResponse, languageResourceContainer, transactionData));
            list.AddRange(GetDccMarkupLine(planetResponse, languageResourceContainer, transactionData));
            list.AddRange(GetDccFinalLine(planetResponse, languageResourceContainer, transactionData));
        }
        return list;
    }

    private static IEnumerable<string> GetDccExchangeRateLine(Planet3CXmlResponse planetResponse, LanguageResourceContainer languageResourceContainer, Planet3CXmlTransactionData? transactionData = null)
    {
        string text;
        // Unlike most builders, when transaction data is present its BinRate is used alone, with
        // no fallback to the response; a missing rate gives an empty value and no line. Invariant
        // culture keeps "." as the decimal separator.
        if (transactionData != null)
        {
            decimal? binRate = transactionData.BinRate;
            text = ((!binRate.HasValue) ? string.Empty : binRate.Value.ToString(global::System.Globalization.CultureInfo.InvariantCulture));
        }
        else
        {
            decimal? binRate = planetResponse.BinRate;
            text = ((!binRate.HasValue) ? string.Empty : binRate.Value.ToString(global::System.Globalization.CultureInfo.InvariantCulture));
        }
        string value = text;
        return PromptValue("ExchangeRatePrompt", value, languageResourceContainer);
    }

    private static IEnumerable<string> GetDccMarkupLine(Planet3CXmlResponse planetResponse, LanguageResourceContainer languageResourceContainer, Planet3CXmlTransactionData? transactionData = null)
    {
        string text;
        if (transactionData != null)
        {
            decimal? dccMarkup = transactionData.DccMarkup;
            text = ((!dccMarkup.HasValue) ? string.Empty : dccMarkup.Value.ToString(global::System.Globalization.CultureInfo.InvariantCulture));
        }
        else
        {
            decimal? dCCMarkup = planetResponse.DCCMarkup;
            text = ((!dCCMarkup.HasValue) ? string.Empty : dCCMarkup.Value.ToString(global::System.Globalization.CultureInfo.InvariantCulture));
        }
        string value = text;
        // The " %" suffix is added before PromptValue's blank check, so this line is printed even
        // when no markup is known and then shows only " %".
        return PromptValue("MarkupIncludedPrompt", value + " %", languageResourceContainer);
    }

    private static IEnumerable<string> GetDccFinalLine(Planet3CXmlResponse planetResponse, LanguageResourceContainer languageResourceContainer, Planet3CXmlTransactionData? transactionData = null)
    {
        decimal? amountUsed = transactionData?.AmountUsed ?? planetResponse.AmountUsed;
        return PromptValue("FinalAmountPrompt", FormatAmount(amountUsed, transactionData?.CurrencyUsed ?? planetResponse.CurrencyUsed), languageResourceContainer);
    }

    private static IEnumerable<string> GetTipAmountLine(Planet3CXmlResponse planetResponse, LanguageResourceContainer languageResourceContainer, Planet3CXmlTransactionData? transactionData = null)
    {
        // The tip line shows AmountExtra in the transaction currency, falling back to the local
        // currency and then to the response's fields.
        string currencyCode = transactionData?.Currency ?? transactionData?.LocalCurrency ?? planetResponse.Currency ?? planetResponse.LocalCurrency;
        decimal? amount = transactionData?.AmountExtra ?? planetResponse.AmountExtra;
        return PromptValue("TipAmountPrompt", FormatAmount(amount, currencyCode), languageResourceContainer);
    }

    private static IEnumerable<string> GetTransAmountLine(Planet3CXmlResponse planetResponse, bool tipOnRequest, LanguageResourceContainer languageResourceContainer, Planet3CXmlTransactionData? transactionData = null)
    {
        // The total from GetTotalRequestAmount is passed to GetApprovedAmount, and that result,
        // not the raw response amount, is what gets printed.
        decimal totalRequestAmount = planetResponse.GetTotalRequestAmount(tipOnRequest, transactionData);
        string currencyCode = transactionData?.Currency ?? transactionData?.LocalCurrency ?? planetResponse.Currency ?? planetResponse.LocalCurrency;
        return PromptValue("TransactionAmountPrompt", FormatAmount(planetResponse.GetApprovedAmount(totalRequestAmount, transactionData), currencyCode), languageResourceContainer);
    }

    internal static IEnumerable<string> GetCardTypeLine(Planet3CXmlResponse planetResponse, LanguageResourceContainer languageResourceContainer, Planet3CXmlTransactionData? transactionData = null)
    {
        string cardSchemeId = transactionData?.CardSchemeId ?? planetResponse.CardSchemeId;
        string cardSchemeName = transactionData?.CardSchemeName ?? planetResponse.CardSchemeName;
        // When both scheme fields are null the value is a single space, which PromptValue treats
        // as blank, so the line is left out.
        return PromptValue("CardTypePrompt", cardSchemeId + " " + cardSchemeName, languageResourceContainer);
    }

    internal static IEnumerable<string> GetPanLine(Planet3CXmlResponse planetResponse, LanguageResourceContainer languageResourceContainer, Planet3CXmlTransactionData? transactionData = null)
    {
        // Always printed; Mask keeps only the last four characters.
        return PromptValue("PanPrompt", Mask(transactionData?.CardNumber ?? planetResponse.CardNumber), languageResourceContainer);
    }

    internal static List<string> GetCardEntryLine(Planet3CXmlResponse planetResponse, LanguageResourceContainer languageResourceContainer, Planet3CXmlTransactionData? transactionData = null)
    {
        List<string> output = new List<string>();
        // An absent or unrecognized input method prints the "Unknown" descriptor, so the entry
        // line is always present.
        string value = _cardInputDescriptorConstants.GetValueOrDefault(transactionData?.CardInputMethod ?? planetResponse.CardInputMethod ?? string.Empty, "Unknown");
        output.AddRange(PromptValue("CardEntryPrompt", TextHelper.GetCompactReceiptDescriptorText(value, languageResourceContainer), languageResourceContainer));
        string emvApplicationId = transactionData?.EmvApplicationId ?? planetResponse.EmvApplicationId;
        // The AID line follows the entry line only when an application id is present.
        if (!string.IsNullOrWhiteSpace(emvApplicationId))
        {
            output.AddRange(PromptValue("AidPrompt", emvApplicationId, languageResourceContainer));
        }
        return output;
    }

    internal static IEnumerable<string> GetAuthCodeLine(Planet3CXmlResponse planetResponse, LanguageResourceContainer languageResourceContainer, Planet3CXmlTransactionData? transactionData = null)
    {
        string bankAuthCode = transactionData?.BankAuthCode ?? planetResponse.BankAuthCode;
        return PromptValue("AuthCodePrompt", bankAuthCode, languageResourceContainer);
    }

    internal static IEnumerable<string> GetReqTrxRefNumberLine(Planet3CXmlResponse planetResponse, LanguageResourceContainer languageResourceContainer)
    {
        // Uses only the response's requester reference; transaction data cannot override it.
        return PromptValue("RequestTransactionReferenceNumberPrompt", planetResponse.RequesterTransRefNum, languageResourceContainer);
    }

    internal static IEnumerable<string> GetTrxRefNumberLine(Planet3CXmlResponse planetResponse, LanguageResourceContainer languageResourceContainer, Planet3CXmlTransactionData? transactionData = null)
    {
        string transRefNum = transactionData?.TransRefNum ?? planetResponse.TransRefNum;
        return PromptValue("TransactionReferenceNumberPrompt", transRefNum, languageResourceContainer);
    }

    internal static IEnumerable<string> GetReasonCodeLine(Planet3CXmlResponse planetResponse, LanguageResourceContainer languageResourceContainer, Planet3CXmlTransactionData? transactionData = null)
    {
        string resultReason = transactionData?.ResultReason ?? planetResponse.ResultReason;
        return PromptValue("ReasonCodePrompt", resultReason, languageResourceContainer);
    }

    internal static List<string> GetDccTextLines(Planet3CXmlResponse planetResponse, LanguageResourceContainer languageResourceContainer, Planet3CXmlTransactionData? transactionData = null)
    {
        // Non-DCC receipts get no block at all, not even the separators.
        if (!planetResponse.IsDccResponse(transactionData))
        {
            return new List<string>();
        }
        List<string> list = new List<string>();
        string currencyUsed = transactionData?.CurrencyUsed ?? planetResponse.CurrencyUsed;
        decimal? dccMarkup = transactionData?.DccMarkup ?? planetResponse.DCCMarkup;
        // The localized DccText is a composite format string: {0} receives the currency used and
        // {1} the markup. A null markup formats as empty text.
        string item = string.Format(TextHelper.GetCompactReceiptDescriptorText("DccText", languageResourceContainer), currencyUsed, dccMarkup);
        list.Add(AddSeparatorLine());
        list.AddRange(WrapText(item));
        list.Add(AddSeparatorLine());
        return list;
    }

    private static bool IsCompactReceiptRequired(Planet3CXmlResponse planetResponse, Planet3CXmlTransactionData? transactionData = null)
    {
        // The transaction data's PrintData1 decides whenever it is not null, even if it is
        // whitespace. The response's PrintData2 decides only when PrintData1 is null. A blank
        // chosen value means no receipt.
        return !string.IsNullOrWhiteSpace(transactionData?.PrintData1 ?? planetResponse.PrintData2);
    }

    /// <summary>
    /// Returns empty for a null amount, which makes PromptValue drop the line. Otherwise it gives
    /// two decimals in the current culture, prefixed by the currency code and a space when a code
    /// exists: 12.5 with EUR gives "EUR 12.50".
    /// </summary>
    private static string FormatAmount(decimal? amount, string currencyCode)
    {
        string text = (string.IsNullOrWhiteSpace(currencyCode) ? string.Empty : (currencyCode + " "));
        if (!amount.HasValue)
        {
            return string.Empty;
        }
        return $"{text}{amount.Value:0.00}";
    }

    /// <summary>
    /// Pads the localized prompt with dots to 16 characters, then appends ": " and the value. A
    /// prompt text of PAN gives "PAN.............: xxxx1234" (3 letters plus 13 dots). Longer
    /// prompts are not truncated, and a null, empty or whitespace value yields no lines.
    /// </summary>
    private static IEnumerable<string> PromptValue(string descriptor, string value, LanguageResourceContainer languageResourceContainer, int promptLength = 16)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            return Array.Empty<string>();
        }
        string compactReceiptDescriptorText = TextHelper.GetCompactReceiptDescriptorText(descriptor, languageResourceContainer);
        return [string.Join(": ", compactReceiptDescriptorText.PadRight(promptLength, '.'), value)];
    }

    /// <summary>
    /// Values longer than lineLength are cut to it. Shorter ones get half the spare width, rounded
    /// down, on the left and the rest on the right: a 7-character value in 40 columns gets 16
    /// spaces before and 17 after.
    /// </summary>
    private static string LineCenter(string value, int lineLength = 40)
    {
        int length = value.Length;
        int num = lineLength - length;
        if (num <= 0)
        {
            if (num != 0)
            {
                return value.Substring(0, lineLength);
            }
            return value;
        }
        int num2 = num / 2;
        return new string(' ', num2) + value + new string(' ', lineLength - length - num2);
    }

    /// <summary>
    /// Null counts as empty. Values longer than four characters become "xxxx" plus their last four
    /// ("12345678" gives "xxxx5678"). Values of four or fewer characters, including empty ones,
    /// become just "xxxx".
    /// </summary>
    private static string Mask(string valueToMask)
    {
        if (valueToMask == null)
        {
            valueToMask = string.Empty;
        }
        if (!string.IsNullOrEmpty(valueToMask) && valueToMask.Length > 4)
        {
            return string.Concat(new string('x', 4).AsSpan(), valueToMask.AsSpan(valueToMask.Length - 4));
        }
        return new string('x', 4);
    }

    private static string AddSeparatorLine()
    {
        return new string('-', 40);
    }

    /// <summary>
    /// Breaks text at the last space at or before start + margin, emits that chunk centered, and
    /// resumes after the space; whatever remains after the loop becomes the last line. For 50
    /// characters with a space at index 40, the lines are characters 0-39 and then 41-49.
    /// </summary>
    private static List<string> WrapText(string text, int margin = 40)
    {
        List<string> list = new List<string>();
        // Each whitespace character, such as a tab or line break, becomes one space; runs of
        // whitespace are not collapsed.
        text = WhitespaceRegex().Replace(text, " ").Trim();
        int num = 0;
        int num2 = margin;
        while (num2 < text.Length)
        {
            text = text.Trim();
            num2 = text.LastIndexOf(' ', Math.Min(text.Length, num2));
            // When the space found sits at the current start, the chunk is instead cut hard at
            // margin characters.
            if (num2 == num)
            {
                num2 = num + margin;
            }
            list.Add(LineCenter(text.Substring(num, num2 - num)));
            num = num2 + 1;
            num2 = num + margin;
        }
        if (num < text.Length)
        {
            list.Add(LineCenter(text.Substring(num, text.Length - num)));
        }
        return list;
    }

    [GeneratedRegex("\\s")]
    private static partial Regex WhitespaceRegex();

    /// <summary>
    /// Keys must match the EFT type text exactly; Completion and Completion-Terminal share one
    /// descriptor.
    /// </summary>
    private static readonly Dictionary<string, string> _transactionTypeDescriptorConstants = new Dictionary<string, string>
    {
        { "Completion-Terminal", "TransactionTypeCompletion" },
        { "Completion", "TransactionTypeCompletion" },
        { "Completion-Reversal", "TransactionTypeCompletionReversal" },
        { "PreAuth-Terminal", "TransactionTypePreAuth" },
        { "PreAuth-Reversal", "TransactionTypePreAuthReversal" },
        { "Refund-Terminal", "TransactionTypeRefund" },
        { "Refund-Reversal", "TransactionTypeRefundReversal" },
        { "Sale-Terminal", "TransactionTypeSale" },
        { "Sale-Reversal", "TransactionTypeSaleReversal" },
        { "TopUp", "TransactionTypeTopUp" },
        { "TopUp-Reversal", "TransactionTypeTopUpReversal" }
    };

    private static readonly Dictionary<string, string> _cardInputDescriptorConstants = new Dictionary<string, string>
    {
        { "E", "CardEntryChip" },
        { "P", "CardEntryNfc" },
        { "S", "CardEntrySwipe" },
        { "M", "CardEntryManual" }
    };
}
