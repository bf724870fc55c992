using System.Text.RegularExpressions;

namespace Norrotix.OnSitePayments.Providers.FreedomPay.Helpers;

public static partial class SanitizeHelper
{
    /// <summary>
    /// The mask is always 32 asterisks whatever the value's length, so the logged output does not
    /// reveal how long the token or card number was.
    /// </summary>
    private const string TokenMask = "********************************";

    /// <summary>
    ///     Sanitizes the XML string by masking the token and card number sections.
    /// </summary>
    /// <param name="xmlString">The XML string to sanitize.</param>
    /// <returns>The sanitized XML string. If the input is empty or whitespace, an empty string is returned.</returns>
    /// <remarks>
    ///     This method uses regular expressions to match and replace the token and card number sections in the XML string.
    ///     The token and card number sections are identified by their respective XML tags and replaced with a masked
    ///     representation.
    ///     The masked representation consists of asterisks (*) for a total of 32 characters.
    /// </remarks>
    public static string SanitizeXmlStringForLogging(string xmlString)
    {
        // Null input also yields an empty string, so callers can log the result without a null
        // check.
        if (string.IsNullOrWhiteSpace(xmlString))
        {
            return string.Empty;
        }

        var sanitizedString = MatchCardNumberTokenElement().Replace(xmlString, $"$1{TokenMask}$3");

        return MatchTokenElement().Replace(sanitizedString, $"$1{TokenMask}$3");
    }

    /// <summary>
    /// The lazy match masks each element on its own instead of everything between the first opening
    /// and last closing tag. Singleline lets values spanning line breaks match. Opening tags
    /// carrying attributes are not matched.
    /// </summary>
    [GeneratedRegex("(<token\\s*>)(.*?)(</token\\s*>)", RegexOptions.IgnoreCase | RegexOptions.Singleline)]
    private static partial Regex MatchTokenElement();

    [GeneratedRegex("(<CardNumber\\s*>)(.*?)(</CardNumber\\s*>)", RegexOptions.IgnoreCase | RegexOptions.Singleline)]
    private static partial Regex MatchCardNumberTokenElement();
}
