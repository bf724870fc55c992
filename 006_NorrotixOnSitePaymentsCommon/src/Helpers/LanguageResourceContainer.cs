namespace Norrotix.OnSitePayments.Common.Helpers;

/// <summary>
/// Provides access to localized strings stored in a dictionary representation of a LanguageSet.
/// </summary>
/// <param name="dictionary">
/// The dictionary of localized strings for a specific locale. Supplied by <see cref="LanguageResourceDictionaryHelper.ResolveLocaleDictionary"/>.
/// </param>
public class LanguageResourceContainer(Dictionary<string, string> dictionary)
{
    /// <summary>
    /// Retrieves the localized string for the specified key.
    /// </summary>
    /// <param name="key">The key for the localized string (e.g., "LblPrint_Print2").</param>
    /// <returns>The localized string value, or an empty string if the key is not found.</returns>
    public string GetLocalizedString(string key)
    {
        // A missing key gives an empty string instead of throwing, so UI text is blank rather than
        // the call failing.
        return dictionary.GetValueOrDefault(key) ?? string.Empty;
    }
}
