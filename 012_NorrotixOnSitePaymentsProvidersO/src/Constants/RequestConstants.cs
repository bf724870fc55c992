/*
 * Sets the default request timeout and names the kinds of request the provider issues.
 */
namespace Norrotix.OnSitePayments.Providers.Oracle.Constants;

public static class RequestConstants
{
    public const int DefaultRequestTimeoutSeconds = 10; //10sec

    /// <summary>
    /// Each member has an explicit value, so its number stays the same if members are reordered.
    /// </summary>
    public enum RequestType
    {
        ListReservations = 0,
        GetReservation = 1,
        Payment = 2,
        Refund = 3,
        PaymentVoid = 4,
        RefundVoid = 5
    }
}
