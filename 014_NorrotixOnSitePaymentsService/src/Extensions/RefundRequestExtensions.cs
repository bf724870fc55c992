/*
 * Decides whether a refund carries enough GPS data and whether to retry it through the regular
 * payment provider.
 */
using Norrotix.OnSitePayments.Contracts.Payment;

namespace Norrotix.OnSitePayments.Service.Extensions;

public static class RefundRequestExtensions
{
    public static bool IsValidGpsRequest(this RefundRequest refundRequest)
    {
        return refundRequest.GpsOriginalTransactionDetails is not null
            && (!string.IsNullOrWhiteSpace(refundRequest.GpsOriginalTransactionDetails.PaymentReference) ||
                !string.IsNullOrWhiteSpace(refundRequest.GpsOriginalTransactionDetails.OfflineAuthId));
    }

    /// <summary>
    /// True only when a payment token exists and GPS did not approve. For example, a response
    /// without GpsTransactionResponse yields null, which is not Approved, so the refund falls back.
    /// </summary>
    public static bool ShouldFallbackToProviderRefund(this RefundRequest refundRequest,
        RefundResponse? refundResponse) =>
        !string.IsNullOrWhiteSpace(refundRequest.PaymentToken) &&
        (refundResponse == null ||
         refundResponse.GpsTransactionResponse?.Result !=
         GpsTransactionResponse.Types.GpsApprovalResult.Approved);
}
