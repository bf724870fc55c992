/*
 * Describes one room rate entry read from JSON: nested total, rate and guest count objects plus
 * flat codes, dates and flags. Every positional parameter is restated as an init property so
 * JsonPropertyName can set its camelCase key.
 */
using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

/// <summary>
/// When deserializing, System.Text.Json matches these constructor parameters to the properties with
/// the same names. A key absent from the JSON passes null for strings and nested objects and false
/// or zero for the value types.
/// </summary>
public record RoomRate(Total Total, Rates Rates, GuestCounts GuestCounts, string RoomType, string RatePlanCode, string Start, string End, bool SuppressRate, string MarketCode, string MarketCodeDescription, string SourceCode, string SourceCodeDescription, int NumberOfUnits, string RoomId, bool PseudoRoom, string RoomTypeCharged, bool HouseUseOnly, bool Complimentary, bool FixedRate, bool DiscountAllowed, bool BogoDiscount)
{
	[JsonPropertyName("total")]
	public Total Total { get; init; } = Total;

	[JsonPropertyName("rates")]
	public Rates Rates { get; init; } = Rates;

	[JsonPropertyName("guestCounts")]
	public GuestCounts GuestCounts { get; init; } = GuestCounts;

	[JsonPropertyName("roomType")]
	public string RoomType { get; init; } = RoomType;

	[JsonPropertyName("ratePlanCode")]
	public string RatePlanCode { get; init; } = RatePlanCode;

	/// <summary>
	/// Start and End stay raw strings, so nothing here parses them as dates or checks that Start
	/// comes before End.
	/// </summary>
	[JsonPropertyName("start")]
	public string Start { get; init; } = Start;

	[JsonPropertyName("end")]
	public string End { get; init; } = End;

	/// <summary>
	/// A missing flag deserializes as false, so an absent value cannot be told apart from an
	/// explicit false.
	/// </summary>
	[JsonPropertyName("suppressRate")]
	public bool SuppressRate { get; init; } = SuppressRate;

	[JsonPropertyName("marketCode")]
	public string MarketCode { get; init; } = MarketCode;

	[JsonPropertyName("marketCodeDescription")]
	public string MarketCodeDescription { get; init; } = MarketCodeDescription;

	[JsonPropertyName("sourceCode")]
	public string SourceCode { get; init; } = SourceCode;

	[JsonPropertyName("sourceCodeDescription")]
	public string SourceCodeDescription { get; init; } = SourceCodeDescription;

	[JsonPropertyName("numberOfUnits")]
	public int NumberOfUnits { get; init; } = NumberOfUnits;

	[JsonPropertyName("roomId")]
	public string RoomId { get; init; } = RoomId;

	[JsonPropertyName("pseudoRoom")]
	public bool PseudoRoom { get; init; } = PseudoRoom;

	[JsonPropertyName("roomTypeCharged")]
	public string RoomTypeCharged { get; init; } = RoomTypeCharged;

	[JsonPropertyName("houseUseOnly")]
	public bool HouseUseOnly { get; init; } = HouseUseOnly;

	[JsonPropertyName("complimentary")]
	public bool Complimentary { get; init; } = Complimentary;

	[JsonPropertyName("fixedRate")]
	public bool FixedRate { get; init; } = FixedRate;

	[JsonPropertyName("discountAllowed")]
	public bool DiscountAllowed { get; init; } = DiscountAllowed;

	[JsonPropertyName("bogoDiscount")]
	public bool BogoDiscount { get; init; } = BogoDiscount;
}
