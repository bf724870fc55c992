/*
 * Holds one reservation as read from or written to JSON, with each property bound to a fixed
 * camelCase key through its attribute, not through the serializer's naming policy. Nested parts
 * such as the room stay, guests, payment method and folio windows are their own records, so one
 * deserialize call fills the whole tree. Timestamps and statuses stay unparsed strings.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

/// <summary>
/// Deserializing goes through this primary constructor, so a missing key leaves its parameter at
/// its default: reference members may be null and flags false. Values typed as object, such as the
/// waitlist, arrive as JsonElement. Record equality compares the lists by reference, not item by
/// item.
/// </summary>
public record Reservation(
    [property: JsonPropertyName("reservationIdList")] List<IdType> ReservationIdList,
    [property: JsonPropertyName("roomStay")] RoomStay RoomStay,
    [property: JsonPropertyName("reservationGuests")] List<ReservationGuest> ReservationGuests,
    [property: JsonPropertyName("sharedGuests")] List<object> SharedGuests,
    [property: JsonPropertyName("attachedProfiles")] List<object> AttachedProfiles,
    [property: JsonPropertyName("reservationPaymentMethod")] ReservationPaymentMethod ReservationPaymentMethod,
    [property: JsonPropertyName("reservationFolioWindows")] List<ReservationFolioWindow> ReservationFolioWindows,
    [property: JsonPropertyName("reservationIndicators")] List<ReservationIndicator> ReservationIndicators,
    [property: JsonPropertyName("sourceOfSale")] SourceOfSale SourceOfSale,
    [property: JsonPropertyName("waitlist")] object Waitlist,
    [property: JsonPropertyName("advanceCheckIn")] AdvanceCheckIn AdvanceCheckIn,
    [property: JsonPropertyName("hotelId")] string HotelId,
    [property: JsonPropertyName("hotelName")] string HotelName,
    [property: JsonPropertyName("roomStayReservation")] bool RoomStayReservation,
    [property: JsonPropertyName("createDateTime")] string CreateDateTime,
    [property: JsonPropertyName("lastModifyDateTime")] string LastModifyDateTime,
    [property: JsonPropertyName("reservationStatus")] string ReservationStatus,
    [property: JsonPropertyName("computedReservationStatus")] string ComputedReservationStatus,
    [property: JsonPropertyName("walkInIndicator")] bool WalkInIndicator,
    [property: JsonPropertyName("commissionPayoutTo")] string CommissionPayoutTo,
    [property: JsonPropertyName("paymentMethod")] string PaymentMethod,
    [property: JsonPropertyName("preRegistered")] bool PreRegistered,
    [property: JsonPropertyName("hasOpenFolio")] bool HasOpenFolio,
    [property: JsonPropertyName("allowMobileCheckout")] bool AllowMobileCheckout,
    [property: JsonPropertyName("optedForCommunication")] bool OptedForCommunication
);
