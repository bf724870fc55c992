using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

/// <summary>
/// Basic record type that contains the description and code for various things.
/// </summary>
/// <param name="Description">Description of the code.</param>
/// <param name="Code">The code being described.</param>
public record CodeInfo(
    [property: JsonPropertyName("description")] string Description,
    [property: JsonPropertyName("code")] string Code);
