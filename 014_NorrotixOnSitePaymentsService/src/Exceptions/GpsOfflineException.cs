/*
 * Parameterless exception with no message or extra data.
 */
namespace Norrotix.OnSitePayments.Service.Exceptions;

public class GpsOfflineException : Exception
{
    public GpsOfflineException() { }
}
