using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

/// <summary>
/// Record definitions for depature transport data type
/// </summary>
/// <param name="TransportationReqd">If transportation (shuttle) is requested for departure.</param>
public record DepartureTransport([property: JsonPropertyName("transportationReqd")] bool TransportationReqd);
