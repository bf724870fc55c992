namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

/// <summary>
/// A guest sharing the reservation with the primary guest.
/// </summary>
public record AccompanyGuest(
    [property: JsonPropertyName("firstName")] string FirstName,
    [property: JsonPropertyName("lastName")] string LastName);
