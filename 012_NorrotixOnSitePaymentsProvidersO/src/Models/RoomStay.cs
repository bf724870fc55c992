/*
 * Describes one room stay as an immutable record that System.Text.Json reads and writes. Each
 * positional property is bound to the camelCase JSON key named in its attribute, so renaming a C#
 * property leaves the wire format unchanged.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

/// <summary>
/// Arrival and departure dates stay raw strings, so no date format is checked or converted here,
/// while rates, guest counts, guarantee and totals come as their own model types.
/// </summary>
public record RoomStay(
    [property: JsonPropertyName("registrationNumber")]
    RegistrationNumber RegistrationNumber,
    [property: JsonPropertyName("currentRoomInfo")]
    CurrentRoomInfo CurrentRoomInfo,
    [property: JsonPropertyName("roomRates")]
    List<RoomRate> RoomRates,
    [property: JsonPropertyName("guestCounts")]
    GuestCounts GuestCounts,
    [property: JsonPropertyName("arrivalDate")]
    string ArrivalDate,
    [property: JsonPropertyName("departureDate")]
    string DepartureDate,
    [property: JsonPropertyName("expectedTimes")]
    ExpectedTimes ExpectedTimes,
    [property: JsonPropertyName("guarantee")]
    Guarantee Guarantee,
    [property: JsonPropertyName("total")]
    Total Total,
    [property: JsonPropertyName("totalPoints")]
    TotalPoints TotalPoints,
    [property: JsonPropertyName("roomNumberLocked")]
    bool RoomNumberLocked,
    [property: JsonPropertyName("printRate")]
    bool PrintRate,
    [property: JsonPropertyName("bookingMedium")]
    string BookingMedium);
