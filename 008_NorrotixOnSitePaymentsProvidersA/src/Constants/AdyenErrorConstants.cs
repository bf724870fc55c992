namespace Norrotix.OnSitePayments.Providers.Adyen.Constants;

/// <summary>
/// Constants for Adyen error messages and response analysis.
/// </summary>
public static class AdyenErrorConstants
{
    /// <summary>
    /// Error message that indicates the Adyen app is not registered on the terminal.
    /// </summary>
    public const string FailedToGoOnlineError = "120 Failed to go online";
}
