/*
 * Short codes found in response fields: a DCC flag, two local-approval markers, and card input
 * methods for swipe, manual entry, chip insert and contactless.
 */
namespace Norrotix.OnSitePayments.Providers.Planet3CXml.Constants;

public static class ResponseConstants
{
    public const string DccResponse = "Y";
    public const string LocallyAcceptedByEmvTerminal = "TO";
    public const string LocallyApprovedFloorLimit = "XO";
    public const string InputMethodSwipe = "S";
    public const string InputMethodManualEntry = "M";
    public const string InputMethodInsert = "E"; // EMV - chip & pin
    public const string InputMethodContactless = "P"; // EMV - contactless
}
