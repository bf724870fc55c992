namespace Norrotix.OnSitePayments.Common.Helpers;

/// <summary>
/// Where the service keeps its configuration and data files: the folder it runs from.
/// </summary>
public static class ApplicationPathsHelper
{
    public static string GetApplicationConfigurationPath() => AppContext.BaseDirectory;
}
