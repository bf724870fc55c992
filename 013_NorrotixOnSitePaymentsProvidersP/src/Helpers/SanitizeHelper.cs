using System.Text.RegularExpressions;

namespace Norrotix.OnSitePayments.Providers.Planet3CXml.Helpers;

public static partial class SanitizeHelper
{
    /// <summary>
    /// The mask has a fixed length, so the logged text never shows how long the real token was.
    /// </summary>
    private const string TokenMask = "********************************";

    /// <summary>
    /// Masks the content of token elements so it can be logged.
    /// </summary>
    /// <param name="xmlString">(optionally) XML string</param>
    public static string SanitizeXmlStringForLogging(string xmlString) =>
        string.IsNullOrWhiteSpace(xmlString) ? string.Empty :
        MatchTokenElement().Replace(xmlString, match => $"{match.Groups[1].Value}{TokenMask}{match.Groups[3].Value}");

    /// <summary>
    /// Lazy match with Singleline stops at the first closing tag, so two token elements are masked
    /// separately, even across line breaks; tags with attributes are not matched.
    /// </summary>
    [GeneratedRegex(@"(<token\s*>)(.*?)(</token\s*>)", RegexOptions.Singleline | RegexOptions.IgnoreCase)]
    private static partial Regex MatchTokenElement();
}
