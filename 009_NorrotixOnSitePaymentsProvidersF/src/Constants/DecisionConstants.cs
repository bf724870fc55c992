/*
 * Holds single-letter string codes for accepted, rejected, internal-error and request-error
 * decisions.
 */
namespace Norrotix.OnSitePayments.Providers.FreedomPay.Constants;
public static class DecisionConstants
{
    public const string Accepted = "A";
    public const string Rejected = "R";
    public const string InternalError = "F";
    public const string RequestError = "E";
}
