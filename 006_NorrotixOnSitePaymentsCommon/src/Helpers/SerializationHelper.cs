using System.Text;
using System.Text.Json;

namespace Norrotix.OnSitePayments.Common.Helpers;

/// <summary>
/// Provides helper methods for serialization and deserialization of objects using System.Text.Json.
/// </summary>
public static class SerializationHelper
{
    /// <summary>
    /// Options are built once and reused, since System.Text.Json caches type metadata per options
    /// instance.
    /// </summary>
    private static readonly JsonSerializerOptions _options = ConfigurationHelper.GetSystemTextJsonSerializerOptions();
    private static readonly JsonSerializerOptions _optionsWithFormat = ConfigurationHelper.GetSystemTextJsonSerializerOptions(true);
    private static readonly JsonSerializerOptions _optionsWithCamelCase = ConfigurationHelper.GetSystemTextJsonSerializerOptions(camelCase: true);

    /// <summary>
    /// Deserializes the specified JSON string to an object of type <typeparamref name="T"/>.
    /// </summary>
    /// <typeparam name="T">The target type for deserialization.</typeparam>
    /// <param name="json">The JSON string to deserialize.</param>
    /// <returns>The deserialized object of type <typeparamref name="T"/>.</returns>
    public static T? Deserialize<T>(string json) =>
        JsonSerializer.Deserialize<T>(json, _options);

    /// <summary>
    /// Asynchronously deserializes the specified JSON string to an object of type <typeparamref name="T"/>.
    /// </summary>
    /// <typeparam name="T">The target type for deserialization.</typeparam>
    /// <param name="json">The JSON string to deserialize.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains the deserialized object of type <typeparamref name="T"/>.</returns>
    public static async Task<T?> DeserializeAsync<T>(string json)
    {
        using var stream = new MemoryStream(Encoding.UTF8.GetBytes(json));
        // Reads the text as UTF-8 bytes so the async deserializer can take a stream; the whole
        // input is still held in memory.
        return await JsonSerializer.DeserializeAsync<T>(stream, _options);
    }

    /// <summary>
    /// Serializes the specified object into a JSON string.
    /// </summary>
    /// <param name="toSerialize">The object to serialize.</param>
    /// <param name="format">If true, output the JSON with indentation.</param>
    /// <returns>The serialized JSON string.</returns>
    public static string Serialize(object toSerialize, bool format = false)
    {
        // The default output omits default-valued members, as set in ConfigurationHelper.
        var jsonOptions = format
            ? _optionsWithFormat
            : _options;

        return JsonSerializer.Serialize(toSerialize, jsonOptions);
    }

    /// <summary>
    /// Asynchronously serializes the specified object into a JSON string.
    /// </summary>
    /// <param name="toSerialize">The object to serialize.</param>
    /// <param name="format">If true, output the JSON with indentation.</param>
    /// <returns>A task that represents the asynchronous operation. The task result contains the serialized JSON string.</returns>
    public static async Task<string> SerializeAsync(object toSerialize, bool format = false)
    {
        var jsonOptions = format
            ? _optionsWithFormat
            : _options;

        using var stream = new MemoryStream();
        await JsonSerializer.SerializeAsync(stream, toSerialize, jsonOptions);
        // The stream holds UTF-8 JSON without a byte-order mark, so it decodes directly to the
        // string.
        return Encoding.UTF8.GetString(stream.ToArray());
    }

    /// <summary>
    /// Serializes the specified object into a camel-cased JSON string.
    /// </summary>
    /// <param name="toSerialize">The object to serialize.</param>
    /// <returns>The camel-cased JSON string.</returns>
    public static string SerializeCamelCase(object toSerialize)
    {
        // Camel-case output is never indented, since only _optionsWithFormat sets indentation.
        var jsonOptions = _optionsWithCamelCase;
        return JsonSerializer.Serialize(toSerialize, jsonOptions);
    }
}
