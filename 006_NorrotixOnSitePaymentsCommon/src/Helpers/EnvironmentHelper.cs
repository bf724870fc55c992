namespace Norrotix.OnSitePayments.Common.Helpers;

/// <summary>
/// Provides helper methods for environment configuration.
/// </summary>
public static class EnvironmentHelper
{
    private const string DevelopmentEnvironmentVariable = "OPS_LOCAL_DEVELOPER";
    private const string DevelopmentEnvironmentValue = "Development";

    /// <summary>
    /// Determines if the application is running in a development environment.
    /// </summary>
    /// <returns>True if running in a development environment.</returns>
    public static bool IsDevelopment()
    {
        // An unset variable is treated as an empty string, so only a value equal to "Development",
        // in any case, counts as development.
        var developerVariable = Environment.GetEnvironmentVariable(DevelopmentEnvironmentVariable) ?? string.Empty;
        return developerVariable.Equals(DevelopmentEnvironmentValue, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// Gets the base directory for configuration files based on the runtime environment.
    /// </summary>
    public static string BaseDirectory =>
            IsDevelopment() ? AppContext.BaseDirectory : ApplicationPathsHelper.GetApplicationConfigurationPath();

    /// <summary>
    /// Gets the appropriate configuration file name based on environment variable presence.
    /// </summary>
    public static string AppSettingsFile => IsDevelopment() ? "appsettings.Local.json" : "appsettings.json";
}
