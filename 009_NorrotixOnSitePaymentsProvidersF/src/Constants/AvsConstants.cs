namespace Norrotix.OnSitePayments.Providers.FreedomPay.Constants;

/// <summary>
///     Adress Verification System (AVS) for Visa and Mastercard.
/// </summary>
public static class AvsConstants
{
    /// <summary>
    /// Compared exactly against AVS and CVV codes; no other value counts as a match.
    /// </summary>
    public const string AvsMatched = "M";
    public const string AvsNotMatched = "N";
}
