/*
 * Builds request URLs for the reservation and cashiering services by appending paths to a given
 * prefix. Every path starts with the prefix, a service segment and the hotel id. Reservation
 * search appends only the filters that are given.
 */
namespace Norrotix.OnSitePayments.Providers.Oracle.Helpers;

public static class UriHelper
{
  public static string GetListReservationsUri(
    string prefixUri,
    string hotelId,
    string? firstName,
    string? lastName,
    string? roomNumber,
    string? roomKeyId)
  {
    // http://host:port/rsv/v1/hotels/{hotelId}/reservations?searchType=InHouse&surname=Smith
    var uri = GetReservationsHotelsUri(prefixUri, hotelId) + "/reservations?searchType=InHouse";

    if (!string.IsNullOrEmpty(firstName))
    {
      // Filter values are percent-escaped, so the given name Anne Marie becomes
      // givenName=Anne%20Marie.
      uri += "&givenName=" + Uri.EscapeDataString(firstName);
    }

    if (!string.IsNullOrEmpty(lastName))
    {
      uri += "&surname=" + Uri.EscapeDataString(lastName);
    }

    if (!string.IsNullOrEmpty(roomNumber))
    {
      uri += "&roomId=" + Uri.EscapeDataString(roomNumber);
    }

    if (!string.IsNullOrEmpty(roomKeyId))
    {
      uri += "&keyTrack2=" + Uri.EscapeDataString(roomKeyId);
    }

    return uri;
  }

  /// <summary>
  /// The hotel and reservation ids are appended as given, without escaping.
  /// </summary>
  public static string GetGetReservationUri(
    string prefixUri,
    string hotelId,
    string reservationId) => GetReservationsHotelsUri(prefixUri, hotelId)
      + "/reservations/"
      + reservationId;

  /// <summary>
  /// Charges go under the cashiering service: prefix P, hotel H and reservation R give
  /// P/csh/v1/hotels/H/reservations/R/charges.
  /// </summary>
  public static string GetPostBillingChargesUri(
    string prefixUri,
    string hotelId,
    string reservationId) => GetCashieringHotelsUri(prefixUri, hotelId)
      + "/reservations/"
      + reservationId
      + "/charges";

  private static string GetReservationsHotelsUri(string prefixUri, string hotelId) =>
    prefixUri
      + "/rsv/v1"
      + "/hotels/"
      + hotelId;

  private static string GetCashieringHotelsUri(string prefixUri, string hotelId) =>
    prefixUri
      + "/csh/v1"
      + "/hotels/"
      + hotelId;
}
