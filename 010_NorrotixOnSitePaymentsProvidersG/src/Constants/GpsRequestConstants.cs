/*
 * Holds the relative endpoint paths, default request field values and response status strings used
 * with the GPS API.
 */
namespace Norrotix.OnSitePayments.Providers.Gps.Constants
{
    public static class GpsRequestConstants
    {
        /// <summary>
        /// Same path as the literal in TokenManagerService's token request, which resolves it
        /// against the token server rather than the API server.
        /// </summary>
        public const string GpsTokenUrl = "/oauth2/token";
        public const string GpsHealthCheckUrl = "/health";
        public const string GpsStoreTransactionUrl = "/external-payment-txn";
        public const string GpsUpdateStoredTransactionUrl = "/external-payment-txn/payment-ref/";
        public const string GpsSubsequentPaymentUrl = "/subsequent-payment";
        /// <summary>
        /// Paths ending in a slash take an identifier appended; the refund extension builds the
        /// same two credit paths, for example payment reference P1 giving /credit/payment-ref/P1.
        /// </summary>
        public const string GpsRefundOnlinePaymentUrl = "/credit/payment-ref/";
        public const string GpsRefundOfflinePaymentUrl = "/credit/offline-auth-id/";
        public const string GpsReversalPaymentUrl = "/reversal/payment-ref/";
        public const string GpsCapturePaymentUrl = "/capture/payment-ref/";
        public const string GpsAuthAdjustmentPaymentUrl = "/auth-adjustment/payment-ref/";
        public const string GpsRefundReversalPaymentUrl = "/void-unreferenced-credit";
        public const string GpsSvcPreCheckUrl = "/svc-precheck";
        public const string GpsSvcActivateUrl = "/svc-activate";
        public const string GpsSvcBalanceInquiryUrl = "/svc-getbalance";
        public const string GpsSvcReloadUrl = "/svc-increment";
        public const string GpsSvcPreAuthUrl = "/svc-preauth";
        public const string GpsSvcPostAuthUrl = "/svc-postauth";
        public const string GpsSvcCreditUrl = "/svc-credit";
        public const string DefaultInstrumentId = "";
        public const string DefaultOrderId = "";
        public const string DefaultEWalletType = "NONE";
        public const string DefaultPaymentStatus = "SETTLED";
        public const string DefaultAuthPaymentStatus = "CONFIRMED";
        public const int DefaultPaymentIndex = 0;
        public const string DefaultOfflineAuthId = "";
    }

    /// <summary>
    /// Status and error code strings for GPS responses, kept as plain constants.
    /// </summary>
    public static class GpsResponseConstants
    {
        public const string StatusOk = "OK";
        public const string StatusErrorException = "ERROR_EXCEPTION";
        public const string ErrorNotFound = "RESOURCE_NOT_FOUND";
        public const string ErrorInvalidReversalState = "SYSTEM_INVALID_REVERSAL";
        public const string ErrorInvalidCaptureState = "RESOURCE_STATE_INVALID";
    }
}
