using System.Globalization;

namespace Norrotix.OnSitePayments.Common.Helpers;

/// <summary>
/// Helpers for generating sequence id
/// </summary>
public static class SequenceIdHelper
{
    private static readonly DateTime _referenceDate = new(2025, 1, 1);
    private static readonly object _sequenceLock = new();
    private static long _lastSequence;

    /// <summary>
    /// Generate OpsSequenceId from current date and time increasing monotonically
    /// </summary>
    /// <returns> A number in string format, generally an integer, that will reliably be unique and increase from the last generated number</returns>
    public static string GenerateOpsSequenceId()
    {
        // The id is whole seconds since the reference date, e.g. 00:00:01.2 on that day gives "2".
        var now = DateTime.Now;
        var difference = now.Subtract(_referenceDate);
        // Ids come from local time at second resolution; when that would not exceed the last id
        // returned (same second or clock moved back), the last id plus one is returned instead.
        var sequence = (long)Math.Ceiling(difference.TotalSeconds);
        lock (_sequenceLock)
        {
            if (sequence <= _lastSequence)
                sequence = _lastSequence + 1;
            _lastSequence = sequence;
        }
        return sequence.ToString(CultureInfo.InvariantCulture);
    }
}
