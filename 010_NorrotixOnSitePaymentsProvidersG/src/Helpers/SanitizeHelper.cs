/*
 * Masks sensitive JSON string values before logging by replacing the text between the quotes of
 * token, customer_token, card_number and pin with a fixed 32-asterisk mask. The patterns are
 * source-generated and ignore case. They match only quoted, non-empty values, so numbers and empty
 * strings pass through unchanged.
 */
using System.Text.RegularExpressions;
namespace Norrotix.OnSitePayments.Providers.Gps.Helpers;
public static partial class SanitizeHelper
{
    private const string SensitiveDataMask = "********************************";
    /// <summary>
    /// Each replacement keeps group 1 (the key, colon and opening quote) and group 2 (the closing
    /// quote); for example {"pin": "1234"} becomes {"pin": "********************************"}.
    /// Blank input returns string.Empty rather than the input.
    /// </summary>
    public static string SanitizeJsonStringForLogging(string jsonString) {  
        if (string.IsNullOrWhiteSpace(jsonString))
        {
            return string.Empty;
        }

        // Regex to match the "token" element
        var tokenRegex = MatchTokenElement();
        var customerTokenRegex = MatchCustomerTokenElement();
        var cardNumberRegex = MatchCardNumberElement();

        // Regex to match the "pin" element
        var pinRegex = MatchPinElement();

        // Replace matched values with ********************************
        var sanitizedJsonString = cardNumberRegex.Replace(jsonString, $"$1{SensitiveDataMask}$2");
        sanitizedJsonString = pinRegex.Replace(sanitizedJsonString, $"$1{SensitiveDataMask}$2");
        sanitizedJsonString = customerTokenRegex.Replace(sanitizedJsonString, $"$1{SensitiveDataMask}$2");
        
        // The token pattern needs a quote directly before token, so it does not touch
        // customer_token keys; the order of these passes does not change the result.
        return tokenRegex.Replace(sanitizedJsonString, $"$1{SensitiveDataMask}$2");
    }
    
    [GeneratedRegex("(\"token\"\\s*:\\s*\")[^\"]+(\")", RegexOptions.IgnoreCase | RegexOptions.Singleline)]
    private static partial Regex MatchTokenElement();

    [GeneratedRegex("(\"customer_token\"\\s*:\\s*\")[^\"]+(\")", RegexOptions.IgnoreCase | RegexOptions.Singleline)]
    private static partial Regex MatchCustomerTokenElement();

    [GeneratedRegex("(\"card_number\"\\s*:\\s*\")[^\"]+(\")", RegexOptions.IgnoreCase | RegexOptions.Singleline)]
    private static partial Regex MatchCardNumberElement();

    [GeneratedRegex("(\"pin\"\\s*:\\s*\")[^\"]+(\")", RegexOptions.IgnoreCase | RegexOptions.Singleline)]
    private static partial Regex MatchPinElement();
}
