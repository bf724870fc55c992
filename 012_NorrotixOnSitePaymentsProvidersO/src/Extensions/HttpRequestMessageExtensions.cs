/*
 * Adds the hotel id and application key to an outgoing request as the x-hotelid and x-app-key
 * headers.
 */
namespace Norrotix.OnSitePayments.Providers.Oracle.Extensions;

public static class HttpRequestMessageExtensions
{
  public static void AddRequestHeaders(this HttpRequestMessage message, string hotelId, string applicationKey)
  {
    message.Headers.Add("x-hotelid", hotelId);
    message.Headers.Add("x-app-key", applicationKey);
  }
}
