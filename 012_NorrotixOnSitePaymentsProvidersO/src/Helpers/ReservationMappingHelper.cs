/*
 * Converts the two reservation shapes from the API, a reservation info summary and a full
 * reservation, into the common Reservation model tagged with the hotel name. Both paths share the
 * rules for the reservation id and the charge status. Names and room number come from different
 * nested paths in each. Missing nested data becomes empty strings rather than nulls, and the
 * credit limit is always left null.
 */
namespace Norrotix.OnSitePayments.Providers.Oracle.Helpers;

public static class ReservationMappingHelper
{
  /// <summary>
  /// Returns null only for null input; otherwise every string field is non-null.
  /// </summary>
  public static Reservation? MapOracleReservationInfoToOpsReservation(ReservationInfo? oracleReservationInfo, string hotelName)
  {
    if (oracleReservationInfo == null)
    {
      return null;
    }

    // Guest names come straight from the summary's guest block, not from the guest list used for
    // full reservations.
    var reservation = new Reservation
    {
      FirstName = oracleReservationInfo.ReservationGuestInfo?.GivenName ?? string.Empty,
      LastName = oracleReservationInfo.ReservationGuestInfo?.Surname ?? string.Empty,
      RoomNumber = oracleReservationInfo.RoomStayInfo?.RoomId ?? string.Empty,
      ReservationId = GetReservationId(oracleReservationInfo.ReservationIdList) ?? string.Empty,
      ChargeStatus = GetChargeStatus(oracleReservationInfo.ReservationIndicators),
      HotelName = hotelName,
      CreditLimit = null,
    };

    return reservation;
  }

  public static Reservation? MapOracleReservationToOpsReservation(Oracle.Models.Reservation? oracleReservation, string hotelName)
  {
    if (oracleReservation == null)
    {
      return null;
    }

    var reservation = new Reservation
    {
      FirstName = GetFirstName(oracleReservation.ReservationGuests) ?? string.Empty,
      LastName = GetLastName(oracleReservation.ReservationGuests) ?? string.Empty,
      RoomNumber = GetRoomNumber(oracleReservation.RoomStay) ?? string.Empty,
      ReservationId = GetReservationId(oracleReservation.ReservationIdList) ?? string.Empty,
      ChargeStatus = GetChargeStatus(oracleReservation.ReservationIndicators),
      HotelName = hotelName,
      CreditLimit = null,
    };

    return reservation;
  }

  private static ChargeStatus GetChargeStatus(List<ReservationIndicator>? reservationIndicators)
  {
    // Any indicator named exactly NOPOST blocks charging, and the match is case-sensitive. A null
    // or empty list allows charges.
    var noPostIndicator = reservationIndicators?.FirstOrDefault(indicator => indicator.IndicatorName == "NOPOST");

    return noPostIndicator == null
      ? ChargeStatus.CanCharge
      : ChargeStatus.CannotCharge;
  }

  private static string? GetReservationId(List<IdType>? srcReservationIdList)
  {
    // Takes the first id whose type is exactly Reservation and ignores other types. If none is
    // found it returns null, which the callers turn into empty.
    var reservationIdList = srcReservationIdList?.FirstOrDefault(id => id.Type == "Reservation");
    return reservationIdList?.Id;
  }

  private static string? GetFirstName(List<ReservationGuest>? reservationGuests)
  {
    var personName = GetProfilePersonName(reservationGuests);
    // Never returns null despite the nullable return type; a missing name gives an empty string.
    return personName?.GivenName ?? string.Empty;
  }

  private static string? GetLastName(List<ReservationGuest>? reservationGuests)
  {
    var personName = GetProfilePersonName(reservationGuests);
    return personName?.Surname ?? string.Empty;
  }

  private static string? GetRoomNumber(RoomStay? roomStay)
  {
    // Reads the current room; if the current room info is missing, this gives null, which the
    // caller turns into empty.
    return roomStay?.CurrentRoomInfo?.RoomId;
  }

  private static PersonName? GetProfilePersonName(List<ReservationGuest>? reservationGuests)
  {
    // Prefers the guest flagged primary and otherwise falls back to the first guest: guests [A, B
    // primary] give B, and [A, B] gives A. Only the first person name on that guest's profile is
    // used.
    var reservationGuest = reservationGuests?.FirstOrDefault(guest => guest.Primary == true) ?? reservationGuests?.FirstOrDefault();
    var personName = reservationGuest?.ProfileInfo?.Profile?.Customer?.PersonName?.FirstOrDefault();

    return personName;
  }
}
