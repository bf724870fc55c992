namespace Norrotix.OnSitePayments.Providers.Adyen.Constants;

/// <summary>
/// Constants for Adyen TenderOption enum values.
/// </summary>
public static class TenderOptionConstants
{
    /// <summary>
    /// Allow partial authorisation option.
    /// </summary>
    public const string AllowPartialAuthorisation = "AllowPartialAuthorisation";

    /// <summary>
    /// Ask giving option.
    /// </summary>
    public const string AskGiving = "AskGiving";

    /// <summary>
    /// Ask gratuity option.
    /// </summary>
    public const string AskGratuity = "AskGratuity";

    /// <summary>
    /// Bypass PIN option.
    /// </summary>
    public const string BypassPin = "BypassPin";

    /// <summary>
    /// Forced decline option.
    /// </summary>
    public const string ForcedDecline = "ForcedDecline";

    /// <summary>
    /// MOTO option.
    /// </summary>
    public const string MailOrderTelephoneOrder = "MOTO";

    /// <summary>
    /// Receipt handler option.
    /// </summary>
    public const string ReceiptHandler = "ReceiptHandler";

    /// <summary>
    /// Skip AID priority option.
    /// </summary>
    public const string SkipAidPriority = "SkipAIDPriority";
}
