using Microsoft.Extensions.Configuration;

namespace Norrotix.OnSitePayments.Common.Configuration;

public static class ConfigurationExtensions
{
    /// <summary>
    /// Returns a configuration value as string, or throws if key IS NOT present.
    /// </summary>
    /// <param name="config">Configuration to read from.</param>
    /// <param name="key">Configuration key.</param>
    /// <returns>Value for given key.</returns>
    public static string GetMandatoryValue(this IConfiguration config, string key)
    {
        var value = config.GetValue<string>(key);

        // Empty or whitespace-only values count as missing, not only absent keys.
        if (string.IsNullOrWhiteSpace(value))
        {
            // The message names the key, for example "ApiKey must be specified in configuration."
            throw new NotSupportedException($"{key} must be specified in configuration.");
        }

        return value;
    }
}
