/*
 * Declares shared string constants holding timeout-related error message text.
 */
namespace Norrotix.OnSitePayments.Providers.FreedomPay.Constants;

public static class ErrorConstants
{
    public const string TimedOut = "Timed Out";
    public const string SimulatedTimeoutResponseMessage = "!***SIMULATED_TIMEOUT_EXCEPTION***!";
}
