using System;
using System.Globalization;

namespace Norrotix.OnSitePayments.Contracts.CustomTypes
{
    /// <summary>
    /// Comparison, validity and text of a date, as 006's GrpcGuard uses them.
    /// </summary>
    public sealed partial class DateOnlyValue : IComparable<DateOnlyValue>
    {
        public bool IsValid => Year >= 1 && Year <= 9999 && Month >= 1 && Month <= 12 && Day >= 1 && Day <= DateTime.DaysInMonth(Year, Month);

        public int CompareTo(DateOnlyValue other) => (Year, Month, Day).CompareTo((other.Year, other.Month, other.Day));

        public string ToDateString() => string.Format(CultureInfo.InvariantCulture, "{0:0000}-{1:00}-{2:00}", Year, Month, Day);
    }

    /// <summary>
    /// Validity and text of a time of day, as 006's GrpcGuard uses them.
    /// </summary>
    public sealed partial class TimeOnlyValue
    {
        public bool IsValid => Hours >= 0 && Hours < 24 && Minutes >= 0 && Minutes < 60 && Seconds >= 0 && Seconds < 60 && Nanos >= 0 && Nanos < 1_000_000_000;

        public string ToTimeString(bool includeSeconds, bool includeNanos)
        {
            var text = string.Format(CultureInfo.InvariantCulture, "{0:00}:{1:00}", Hours, Minutes);
            text += includeSeconds ? string.Format(CultureInfo.InvariantCulture, ":{0:00}", Seconds) : string.Empty;
            return text + (includeNanos ? string.Format(CultureInfo.InvariantCulture, ".{0:000000000}", Nanos) : string.Empty);
        }
    }
}
