/*
 * Record pairing an indicator name with an optional count, serialized under camelCase JSON keys.
 */
using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

#pragma warning  disable CS1591

public record ReservationIndicator(
    [property: JsonPropertyName("indicatorName")]
    string IndicatorName,
    [property: JsonPropertyName("count")]
    int? Count = null
)
{
    /// <summary>
    /// Defaults to an empty name and a null Count.
    /// </summary>
    public ReservationIndicator() : this(string.Empty, null)
    {
    }
}
