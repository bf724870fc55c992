using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Oracle.Models
{
    /// <summary>
    /// Record definition for expected times.
    /// </summary>
    /// <param name="ReservationExpectedArrivalTime">Expected arrival time in HH:MM:SS format.</param>
    /// <param name="ReservationExpectedDepartureTime">Expected departure time in HH:MM:SS format.</param>
    public record ExpectedTimes(
    [property: JsonPropertyName("reservationExpectedArrivalTime")] string ReservationExpectedArrivalTime,
    [property: JsonPropertyName("reservationExpectedDepartureTime")] string ReservationExpectedDepartureTime
    );
}
