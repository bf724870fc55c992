/*
 * Positional record that System.Text.Json fills from one reservation guest object, pairing its
 * profile and transport sub-objects with a primary flag through explicit JSON names.
 */
using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

#pragma warning  disable CS1591

public record ReservationGuest(
    [property: JsonPropertyName("profileInfo")]
    ProfileInfo ProfileInfo,
    [property: JsonPropertyName("arrivalTransport")]
    ArrivalTransport ArrivalTransport,
    [property: JsonPropertyName("departureTransport")]
    DepartureTransport DepartureTransport,
    [property: JsonPropertyName("primary")]
    bool Primary
);
