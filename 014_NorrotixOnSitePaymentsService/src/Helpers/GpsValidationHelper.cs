using Norrotix.OnSitePayments.Contracts.Payment;
using Norrotix.OnSitePayments.Common.Grpc;

namespace Norrotix.OnSitePayments.Service.Helpers;

/// <summary>
/// Helper class for validating GPS-related requests
/// </summary>
public static class GpsValidationHelper
{
    /// <summary>
    /// Validates GPS subsequent payment request according to first use rules
    /// </summary>
    /// <param name="gpsSubsequentPaymentDetails">The GPS subsequent payment request to validate</param>
    public static void ValidateGpsSubsequentPaymentRequest(GpsSubsequentPaymentDetails gpsSubsequentPaymentDetails)
    {
        // CustomerId is required; whitespace-only is rejected first, then the length must be 3 to
        // 48, so "ab" fails.
        GrpcGuard.IsNotNullOrWhiteSpace(gpsSubsequentPaymentDetails.CustomerId, "CustomerId");
        GrpcGuard.HasLengthInRange(gpsSubsequentPaymentDetails.CustomerId, 3, 48, "CustomerId");

        // Optional references: empty skips validation, but "   " passes the emptiness test and is
        // then rejected by the whitespace guard.
        if (!string.IsNullOrEmpty(gpsSubsequentPaymentDetails.PaymentReference))
        {
            GrpcGuard.IsNotNullOrWhiteSpace(gpsSubsequentPaymentDetails.PaymentReference, "PaymentReference");
            GrpcGuard.HasLengthInRange(gpsSubsequentPaymentDetails.PaymentReference, 1, 50, "PaymentReference");
        }
        if (!string.IsNullOrEmpty(gpsSubsequentPaymentDetails.OfflineAuthId))
        {
            GrpcGuard.IsNotNullOrWhiteSpace(gpsSubsequentPaymentDetails.OfflineAuthId, "OfflineAuthId");
            GrpcGuard.HasLengthInRange(gpsSubsequentPaymentDetails.OfflineAuthId, 1, 50, "OfflineAuthId");
        }
    }

    /// <summary>
    /// Validates GPS store approved transaction details
    /// </summary>
    /// <param name="gpsStoreApprovedTransactionDetails">The GPS store approved transaction details to validate</param>
    public static void ValidateGpsStoreApprovedTransactionDetails(GpsStoreApprovedTransactionDetails gpsStoreApprovedTransactionDetails)
    {
        // Same CustomerId rule as subsequent payments: non-blank and 3 to 48 characters.
        GrpcGuard.IsNotNullOrWhiteSpace(gpsStoreApprovedTransactionDetails.CustomerId, "CustomerId");
        GrpcGuard.HasLengthInRange(gpsStoreApprovedTransactionDetails.CustomerId, 3, 48, "CustomerId");
    }

    /// <summary>
    /// Validates GPS original transaction details
    /// </summary>
    /// <param name="gpsOriginalTransactionDetails">The GPS original transaction details to validate</param>
    public static void ValidateGpsOriginalTransactionDetails(GpsOriginalTransactionDetails gpsOriginalTransactionDetails)
    {
        // Both references are optional; when present they must be non-blank and at most 50
        // characters.
        if (!string.IsNullOrEmpty(gpsOriginalTransactionDetails.PaymentReference))
        {
            GrpcGuard.IsNotNullOrWhiteSpace(gpsOriginalTransactionDetails.PaymentReference, "PaymentReference");
            GrpcGuard.HasLengthInRange(gpsOriginalTransactionDetails.PaymentReference, 1, 50, "PaymentReference");
        }
        if (!string.IsNullOrEmpty(gpsOriginalTransactionDetails.OfflineAuthId))
        {
            GrpcGuard.IsNotNullOrWhiteSpace(gpsOriginalTransactionDetails.OfflineAuthId, "OfflineAuthId");
            GrpcGuard.HasLengthInRange(gpsOriginalTransactionDetails.OfflineAuthId, 1, 50, "OfflineAuthId");
        }
    }
}
