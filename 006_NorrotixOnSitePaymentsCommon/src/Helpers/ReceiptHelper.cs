using System.Text.RegularExpressions;

namespace Norrotix.OnSitePayments.Common.Helpers;

/// <summary>
/// Helper class to standardize the endline for a receipt
/// </summary>
public static partial class ReceiptHelper
{
    /// <summary>
    /// CRLF is listed first so a "\r\n" pair is matched as one break and not turned into two.
    /// </summary>
    [GeneratedRegex(@"\r\n|\r|\n")]
    private static partial Regex EndOfLineRegex();

    /// <summary>
    /// Standardize EndOfLine to <format>"\r\n"</format> terminology for receipt data.
    /// </summary>
    /// <param name="receiptText">Text of the receipt, to be standardized</param>
    /// <returns>Standardized text</returns>
    public static string StandardizeLineEndingsToCrLf(string receiptText)
    {
        // Null or whitespace-only text is returned unchanged.
        if (!string.IsNullOrWhiteSpace(receiptText))
        {
            receiptText = EndOfLineRegex().Replace(receiptText, "\r\n");
        }

        return receiptText;
    }
}
