/*
 * Serializes and deserializes GPS JSON with System.Text.Json through in-memory UTF-8 streams. Two
 * option sets are built once and shared, one compact and one indented. Both match property names
 * without regard to case, skip null properties when writing, and register string enums plus the
 * shared decimal, DateOnly and TimeOnly converters.
 */
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Norrotix.OnSitePayments.Common.Converters.SystemText;

namespace Norrotix.OnSitePayments.Providers.Gps.Helpers;

public static class GpsJsonSerializationHelper
{
    /// <summary>
    /// Both instances are created once at type initialisation and reused by every call; camelCase
    /// is never requested, so names come from attributes or the C# property names.
    /// </summary>
    private static readonly JsonSerializerOptions _options = GetSystemTextJsonSerializerOptions();
    private static readonly JsonSerializerOptions _optionsWithFormat = GetSystemTextJsonSerializerOptions(true);

    public static async Task<T?> DeserializeAsync<T>(string json)
    {
        using var stream = new MemoryStream(Encoding.UTF8.GetBytes(json));
        return await JsonSerializer.DeserializeAsync<T>(stream, _options);
    }

    public static async Task<string> SerializeAsync(object toSerialize, bool format = false)
    {
        // format picks the indented instance; the default false gives compact output.
        var options = format ? _optionsWithFormat : _options;
        using var stream = new MemoryStream();
        await JsonSerializer.SerializeAsync(stream, toSerialize, options);
        // The stream is read only after SerializeAsync completes, and its bytes are decoded back
        // as UTF-8 to match the encoding written.
        return Encoding.UTF8.GetString(stream.ToArray());
    }

    private static JsonSerializerOptions GetSystemTextJsonSerializerOptions(bool format = false, bool camelCase = false)
    {
        var options = new JsonSerializerOptions
        {
            PropertyNameCaseInsensitive = true,
            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
            Converters = 
            {
                new JsonStringEnumConverter(),
                new DecimalValueConverter(),
                new DateOnlyConverter(),
                new TimeOnlyConverter()
            }
        };

        if (format)
        {
            options.WriteIndented = true;
        }

        if (camelCase)
        {
            options.PropertyNamingPolicy = JsonNamingPolicy.CamelCase;
        }

        return options;
    }
}
