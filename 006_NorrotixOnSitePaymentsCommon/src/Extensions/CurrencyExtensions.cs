using System.Globalization;

namespace Norrotix.OnSitePayments.Common.Extensions;

public static class CurrencyExtensions
{
    /// <summary>
    /// An extension method to format currency amounts to a specific <see cref="CultureInfo"/>, or optionally
    /// a specific format string (i.e. "C2").
    /// </summary>
    /// <param name="amount">Signed decimal to be converted.</param>
    /// <param name="culture">Culture to format output with.</param>
    /// <param name="format">Optional specific format string.</param>
    /// <returns>Formatted string representation of the decimal or <see cref="string.Empty"/>.</returns>
    public static string FormatCurrency(this decimal? amount, CultureInfo culture, string format = null)
    {
        // A null amount yields an empty string rather than a formatted zero.
        if (!amount.HasValue)
        {
            return string.Empty;
        }

        // A null culture falls back to the current thread culture, so output can differ between
        // hosts.
        var usingCulture = culture ?? CultureInfo.CurrentCulture;
        // A blank or whitespace format is ignored and the standard "C" currency format is used.
        if (!string.IsNullOrWhiteSpace(format))
        {
            return amount.Value.ToString(format, usingCulture);
        }

        return amount.Value.ToString("C", usingCulture);
    }
}
