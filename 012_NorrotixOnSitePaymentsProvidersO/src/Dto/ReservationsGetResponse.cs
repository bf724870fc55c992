/*
 * Holds the JSON response body for a reservation list query.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Norrotix.OnSitePayments.Providers.Oracle.Models;

namespace Norrotix.OnSitePayments.Providers.Oracle.Dto;

public record ReservationsGetResponse
{
    /// <summary>
    /// The JSON key "reservations" binds here to ReservationsInfo, a different type from the one
    /// used by the single-reservation response.
    /// </summary>
    [JsonPropertyName("reservations")]
    public ReservationsInfo? ReservationsInfo { get; set; }

    [JsonPropertyName("links")]
    public List<Link>? Links { get; set; }
}
