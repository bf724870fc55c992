/*
 * Converts TimeOnly values to and from JSON strings. Reading uses TimeOnly.Parse, and writing uses
 * the round-trip "O" form, such as 14:05:09.0000000.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Common.Converters.SystemText;

public class TimeOnlyConverter : JsonConverter<TimeOnly>
{
    public override TimeOnly Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) => TimeOnly.Parse(reader.GetString()!);

    public override void Write(Utf8JsonWriter writer, TimeOnly value, JsonSerializerOptions options)
    {
        string isoTime = value.ToString("O");
        writer.WriteStringValue(isoTime);
    }
}
