using System;
using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Oracle.Models
{
    /// <summary>
    /// Basic record for ID and ID type.
    /// </summary>
    /// <param name="Id">ID for custom type</param>
    /// <param name="Type">The id type.</param>
    public record IdType(
    [property: JsonPropertyName("id")] string Id,
    [property: JsonPropertyName("type")] string Type
    );
}
