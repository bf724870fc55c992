/*
 * Gives two enums lowercase JSON names, so with a string enum converter Install serializes as
 * install and Reload as reload.
 */
using System.Text.Json.Serialization;


namespace Norrotix.OnSitePayments.Providers.Gps.Models
{
    public enum RecurringPaymentType
    {
        [JsonStringEnumMemberName("unscheduled")]
        Unscheduled,
        [JsonStringEnumMemberName("install")]
        Install,
        [JsonStringEnumMemberName("recurring")]
        Recurring
    }

    public enum CheckType
    {
        [JsonStringEnumMemberName("activate")]
        Activate,
        [JsonStringEnumMemberName("reload")]
        Reload,
    }
}
