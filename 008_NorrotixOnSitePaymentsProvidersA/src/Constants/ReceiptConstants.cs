namespace Norrotix.OnSitePayments.Providers.Adyen.Constants;

/// <summary>
/// Constants related to receipt formatting and display for Adyen payment transactions.
/// </summary>
public static class ReceiptConstants
{
    /// <summary>
    /// Maximum character width for receipt text output.
    /// </summary>
    public const int MaximumReceiptWidth = 40;
}
