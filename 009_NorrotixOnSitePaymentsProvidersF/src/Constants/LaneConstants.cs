/*
 * Holds one lane identifier, kept as a string, not an integer.
 */
namespace Norrotix.OnSitePayments.Providers.FreedomPay.Constants;
public static class LaneConstants
{
    public const string NetworkLane = "1";
}
