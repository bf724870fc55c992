/*
 * Holds three numeric error codes, kept as strings rather than integers.
 */
namespace Norrotix.OnSitePayments.Providers.FreedomPay.Constants;
public static class ErrorCodeConstants
{
    public const string TransactionApprovedOffline = "3021";
    public const string TerminalStillOffline = "3031";
    public const string PosAborted = "3033";
}
