/*
 * Converts DateOnly values to and from JSON strings. Reading uses DateOnly.Parse, and writing uses
 * the round-trip "O" form, which is yyyy-MM-dd.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Common.Converters.SystemText;

public class DateOnlyConverter : JsonConverter<DateOnly>
{
    public override DateOnly Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) => DateOnly.Parse(reader.GetString()!);

    public override void Write(Utf8JsonWriter writer, DateOnly value, JsonSerializerOptions options)
    {
        string isoDate = value.ToString("O");
        writer.WriteStringValue(isoDate);
    }
}
