/*
 * Handles partial approvals that the payment configuration does not allow. It decides whether a
 * reversal is needed, builds sale or authorization reversal requests for the amount actually
 * approved, and builds declined provider responses carrying a zero approved amount and a localized
 * insufficient-funds error. The methods keep no state and only build new objects from their
 * arguments.
 */
using Norrotix.OnSitePayments.Common.Helpers;
using Norrotix.OnSitePayments.Common.Models;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Contracts.Payment;

namespace Norrotix.OnSitePayments.Providers.Planet3CXml.Helpers;

public static class ReversePartialApprovalHelper
{
    /// <summary>
    /// A reversal is needed only when the result is Partial and the configuration forbids partial
    /// approvals.
    /// </summary>
    public static bool IsReversalRequired(ApprovalResult approvalResult, PaymentConfiguration paymentConfig)
    {
        return approvalResult == ApprovalResult.Partial && !paymentConfig.AllowPartialApprovals;
    }

    /// <summary>
    /// The reversal reuses the incoming request's Reference and OperatorName. Invoice and
    /// OriginalReference come from the provider's sale response, so the reversal points at the
    /// partially approved transaction. The amount is the approved portion, not the requested one.
    /// </summary>
    public static SaleReversalRequest BuildSaleReversalRequestForPartialApproval(SaleRequest request, ProviderSaleResponse providerSaleResponse)
    {
        return new SaleReversalRequest
        {
            Reference = request.Reference,
            TransactionAmount = providerSaleResponse.SaleResponse.ApprovedAmount,
            Invoice = providerSaleResponse.SaleResponse.Invoice,
            OriginalReference = providerSaleResponse.SaleResponse.Reference,
            OperatorName = request.OperatorName
        };
    }

    /// <summary>
    /// Same field mapping as the sale builder, taken directly from the authorization response.
    /// </summary>
    public static AuthorizationReversalRequest BuildAuthReversalRequestForPartialApproval(AuthorizationRequest request, AuthorizationResponse response)
    {
        return new AuthorizationReversalRequest
        {
            Reference = request.Reference,
            TransactionAmount = response.ApprovedAmount,
            Invoice = response.Invoice,
            OriginalReference = response.Reference,
            OperatorName = request.OperatorName
        };
    }

    /// <summary>
    /// Reports the sale as Declined with zero approved amount, under the request's reference and
    /// the given sequence id. The localized "InsufficientFunds" text is appended to the response's
    /// Errors.
    /// </summary>
    public static ProviderSaleResponse BuildProviderSaleResponseForPartialApprovalDecline(SaleRequest request, LanguageResourceContainer languageResourceContainer, string sequenceId)
    {
        var providerSale = new ProviderSaleResponse
        {
            SaleResponse = new SaleResponse
            {
                Result = ApprovalResult.Declined,
                Reference = request.Reference,
                SequenceId = sequenceId,
                ApprovedAmount = decimal.Zero
            }
        };

        providerSale.SaleResponse.Errors.Add(languageResourceContainer.GetLocalizedString("InsufficientFunds"));

        return providerSale;
    }

    /// <summary>
    /// Authorization counterpart of the sale decline builder, with the same result, amount and
    /// error text.
    /// </summary>
    public static ProviderAuthorizationResponse BuildProviderAuthResponseForPartialApprovalDecline(AuthorizationRequest request, LanguageResourceContainer languageResourceContainer, string sequenceId)
    {
        var providerAuthResponse = new ProviderAuthorizationResponse
        {
            AuthorizationResponse = new AuthorizationResponse
            {
                Result = ApprovalResult.Declined,
                Reference = request.Reference,
                SequenceId = sequenceId,
                ApprovedAmount = decimal.Zero
            }
        };

        providerAuthResponse.AuthorizationResponse.Errors.Add(languageResourceContainer.GetLocalizedString("InsufficientFunds"));

        return providerAuthResponse;
    }
}
