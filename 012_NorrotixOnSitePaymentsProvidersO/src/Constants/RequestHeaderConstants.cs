/*
 * Gives the custom HTTP header names for the application key and the hotel id.
 */
namespace Norrotix.OnSitePayments.Providers.Oracle.Constants;

public static class RequestHeaderConstants
{
    public const string AppKey = "x-app-key";
    public const string HotelId = "x-hotelid";
}
