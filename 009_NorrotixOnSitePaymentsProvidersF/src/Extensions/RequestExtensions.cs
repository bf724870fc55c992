/*
 * Helpers for capture requests: they detect when the transaction amount plus tip differs from the
 * authorized amount, and build a re-authorization for that full sum.
 */
using Norrotix.OnSitePayments.Contracts.Payment;

namespace Norrotix.OnSitePayments.Providers.FreedomPay.Extensions;

public static class RequestExtensions
{
    private const string CaptureAuthReferenceSuffix = "A";

    /// <summary>
    /// For example, 50 plus a tip of 5 against 50 authorized compares 55 with 50, so a re-auth is
    /// needed.
    /// </summary>
    public static bool CaptureRequestRequiresReAuth
        (this AuthorizationCaptureRequest request) =>
        (decimal)request.TransactionAmount + (decimal)request.TipAmount !=
        (decimal)request.AuthorizedAmount;

    public static AuthorizationReAuthRequest GenerateAuthorizationReAuthRequest
        (this AuthorizationCaptureRequest request) =>
        new()
        {
            TransactionAmount = (decimal)request.TransactionAmount + (decimal)request.TipAmount,
            PaymentToken = request.PaymentToken,
            OperatorName = request.OperatorName,
            TransactionBasketDetails = request.TransactionBasketDetails,
            Reference = request.GenerateAuthorizationReferenceForCapture(),
            AuthorizedAmount = null,
            Invoice = request.Invoice,
            OriginalReference = request.OriginalReference,
            BankAuthCode = request.BankAuthCode
        };

    /// <summary>
    /// Appends "A" to the capture reference, so "R100" becomes "R100A".
    /// </summary>
    internal static string GenerateAuthorizationReferenceForCapture
        (this AuthorizationCaptureRequest request) =>
        $"{request.Reference}{CaptureAuthReferenceSuffix}";
}
