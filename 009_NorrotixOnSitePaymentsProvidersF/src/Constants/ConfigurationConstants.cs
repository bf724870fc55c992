/*
 * Holds two default timeout values, both in seconds, as compile-time constants.
 */
namespace Norrotix.OnSitePayments.Providers.FreedomPay.Constants;

public static class ConfigurationConstants
{
    public const int DefaultLaneTimeoutSeconds = 90;

    public const int
        DefaultFreewayTimeoutSeconds =
            35;
}
