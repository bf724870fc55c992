/*
 * Loads the language resources embedded in this assembly under this class's namespace through
 * EmbeddedResources.List, logging success or failure.
 */
using System.Reflection;
using Norrotix.OnSitePayments.Common.Helpers;
using Norrotix.OnSitePayments.Common.Models;
using NLog;

namespace Norrotix.OnSitePayments.Service.InitResources;

public static class ResourcesInitializer
{
    private static readonly Logger _log = LogManager.GetCurrentClassLogger();

    public static List<LanguageResource> Initialize()
    {
        try
        {
            var currentAssembly = typeof(ResourcesInitializer).Assembly;
            var languageResources = EmbeddedResources.List<LanguageResource>(
                typeof(ResourcesInitializer).Namespace,
                null,
                currentAssembly);
            _log.Info("All language resources loaded successfully.");
            return languageResources;
        }
        catch (Exception e)
        {
            _log.Error(e, "Failed to load embedded language resources.");
            // The bare throw rethrows with the original stack trace, so a load failure still
            // reaches the caller after being logged.
            throw;
        }
    }
}
