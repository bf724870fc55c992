using System.Text.RegularExpressions;

namespace Norrotix.OnSitePayments.Common.Helpers;

/// <summary>
/// Helper class for sanitizing sensitive token data in XML strings for logging purposes.
/// </summary>
public static partial class XmlSanitizeHelper
{
    private const string TokenMask = "********************************";

    /// <summary>
    /// Sanitizes XML string by masking text in token elements while preserving the element tags for logging purposes.
    /// Handles token elements with embedded attributes (e.g., <token type="swipe">...</token>).
    /// </summary>
    /// <param name="xmlString">The XML string to sanitize</param>
    /// <returns>XML string with token values masked for safe logging</returns>
    public static string SanitizeXmlStringForLogging(string xmlString)
    {
        // Null or whitespace input always returns an empty string, never null.
        if (string.IsNullOrWhiteSpace(xmlString))
        {
            return string.Empty;
        }

        // Handle CardNumber explicitly (common in tender XML)
        var sanitizedXml = MatchCardNumberTokenElement().Replace(xmlString, $"$1{TokenMask}$3");

        // Handle Track elements generically (Track, SecondaryTrack, PrimaryTrack, etc.)
        sanitizedXml = MatchTrackElement().Replace(sanitizedXml, $"$1{TokenMask}$3");

        // Pattern to match content between token tags and mask the text
        // Handles both <token>content</token> and <token attr="value">content</token>
        sanitizedXml = MatchTokenElement().Replace(sanitizedXml, $"$1{TokenMask}$3");

        return sanitizedXml;
    }

    /// <summary>
    /// The lazy .*? with Singleline stops at the nearest closing tag, so several tokens in one
    /// document are masked separately, even across line breaks.
    /// </summary>
    [GeneratedRegex(@"(<token(?:\s[^>]*)?>)(.*?)(</token\s*>)", RegexOptions.IgnoreCase | RegexOptions.Singleline)]
    private static partial Regex MatchTokenElement();

    [GeneratedRegex(@"(<CardNumber\s*>)(.*?)(</CardNumber\s*>)", RegexOptions.IgnoreCase | RegexOptions.Singleline)]
    private static partial Regex MatchCardNumberTokenElement();

    /// <summary>
    /// Any tag whose name or attributes contain "Track", ignoring case, matches, including tags
    /// such as TrackingId.
    /// </summary>
    [GeneratedRegex(@"(<[^>]*Track[^>]*>)(.*?)(</[^>]*Track[^>]*>)", RegexOptions.IgnoreCase | RegexOptions.Singleline)]
    private static partial Regex MatchTrackElement();
}
