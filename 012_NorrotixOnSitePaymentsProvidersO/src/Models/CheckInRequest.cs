/*
 * Defines immutable positional records that System.Text.Json maps to and from camelCase JSON
 * fields describing a room stay and related values. They only carry data, with no validation or
 * logic. RoomStayInfo nests the TimeSpan record declared here.
 */
using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Oracle.Models;
/// <summary>
/// Arrival and departure dates stay as the raw JSON strings, so parsing them or checking their
/// order is left to whoever reads the record.
/// </summary>
public record RoomStayInfo(
    [property: JsonPropertyName("arrivalDate")] string ArrivalDate,
    [property: JsonPropertyName("departureDate")] string DepartureDate,
    [property: JsonPropertyName("originalTimeSpan")] TimeSpan OriginalTimeSpan,
    [property: JsonPropertyName("expectedTimes")] ExpectedTimes ExpectedTimes,
    [property: JsonPropertyName("adultCount")] int AdultCount,
    [property: JsonPropertyName("childCount")] int ChildCount,
    [property: JsonPropertyName("roomClass")] string RoomClass,
    [property: JsonPropertyName("roomType")] string RoomType,
    [property: JsonPropertyName("numberOfRooms")] int NumberOfRooms,
    [property: JsonPropertyName("roomId")] string RoomId,
    [property: JsonPropertyName("ratePlanCode")] string RatePlanCode,
    [property: JsonPropertyName("rateAmount")] Amount RateAmount,
    [property: JsonPropertyName("rateSuppressed")] bool RateSuppressed,
    [property: JsonPropertyName("bookingChannelCode")] string BookingChannelCode,
    [property: JsonPropertyName("fixedRate")] bool FixedRate,
    [property: JsonPropertyName("guarantee")] Guarantee Guarantee,
    [property: JsonPropertyName("marketCode")] string MarketCode,
    [property: JsonPropertyName("sourceCode")] string SourceCode,
    [property: JsonPropertyName("sourceCodeDescription")] string SourceCodeDescription,
    [property: JsonPropertyName("balance")] Amount Balance,
    [property: JsonPropertyName("roomTypeCharged")] string RoomTypeCharged,
    [property: JsonPropertyName("roomNumberLocked")] bool RoomNumberLocked,
    [property: JsonPropertyName("pseudoRoom")] bool PseudoRoom);

public record SourceOfSale(
   [property: JsonPropertyName("sourceType")] string SourceType,
   [property: JsonPropertyName("sourceCode")] string SourceCode);

/// <summary>
/// Inside this namespace this record hides System.TimeSpan, so TimeSpan here, including
/// RoomStayInfo.OriginalTimeSpan, means a pair of start and end date strings, not a duration.
/// </summary>
public record TimeSpan(
   [property: JsonPropertyName("startDate")] string StartDate,
   [property: JsonPropertyName("endDate")] string EndDate);

/// <summary>
/// Decimal keeps the pre-tax amount exact, without binary floating-point rounding.
/// </summary>
public record Total(
   [property: JsonPropertyName("amountBeforeTax")] decimal AmountBeforeTax);

public record TotalPoints(
   [property: JsonPropertyName("points")] int Points);
