using System.Text.Json;
using System.Text.Json.Serialization;

using Norrotix.OnSitePayments.Common.Converters.SystemText;

namespace Norrotix.OnSitePayments.Common.Helpers;

/// <summary>
/// Provides helper methods for configuration and JSON serialization settings.
/// </summary>
public static class ConfigurationHelper
{
    /// <summary>
    /// Gets the properly configured <see cref="JsonSerializerOptions"/> based on the specified parameters.
    /// </summary>
    /// <param name="format">If true, output the JSON with indentation.</param>
    /// <param name="camelCase">If true, use camel case for the JSON output.</param>
    /// <returns>A <see cref="JsonSerializerOptions"/> object.</returns>
    public static JsonSerializerOptions GetSystemTextJsonSerializerOptions(bool format = false, bool camelCase = false)
    {
        // A new options instance is built on each call, so callers can change it without affecting
        // others; callers that reuse options should cache the result.
        var jsonSerializerOptions = new JsonSerializerOptions
        {
            PropertyNameCaseInsensitive = true,
            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingDefault,
            Converters =
            {
                new JsonStringEnumConverter(),
                new DecimalValueConverter(),
                new TimestampConverter()
            }
        };

        if (format)
        {
            jsonSerializerOptions.WriteIndented = true;
        }

        if (camelCase)
        {
            jsonSerializerOptions.PropertyNamingPolicy = JsonNamingPolicy.CamelCase;
        }

        return jsonSerializerOptions;
    }
}
