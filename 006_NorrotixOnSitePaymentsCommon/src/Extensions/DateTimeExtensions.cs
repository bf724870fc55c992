/*
 * Converts a DateTime to a protobuf Timestamp.
 */
using Google.Protobuf.WellKnownTypes;

namespace Norrotix.OnSitePayments.Common.Extensions;

public static class DateTimeExtensions
{
    /// <summary>
    /// Rebuilds the value with Kind Utc, which Timestamp.FromDateTime requires. The clock time is
    /// not shifted, and fractions of a second are dropped.
    /// </summary>
    public static Timestamp ToUtcKindTimestamp(this DateTime dateTime) => Timestamp.FromDateTime(new(
            dateTime.Year,
            dateTime.Month,
            dateTime.Day,
            dateTime.Hour,
            dateTime.Minute,
            dateTime.Second,
            DateTimeKind.Utc));
}
