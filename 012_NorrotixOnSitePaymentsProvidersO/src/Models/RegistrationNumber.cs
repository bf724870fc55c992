/*
 * Maps the JSON id and type fields onto two strings without validating them.
 */
using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

public record RegistrationNumber(
    [property: JsonPropertyName("id")] string Id,
    [property: JsonPropertyName("type")] string Type);
