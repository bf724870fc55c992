namespace Norrotix.OnSitePayments.Providers.Adyen.Constants;

/// <summary>
/// Constants for Adyen TransactionAPI request parameters and values.
/// </summary>
public static class AdyenRequestConstants
{
    /// <summary>
    /// Abort reason for merchant-initiated abort requests.
    /// </summary>
    public const string AbortReasonMerchantAbort = "MerchantAbort";

    /// <summary>
    /// Payment transaction list key for authorization type.
    /// </summary>
    public const string AuthorizationTypeKey = "authorisationType";

    /// <summary>
    /// Payment transaction list value for pre-authorization.
    /// </summary>
    public const string AuthorizationTypeValue = "PreAuth";

    /// <summary>
    /// Payment transaction list key for manual capture.
    /// </summary>
    public const string ManualCaptureKey = "manualCapture";

    /// <summary>
    /// Payment transaction list value for manual capture enabled.
    /// </summary>
    public const string ManualCaptureValue = "true";
}
