/*
 * Chooses the GPS credit path for a refund from the original transaction's identifiers, preferring
 * the payment reference over the offline authorization id.
 */
using Norrotix.OnSitePayments.Contracts.Payment;
using System;

namespace Norrotix.OnSitePayments.Providers.Gps.Extensions
{
    public static class RefundRequestExtensions
    {
        public static string GetGpsRefundUrl(this RefundRequest refundRequest)
        {
            if (!String.IsNullOrWhiteSpace(refundRequest.GpsOriginalTransactionDetails?.PaymentReference))
            {
                return $"/credit/payment-ref/{refundRequest.GpsOriginalTransactionDetails.PaymentReference}";
            }
            // Reached when the payment reference is null, empty or whitespace; if both values are
            // missing, or GpsOriginalTransactionDetails is null, an ArgumentException is thrown.
            if (!String.IsNullOrWhiteSpace(refundRequest.GpsOriginalTransactionDetails?.OfflineAuthId))
            {
                return $"/credit/offline-auth-id/{refundRequest.GpsOriginalTransactionDetails.OfflineAuthId}";
            }
            throw new ArgumentException($"One of {nameof(refundRequest.GpsOriginalTransactionDetails.PaymentReference)} and {nameof(refundRequest.GpsOriginalTransactionDetails.OfflineAuthId)} must be provided.");
        }
    }
}
