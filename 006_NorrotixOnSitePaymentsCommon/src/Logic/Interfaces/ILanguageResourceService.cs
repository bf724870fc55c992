using Norrotix.OnSitePayments.Common.Models;

namespace Norrotix.OnSitePayments.Common.Logic.Interfaces
{
    /// <summary>
    /// Provides access to locale-specific strings, as stored in the central server. 
    /// </summary>
    public interface ILanguageResourceService
    {
        /// <summary>
        /// Retrieves the specified locale's collection of strings from the in-memory cache.
        /// </summary>
        /// <param name="localeCode">
        /// The locale code to search for in the in-memory cache.
        /// The provided locale should be in the format languageCode-countryCode (e.g. en-US).
        /// </param>
        /// <returns>The corresponding locale's strings.</returns>
        List<LanguageResource> GetLanguageResources(string localeCode);
    }
}
