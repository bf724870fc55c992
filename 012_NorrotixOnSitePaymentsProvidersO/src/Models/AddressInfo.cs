namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

/// <summary>
/// Short address carried on a reservation guest.
/// </summary>
public record AddressInfo(
    [property: JsonPropertyName("cityName")] string CityName,
    [property: JsonPropertyName("postalCode")] string PostalCode,
    [property: JsonPropertyName("state")] string State,
    [property: JsonPropertyName("country")] Country Country);
