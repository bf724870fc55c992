/*
 * Reads and writes DecimalValue amounts for System.Text.Json. Read accepts either a plain JSON
 * number or an object carrying units and nanos properties. The object form is walked by
 * GetDecimalValueFromJsonObject on the caller's own reader. Write turns the value into decimal?
 * through the type's own conversion and emits a bare number, or JSON null when that conversion
 * gives null.
 */
using Norrotix.OnSitePayments.Contracts.CustomTypes;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Common.Converters.SystemText;

public class DecimalValueConverter : JsonConverter<DecimalValue>
{
    public override DecimalValue Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
    {
        // Unordinary JSON format is allowed on decimal amount fields.
        // This method supports both the custom type and object syntax.
        if (reader.TokenType == JsonTokenType.StartObject)
        {
            // The reader is passed by reference, so it ends on the closing brace as the
            // serializer requires.
            return GetDecimalValueFromJsonObject(ref reader);
        }

        // GetDecimal accepts only a Number token, so a quoted amount such as "12.50" throws here.
        // The result becomes a DecimalValue through the type's conversion from decimal.
        DecimalValue value = Convert.ToDecimal(reader.GetDecimal());

        return value;
    }

    private static DecimalValue GetDecimalValueFromJsonObject(ref Utf8JsonReader reader)
    {
        var tokenName = string.Empty;
        long units = 0;
        int nanos = 0;

        // Reading starts just after StartObject and stops at the first EndObject. Fields that
        // never appear stay zero, so {"units": 3} yields Units 3 and Nanos 0.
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
                // The last property name decides where the next value goes. Matching is a
                // case-insensitive substring test with Nanos tried first, so "nanos" and
                // "amountNanos" both set nanos. The value may be a number or a numeric string.
                if (tokenName.Contains("Nanos", StringComparison.InvariantCultureIgnoreCase))
                {
                    nanos = reader.TokenType == JsonTokenType.Number ? reader.GetInt32() : Convert.ToInt32(reader.GetString());
                }
                else if (tokenName.Contains("Units", StringComparison.InvariantCultureIgnoreCase))
                {
                    units = reader.TokenType == JsonTokenType.Number ? reader.GetInt64() : Convert.ToInt64(reader.GetString());
                }
            }
        }

        var jsonValue = new DecimalValue
        {
            Units = units,
            Nanos = nanos,
        };

        return jsonValue;
    }

    public override void Write(Utf8JsonWriter writer, DecimalValue value, JsonSerializerOptions options)
    {
        decimal? decimalValue = value;
        if (decimalValue is null)
        {
            writer.WriteNullValue();
        }
        else
        {
            // The format writes at least one and at most ten decimal places, so 5 becomes 5.0 and
            // 2.125 stays 2.125. The text is written unquoted and is still validated as JSON.
            writer.WriteRawValue(decimalValue.Value.ToString("0.0#########", CultureInfo.InvariantCulture), false);
        }
    }
}
