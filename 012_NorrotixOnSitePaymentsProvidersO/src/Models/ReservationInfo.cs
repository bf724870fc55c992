/*
 * Positional records give the JSON shape of reservation data. JsonPropertyName ties each property
 * to its camelCase JSON key, so System.Text.Json can map payloads onto them. Reservations holds
 * the list under the "reservation" key. ReservationInfo nests room stay, guest, payment, folio and
 * indicator records inside one reservation.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;


namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

/// <summary>
/// Timestamps stay as raw strings, so no date parsing happens during deserialization and callers
/// must parse them themselves. SharedGuests, AttachedProfiles and Waitlist are typed as object, so
/// System.Text.Json fills them with JsonElement values instead of typed models.
/// </summary>
public record ReservationInfo(
    [property: JsonPropertyName("reservationIdList")]
    List<IdType> ReservationIdList,
    [property: JsonPropertyName("roomStay")]
    RoomStayInfo RoomStayInfo,
    [property: JsonPropertyName("reservationGuest")]
    ReservationGuestInfo ReservationGuestInfo,
    [property: JsonPropertyName("sharedGuests")]
    List<object> SharedGuests,
    [property: JsonPropertyName("attachedProfiles")]
    List<object> AttachedProfiles,
    [property: JsonPropertyName("reservationPaymentMethod")]
    ReservationPaymentMethod ReservationPaymentMethod,
    [property: JsonPropertyName("reservationFolioWindows")]
    List<ReservationFolioWindow> ReservationFolioWindows,
    [property: JsonPropertyName("reservationIndicators")]
    List<ReservationIndicator> ReservationIndicators,
    [property: JsonPropertyName("sourceOfSale")]
    SourceOfSale SourceOfSale,
    [property: JsonPropertyName("waitlist")]
    object Waitlist,
    [property: JsonPropertyName("advanceCheckIn")]
    AdvanceCheckIn AdvanceCheckIn,
    [property: JsonPropertyName("hotelId")]
    string HotelId,
    [property: JsonPropertyName("hotelName")]
    string HotelName,
    [property: JsonPropertyName("roomStayReservation")]
    bool RoomStayReservation,
    [property: JsonPropertyName("createDateTime")]
    string CreateDateTime,
    [property: JsonPropertyName("lastModifyDateTime")]
    string LastModifyDateTime,
    [property: JsonPropertyName("reservationStatus")]
    string ReservationStatus,
    [property: JsonPropertyName("computedReservationStatus")]
    string ComputedReservationStatus,
    [property: JsonPropertyName("walkInIndicator")]
    bool WalkInIndicator,
    [property: JsonPropertyName("commissionPayoutTo")]
    string CommissionPayoutTo,
    [property: JsonPropertyName("paymentMethod")]
    string PaymentMethod,
    [property: JsonPropertyName("preRegistered")]
    bool PreRegistered,
    [property: JsonPropertyName("openFolio")]
    bool OpenFolio,
    [property: JsonPropertyName("allowMobileCheckout")]
    bool AllowMobileCheckout,
    [property: JsonPropertyName("optedForCommunication")]
    bool OptedForCommunication);

/// <summary>
/// Uses the same "paymentMethod" key as ReservationInfo.PaymentMethod, but one level deeper in the
/// JSON, inside "reservationPaymentMethod", where it sits next to the card details.
/// </summary>
public record ReservationPaymentMethod(
    [property: JsonPropertyName("paymentCard")]
    PaymentCard PaymentCard,
    [property: JsonPropertyName("paymentMethod")]
    string PaymentMethod);

/// <summary>
/// The JSON key is the singular "reservation", yet it holds a list. The elements are Reservation,
/// not the ReservationInfo record, despite the property's name.
/// </summary>
public record Reservations([
    property: JsonPropertyName("reservation")]
    List<Reservation> ReservationInfo);
