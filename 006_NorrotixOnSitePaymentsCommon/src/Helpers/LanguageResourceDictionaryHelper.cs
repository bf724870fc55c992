using Norrotix.OnSitePayments.Common.Models;

namespace Norrotix.OnSitePayments.Common.Helpers;

/// <summary>
/// Helper methods for processing and resolving LanguageResources.
/// </summary>
public static class LanguageResourceDictionaryHelper
{
    /// <summary>
    /// Resolves a locale's language resource dictionary from a list of LanguageResources,
    /// falling back to neutral culture and default locale as needed.
    /// </summary>
    /// <param name="resources">
    /// The list of LanguageResources. Typically retrieved from <see cref="Culture.GetCurrentLanguageResourcesAsync"/> or <see cref="Logic.Interfaces.ILanguageResourceService.GetLanguageResources"/>.
    /// </param>
    /// <param name="locale">The locale to resolve (e.g., "en-CA").</param>
    /// <param name="defaultLocale">The locale to use as the last-resort fallback.</param>
    /// <returns>
    /// The language resource dictionary for the specified locale, neutral culture, or default locale.
    /// </returns>
    public static Dictionary<string, string> ResolveLocaleDictionary(List<LanguageResource> resources, string locale, string defaultLocale)
    {
        // Locale lookup ignores case, so "en-ca" finds the "en-CA" entry.
        Dictionary<string, Dictionary<string, string>> resourcesDictionary = CreateDictionaryForResources(resources);
        Dictionary<string, string> localeDictionary = ExtractLocaleDictionary(resourcesDictionary, locale);

        // Fallback order is exact locale, then the neutral language, then the default; "fr-CA"
        // with no entries tries "fr" before defaultLocale.
        if (localeDictionary.Count == 0 && locale.Contains('-'))
        {
            string neutralCode = locale.Split('-')[0];
            localeDictionary = ExtractLocaleDictionary(resourcesDictionary, neutralCode);
        }

        // A locale that exists with an empty string map also counts as missing and falls through
        // to the next step.
        if (localeDictionary.Count == 0)
        {
            localeDictionary = ExtractLocaleDictionary(resourcesDictionary, defaultLocale);
        }

        // If the default locale is missing too, an empty dictionary is returned.
        return localeDictionary;
    }

    internal static Dictionary<string, Dictionary<string, string>> CreateDictionaryForResources(List<LanguageResource> resources)
    {
        // Entries without a locale are dropped; two resources with the same locale, ignoring case,
        // make ToDictionary throw.
        return resources
            .Where(r => r is not null && !string.IsNullOrWhiteSpace(r.Locale))
            .ToDictionary(r => r.Locale!, r => r.StringMap!, StringComparer.OrdinalIgnoreCase);
    }

    internal static Dictionary<string, string> ExtractLocaleDictionary(Dictionary<string, Dictionary<string, string>> resourcesDictionary, string localeCode)
    {
        if (!resourcesDictionary.TryGetValue(localeCode, out Dictionary<string, string>? localeDictionary))
        {
            return [];
        }

        return localeDictionary;
    }
}
