/*
 * Registers the language strings for one locale at startup. The locale comes from Common:Locale
 * and defaults to en-US when the Common section or its Locale is missing. All resources are loaded
 * immediately, narrowed to one locale dictionary with en-US passed as the fallback, and wrapped in
 * a singleton container.
 */
using Norrotix.OnSitePayments.Common.Helpers;
using Norrotix.OnSitePayments.Common.Models;
using Norrotix.OnSitePayments.Service.InitResources;
using CommonConfiguration = Norrotix.OnSitePayments.Contracts.Configuration.CommonConfiguration;

namespace Norrotix.OnSitePayments.Service.Extensions
{
    public static class LanguageResourceExtensions
    {
        private const string DefaultLocale = "en-US";

        public static void AddLanguageResources(
            this IServiceCollection services,
            IConfiguration configuration)
        {
            var commonConfiguration = configuration.GetSection("Common")
                .Get<CommonConfiguration>();
            var locale = commonConfiguration?.Locale ?? DefaultLocale;

            var allResources = ResourcesInitializer.Initialize();
            var localeDictionary = LanguageResourceDictionaryHelper.ResolveLocaleDictionary(
                allResources, locale, DefaultLocale);

            // The factory captures the dictionary built above, so the container is created once on
            // first resolution and does not follow later configuration changes.
            services.AddSingleton(_ => new LanguageResourceContainer(localeDictionary));
        }
    }
}
