using Norrotix.OnSitePayments.Contracts.Payment;

namespace Norrotix.OnSitePayments.Providers.Adyen.Extensions;

/// <summary>
/// Extensions for Contracts.Payment requests.
/// </summary>
public static class RequestExtensions
{
    /// <summary>
    /// Determines if an authorization capture request requires a re-authorization.  This occurs when the capture amount
    /// doesn't match the authorized amount.
    /// </summary>
    /// <param name="request">An authorization capture request.</param>
    /// <returns>If a re-authorization is required.</returns>
    public static bool CaptureRequestRequiresReAuth(this AuthorizationCaptureRequest request)
    {
        // Exact equality on the sum. For example, 50 plus a tip of 5 against an authorization of
        // 55 needs no re-auth; against 50 it does.
        return (request.TransactionAmount + request.TipAmount) != request.AuthorizedAmount;
    }

    /// <summary>
    /// Transforms an authorization capture request into an authorization re-auth request.
    /// </summary>
    /// <param name="request">An authorization capture request.</param>
    /// <returns>An authorization re-auth request.</returns>
    public static AuthorizationReAuthRequest GenerateAuthorizationReAuthRequest(this AuthorizationCaptureRequest request)
    {
        return new AuthorizationReAuthRequest
        {
            TransactionAmount = request.TransactionAmount + request.TipAmount,
            OperatorName = request.OperatorName,
            OriginalReference = request.OriginalReference,
            Invoice = request.Invoice,
            BankAuthCode = request.BankAuthCode,
        };
    }
}
