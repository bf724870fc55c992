/*
 * Holds one page of reservation entries read from JSON along with its position counters. Each
 * positional parameter is restated as an init property so JsonPropertyName can map it to its
 * camelCase key.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

/// <summary>
/// System.Text.Json binds these constructor parameters to the properties of the same name, so a
/// missing key leaves the list null and the numbers zero.
/// </summary>
public record ReservationsInfo(List<ReservationInfo> ReservationInfo, int TotalPages, int Offset, int Limit, bool HasMore, int TotalResults)
{
	[JsonPropertyName("reservationInfo")]
	public List<ReservationInfo> ReservationInfo { get; init; } = ReservationInfo;

	[JsonPropertyName("totalPages")]
	public int TotalPages { get; init; } = TotalPages;

	[JsonPropertyName("offset")]
	public int Offset { get; init; } = Offset;

	[JsonPropertyName("limit")]
	public int Limit { get; init; } = Limit;

	[JsonPropertyName("hasMore")]
	public bool HasMore { get; init; } = HasMore;

	[JsonPropertyName("totalResults")]
	public int TotalResults { get; init; } = TotalResults;
}
