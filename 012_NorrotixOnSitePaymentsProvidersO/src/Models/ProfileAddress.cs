/*
 * Binds one address to its string id and type, keeping the values as given without checking them.
 */
using System.Text.Json.Serialization;
using JetBrains.Annotations;

namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

[PublicAPI]
public record ProfileAddress(
    [property: JsonPropertyName("address")] Address Address,
    [property: JsonPropertyName("id")] string Id,
    [property: JsonPropertyName("type")] string Type
    );
