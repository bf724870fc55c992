namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

/// <summary>
/// Postal address of a profile.
/// </summary>
public record Address(
    [property: JsonPropertyName("addressLine")] List<string> AddressLine,
    [property: JsonPropertyName("cityName")] string CityName,
    [property: JsonPropertyName("postalCode")] string PostalCode,
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("country")] Country Country);
