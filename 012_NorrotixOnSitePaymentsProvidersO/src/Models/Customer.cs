using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

/// <summary>
/// Record for the customer details.
/// </summary>
/// <param name="PersonName">The name of the person.</param>
/// <param name="Language">The language code.</param>
public record Customer(
    [property: JsonPropertyName("personName")] List<PersonName> PersonName,
    [property: JsonPropertyName("language")] string Language);
