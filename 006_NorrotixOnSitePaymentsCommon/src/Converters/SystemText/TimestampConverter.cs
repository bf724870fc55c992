/*
 * Reads and writes protobuf Timestamp values for System.Text.Json. Read accepts an ISO 8601
 * string, which ToUtcKindTimestamp turns into a whole-second UTC Timestamp. It also accepts an
 * object with seconds and nanos fields, parsed on a copy of the reader. Write converts back to
 * DateTime and delegates to the framework's built-in DateTime converter, which is cached once in a
 * static field.
 */
using Google.Protobuf.WellKnownTypes;
using System.Text.Json;
using System.Text.Json.Serialization;
using Norrotix.OnSitePayments.Common.Extensions;

namespace Norrotix.OnSitePayments.Common.Converters.SystemText;

public class TimestampConverter : JsonConverter<Timestamp>
{
    /// <summary>
    /// Taken from JsonSerializerOptions.Default, so the built-in ISO 8601 DateTime writer is used
    /// whatever converters the caller's options register.
    /// </summary>
    private static readonly JsonConverter<DateTime> _dateTimeConverter =
        (JsonSerializerOptions.Default.GetConverter(typeof(DateTime)) as JsonConverter<DateTime>)!;

    public override Timestamp Read(ref Utf8JsonReader reader, System.Type typeToConvert, JsonSerializerOptions options)
    {
        // Unordinary JSON format is allowed on timestamp fields.
        // This method supports both the custom type and object syntax.
        if (reader.TokenType == JsonTokenType.StartObject)
        {
            // The reader is passed by value and read ahead on a copy, so the caller's reader is
            // then skipped to the closing brace.
            var objectTimestamp = GetTimestampFromJsonObject(reader);
            reader.Skip();

            return objectTimestamp;
        }

        // GetDateTime needs an ISO 8601 string and throws otherwise. Only year through second is
        // kept, so 10:15:30.750 becomes a Timestamp at 10:15:30.
        var dateTime = Convert.ToDateTime(reader.GetDateTime());
        var timestamp = dateTime.ToUtcKindTimestamp();

        return timestamp;
    }

    private static Timestamp GetTimestampFromJsonObject(Utf8JsonReader reader)
    {
        var tokenName = string.Empty;
        long seconds = 0;
        int nanos = 0;

        while (reader.Read())
        {
            if (reader.TokenType == JsonTokenType.EndObject)
            {
                break;
            }

            if (reader.TokenType == JsonTokenType.PropertyName)
            {
                tokenName = reader.GetString() ?? string.Empty;
            }
            else if (reader.TokenType == JsonTokenType.Number || reader.TokenType == JsonTokenType.String)
            {
                // Routing matches the decimal converter: a case-insensitive substring of the last
                // property name, with Nanos tested before Seconds. Absent fields stay zero.
                if (tokenName.Contains("Nanos", StringComparison.InvariantCultureIgnoreCase))
                {
                    nanos = reader.TokenType == JsonTokenType.Number ? reader.GetInt32() : Convert.ToInt32(reader.GetString());
                }
                else if (tokenName.Contains("Seconds", StringComparison.InvariantCultureIgnoreCase))
                {
                    seconds = reader.TokenType == JsonTokenType.Number ? reader.GetInt64() : Convert.ToInt64(reader.GetString());
                }
            }
        }

        var timestamp = new Timestamp
        {
            Seconds = seconds,
            Nanos = nanos,
        };

        return timestamp;
    }

    public override void Write(Utf8JsonWriter writer, Timestamp value, JsonSerializerOptions options)
    {
        if (value == null)
        {
            writer.WriteNullValue();

            return;
        }
        
        // ToDateTime gives a UTC-kind value. Marking it Unspecified makes the default converter
        // write T10:15:30 rather than T10:15:30Z.
        var dateTime = DateTime.SpecifyKind(value.ToDateTime(), DateTimeKind.Unspecified);
        _dateTimeConverter.Write(writer, dateTime, options);
    }
}
