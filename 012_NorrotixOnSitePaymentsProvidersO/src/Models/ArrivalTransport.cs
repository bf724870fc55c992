using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

/// <summary>
///     Indicates whether or not transportation is required from the current location to elsewhere on the same day.
///     <para />
///     true = transportation is required.
///     false = transportation is not required.
/// </summary>
public record ArrivalTransport([property: JsonPropertyName("transportationReqd")] bool TransportationReqd);
