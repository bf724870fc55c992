/*
 * Holds the JSON response body for a single reservation lookup; every member is nullable, so
 * missing keys stay null.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Norrotix.OnSitePayments.Providers.Oracle.Models;

namespace Norrotix.OnSitePayments.Providers.Oracle.Dto;

public record ReservationGetResponse
{
    [JsonPropertyName("reservations")]
    public Reservations? Reservations { get; set; }

    /// <summary>
    /// This member is init-only, unlike its siblings, so it cannot be reassigned after
    /// construction.
    /// </summary>
    [JsonPropertyName("masterInfoList")]
    public List<MasterInfo>? MasterInfoList { get; init; }

    [JsonPropertyName("links")]
    public List<Link>? Links { get; set; }
}
