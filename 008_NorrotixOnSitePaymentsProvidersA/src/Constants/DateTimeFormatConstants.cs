namespace Norrotix.OnSitePayments.Providers.Adyen.Constants;

/// <summary>
/// Constants for date and time formatting used in Adyen API communications.
/// </summary>
public static class DateTimeFormatConstants
{
    /// <summary>
    /// Date and time format for Adyen API requests.
    /// </summary>
    public const string DateTimeFormat = "yyyy-MM-ddTHH:mm:ss";
}
