/*
 * Declares the terminal operations a payment provider implements. Every transaction call receives
 * a sequenceId, and CancelInProgressAsync is the only call without one. Sales, authorizations and
 * inquiries return provider response types that carry card details besides the contract response.
 * The matching Post…GpsProcessing methods later take those results.
 */
using Norrotix.OnSitePayments.Common.Models;
using Norrotix.OnSitePayments.Contracts.Payment;

namespace Norrotix.OnSitePayments.Common.Interfaces;

/// <summary>
/// A payment terminal provider, as the payment service calls it.
/// </summary>
public interface IPaymentProvider
{
    bool SupportsProvisionalApprovalFlow { get; }
    Task<ProviderSaleResponse> SaleAsync(SaleRequest request, string sequenceId);
    Task<RefundResponse> RefundAsync(RefundRequest request, string sequenceId);
    Task<ReversalResponse> SaleReversalAsync(SaleReversalRequest request, string sequenceId);
    Task<ReversalResponse> RefundReversalAsync(RefundReversalRequest request, string sequenceId);
    Task<ProviderAuthorizationResponse> AuthorizationAsync(AuthorizationRequest request, string sequenceId);
    Task<AuthorizationResponse> AuthorizationCaptureAsync(AuthorizationCaptureRequest request, string sequenceId);
    Task<AuthorizationResponse> AuthorizationReAuthAsync(AuthorizationReAuthRequest request, string sequenceId);
    Task<ReversalResponse> AuthorizationReversalAsync(AuthorizationReversalRequest request, string sequenceId);
    Task<ReversalResponse> AuthorizationCaptureReversalAsync(AuthorizationCaptureReversalRequest request, string sequenceId);
    /// <summary>
    /// Re-auth reversal takes the plain AuthorizationReversalRequest, not a re-auth-specific
    /// request type.
    /// </summary>
    Task<ReversalResponse> AuthorizationReAuthReversalAsync(AuthorizationReversalRequest request, string sequenceId);
    Task<ProviderTransactionInquiryResponse> TransactionInquiryAsync(TransactionInquiryRequest request, string sequenceId);
    /// <summary>
    /// Unlike the transaction calls, a cancel gets no sequence id.
    /// </summary>
    Task<CancelInProgressResponse> CancelInProgressAsync(CancelInProgressRequest request);
    /// <summary>
    /// These three are synchronous and return nothing, so callers have no task to await or result
    /// to check.
    /// </summary>
    void PostSaleGpsProcessing(SaleRequest request, ProviderSaleResponse response);
    /// <summary>
    /// Only the authorization step also receives GpsPaymentTransactionDetails; the sale and inquiry
    /// steps get just the request and response.
    /// </summary>
    void PostAuthorizationGpsProcessing(AuthorizationRequest request, ProviderAuthorizationResponse response, GpsPaymentTransactionDetails gpsTransactionDetails);
    void PostTransactionInquiryGpsProcessing(TransactionInquiryRequest request, ProviderTransactionInquiryResponse response);
}
