using System.Globalization;

namespace Norrotix.OnSitePayments.Contracts.CustomTypes
{
    /// <summary>
    /// The decimal conversions the callers use: Units holds the whole part and Nanos the
    /// fraction in 10^-9 units, both with the sign of the amount. An absent (null) amount is zero
    /// as a decimal, and null as a decimal?.
    /// </summary>
    public sealed partial class DecimalValue
    {
        private const decimal NanoFactor = 1_000_000_000m;

        public static implicit operator decimal(DecimalValue value) => value == null ? 0m : value.Units + value.Nanos / NanoFactor;

        public static implicit operator decimal?(DecimalValue value) => value == null ? (decimal?)null : (decimal)value;

        public static implicit operator DecimalValue(decimal value)
        {
            var units = decimal.ToInt64(decimal.Truncate(value));
            return new DecimalValue { Units = units, Nanos = decimal.ToInt32(decimal.Round((value - units) * NanoFactor)) };
        }

        public static implicit operator DecimalValue(decimal? value) => value.HasValue ? (DecimalValue)value.Value : null;

        public string ToDecimalString() => ((decimal)this).ToString(CultureInfo.InvariantCulture);
    }
}
