/*
 * Holds one shared message text for a failed payment device connection.
 */
namespace Norrotix.OnSitePayments.Common.Constants;

public static class MessageConstants
{
    public const string UnableToConnectToPaymentDevice = "Cannot connect to payment device";
}
