/*
 * Holds the relative endpoint paths and fixed values for the hotel API, with every path built from
 * one shared version segment.
 */
namespace Norrotix.OnSitePayments.Providers.Oracle.Constants;

public static class ApiConstants
{
    /// <summary>
    /// Changing this one value moves all three paths to a new version together.
    /// </summary>
    private const string Version = "v1";

    public const string AuthUri = "/oauth/" + Version + "/tokens";
    public const string ReservationsHotelsUri = "/rsv/" + Version + "/hotels";
    public const string CashieringHotelsUri = "/csh/" + Version + "/hotels";
    public const string ReservationIndicatorNoPost = "NOPOST";
    public const string ReservationIdType = "Reservation";
}
