/*
 * Deserializes a rate list: the wrapper maps JSON rate to Rate items, and each item nests Base and
 * Total objects.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

public record Rates([property: JsonPropertyName("rate")] List<Rate> Rate);

/// <summary>
/// Start and End stay raw strings, so any date parsing happens outside this record.
/// </summary>
public record Rate(
    [property: JsonPropertyName("base")] Base Base,
    [property: JsonPropertyName("shareDistributionInstruction")] string ShareDistributionInstruction,
    [property: JsonPropertyName("total")] Total Total,
    [property: JsonPropertyName("start")] string Start,
    [property: JsonPropertyName("end")] string End);
