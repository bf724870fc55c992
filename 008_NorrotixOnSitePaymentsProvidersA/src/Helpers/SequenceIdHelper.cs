using Norrotix.OnSitePayments.Providers.Adyen.Models;

namespace Norrotix.OnSitePayments.Providers.Adyen.Helpers;

/// <summary>
/// Helper class for generating sequence IDs for payment operations.
/// </summary>
public static class SequenceIdHelper
{
    private const string AbortSuffix = "X";
    /// <summary>
    /// IDs longer than this keep only their rightmost 10 characters.
    /// </summary>
    private const int MaxSequenceIdLength = 10;

    /// <summary>
    /// Gets the sequence ID for retry operations based on the original sequence ID and retry count.
    /// </summary>
    /// <param name="originalSequenceId">The original sequence ID.</param>
    /// <param name="retryCount">The current retry count.</param>
    /// <returns>The sequence ID for the retry operation (truncated from beginning if needed).</returns>
    public static string GetSequenceIdForRetry(string originalSequenceId, int retryCount)
    {
        // For example, "ABCDEFGHI" with retry 12 gives "ABCDEFGHI12" (11 characters), which is
        // trimmed to "BCDEFGHI12".
        var retryId = $"{originalSequenceId}{retryCount}";
        return retryId.Length > MaxSequenceIdLength
            ? retryId[^MaxSequenceIdLength..]
            : retryId;
    }

    /// <summary>
    /// Gets the sequence ID for abort operations based on the original sequence ID.
    /// </summary>
    /// <param name="originalSequenceId">The original sequence ID.</param>
    /// <returns>The sequence ID for the abort operation (truncated from beginning if needed).</returns>
    public static string GetSequenceIdForAbort(string originalSequenceId)
    {
        // For example, "123456789" gives "123456789X", while "1234567890" gives "1234567890X",
        // trimmed to "234567890X". The trailing X always survives the trim.
        var abortId = originalSequenceId + AbortSuffix;
        return abortId.Length > MaxSequenceIdLength
            ? abortId[^MaxSequenceIdLength..]
            : abortId;
    }
}
