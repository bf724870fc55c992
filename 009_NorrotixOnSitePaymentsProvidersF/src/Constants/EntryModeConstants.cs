/*
 * Holds the input-method strings for swiped cards and keyed entry.
 */
namespace Norrotix.OnSitePayments.Providers.FreedomPay.Constants;
public static class EntryModeConstants
{
    public const string InputMethodSwipe = "swiped";
    public const string InputMethodManualEntry = "keyed";
}
