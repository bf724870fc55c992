using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

/// <summary>
/// Basic record type that carries a country code.
/// </summary>
/// <param name="Code">The code for a country.</param>
public record Country([property: JsonPropertyName("code")] string Code);
