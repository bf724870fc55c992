/*
 * Defines fixed error message strings as constants, which are copied into calling code at compile
 * time.
 */
namespace Norrotix.OnSitePayments.Providers.Adyen.Constants
{
    public static class ErrorConstants
    {
        public const string TimedOutError = "Timed out";
        public const string UnknownError = "Unknown error";
        public const string SimulatedTimeoutResponseMessage = "!***SIMULATED_TIMEOUT_EXCEPTION***!";
    }
}
