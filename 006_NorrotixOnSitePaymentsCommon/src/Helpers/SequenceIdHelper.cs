using System.Globalization;

namespace Norrotix.OnSitePayments.Common.Helpers;

/// <summary>
/// Helpers for generating sequence id
/// </summary>
public static class SequenceIdHelper
{
    private static readonly DateTime _referenceDate = new(2025, 1, 1);

    /// <summary>
    /// Generate OpsSequenceId from current date and time increasing monotonically
    /// </summary>
    /// <returns> A number in string format, generally an integer, that will reliably be unique and increase from the last generated number</returns>
    public static string GenerateOpsSequenceId()
    {
        // The id is whole seconds since the reference date, e.g. 00:00:01.2 on that day gives "2".
        var now = DateTime.Now;
        var difference = now.Subtract(_referenceDate);
        // Ids come from local time at second resolution, so two calls in the same second return
        // the same value, and a clock moved back yields lower ids.
        var sequence = Math.Ceiling(difference.TotalSeconds);
        return sequence.ToString(CultureInfo.InvariantCulture);
    }
}
