namespace Norrotix.OnSitePayments.Providers.Adyen.Constants;

/// <summary>
/// Constants for Adyen response parsing including separators and entry modes.
/// </summary>
public static class AdyenResponseConstants
{
    /// <summary>
    /// Separator used in transaction IDs.
    /// </summary>
    public const string TransactionIdSeparator = ".";

    /// <summary>
    /// Card entry mode for contactless payments.
    /// </summary>
    public const string CardEntryModeContactless = "CONTACTLESS";

    /// <summary>
    /// Card entry mode for tapped payments.
    /// </summary>
    public const string CardEntryModeTapped = "TAPPED";

    /// <summary>
    /// Card entry mode for contactless contact-less payments.
    /// </summary>
    public const string CardEntryModeCLess = "CLESS";

    /// <summary>
    /// Card entry mode for contactless chip payments.
    /// </summary>
    public const string CardEntryModeChipContactless = "CLESS_CHIP";

    /// <summary>
    /// Card entry mode for ICC (integrated circuit card) payments.
    /// </summary>
    public const string CardEntryModeIcc = "ICC";

    /// <summary>
    /// Card entry mode for synchronous ICC payments.
    /// </summary>
    public const string CardEntryModeSynchronousIcc = "SYNCHRONOUSICC";

    /// <summary>
    /// Card entry mode for chip payments.
    /// </summary>
    public const string CardEntryModeChip = "CHIP";

    /// <summary>
    /// Card entry mode for magnetic stripe payments.
    /// </summary>
    public const string CardEntryModeMagstripe = "MAGSTRIPE";

    /// <summary>
    /// Card entry mode for magnetic stripe reader payments.
    /// </summary>
    public const string CardEntryModeMsr = "MSR";

    /// <summary>
    /// Card entry mode for swipe payments.
    /// </summary>
    public const string CardEntryModeSwipe = "SWIPE";

    /// <summary>
    /// Card entry mode for keyed payments.
    /// </summary>
    public const string CardEntryModeKeyed = "KEYED";

    /// <summary>
    /// Card entry mode for manual payments.
    /// </summary>
    public const string CardEntryModeManual = "MANUAL";

    /// <summary>
    /// Card entry mode for file-based payments.
    /// </summary>
    public const string CardEntryModeFile = "FILE";
}
