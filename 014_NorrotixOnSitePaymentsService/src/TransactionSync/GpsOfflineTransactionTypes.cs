/*
 * Names the three type tags used for offline GPS queue records and checks whether a string is one
 * of them.
 */
using Microsoft.Data.Sqlite;
using Norrotix.OnSitePayments.Common.Models;
using System.Threading.Channels;
using Norrotix.OnSitePayments.Common.Interfaces;

namespace Norrotix.OnSitePayments.Service.TransactionSync;

public static class GpsOfflineTransactionTypes
{
    public const string SaveToGpsFailed = "SaveToGpsFailed";
    public const string ProvisionalApproval = "ProvisionalApproval";
    public const string GpsRefundFailed = "GpsRefundFailed";

    /// <summary>
    /// Matching is exact and case-sensitive, so "provisionalapproval" returns false.
    /// </summary>
    public static bool IsValidType(string type) =>
        !string.IsNullOrWhiteSpace(type) &&
        (type == SaveToGpsFailed || type == ProvisionalApproval || type == GpsRefundFailed);
}
