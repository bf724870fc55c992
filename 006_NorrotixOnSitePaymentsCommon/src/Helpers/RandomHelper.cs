using System.Globalization;

namespace Norrotix.OnSitePayments.Common.Helpers;

/// <summary>
/// Provides helper methods for generating random numbers.
/// </summary>
public static class RandomHelper
{
    /// <summary>
    /// Gets a random number between the specified minimum and maximum values.
    /// </summary>
    /// <param name="minimum">The minimum value.</param>
    /// <param name="maximum">The maximum value.</param>
    /// <returns>A random number between the specified minimum and maximum values with a precision of 2 decimal places.</returns>
    public static string GetRandomNumber(decimal minimum, decimal maximum)
    {
        var rand = new Random();
        // Computed in double, so very large decimals lose precision; if maximum is below minimum
        // the range is negative and values fall between them downwards.
        var range = (double)maximum - (double)minimum;
        var randomNum = rand.NextDouble() * range + (double)minimum;
        // Rounded to 2 places and formatted invariantly, so the decimal point is always ".";
        // trailing zeros are dropped, e.g. 3.10 becomes "3.1".
        return Math.Round(randomNum, 2).ToString(CultureInfo.InvariantCulture);
    }
}
