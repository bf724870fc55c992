/*
 * Builds hotel error texts from reservation, hotel and provider values. NotFoundHotel supplies the
 * message for GetHotelById's NotFound RpcException.
 */
namespace Norrotix.OnSitePayments.Common.ErrorMessages;

public static class HotelErrorMessages
{
    public static string NotFoundHotelReservation(string reservationId, string hotelName) => $"The reservation with Id, {reservationId}, was not found at hotel {hotelName}.";

    public static string NotFoundHotel(string hotelId) => $"The hotel with Id, {hotelId}, was not found.";

    /// <summary>
    /// A period is appended after the message, so ("Oracle", "Timeout") ends with "unavailable.
    /// Timeout."
    /// </summary>
    public static string UnavailableHotelProvider(string type, string message) => $"The hotel provider, {type}, was unavailable. {message}.";
}
