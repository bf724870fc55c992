/*
 * Records GPS sale and refund outcomes to a local offline queue. Each method builds a payload
 * record, serializes it to JSON with System.Text.Json and writes it under a type tag from
 * GpsOfflineTransactionTypes. All three resolve the database from the service provider and log and
 * stop when it is not available. They also catch and log write exceptions instead of passing them
 * on.
 */
using Norrotix.OnSitePayments.Common.Interfaces;
using Norrotix.OnSitePayments.Common.Models;
using Norrotix.OnSitePayments.Contracts.Payment;
using Norrotix.OnSitePayments.Service.TransactionSync;
using Microsoft.Extensions.DependencyInjection;
using NLog;
using System.Text.Json;

namespace Norrotix.OnSitePayments.Service.Helpers
{
    public class OfflineGpsQueueHelper : IOfflineGpsQueueHelper
    {
        private static readonly Logger _log = LogManager.GetCurrentClassLogger();

        private IServiceProvider _serviceProvider;

        /// <summary>
        /// Resolved on every access, so the null check and the write in each method do two separate
        /// lookups; GetService returns null when the type is not registered.
        /// </summary>
        private GpsOfflineTransactionDbAccess GpsOfflineTransactionDatabase => _serviceProvider.GetService<GpsOfflineTransactionDbAccess>();

        public OfflineGpsQueueHelper(IServiceProvider serviceProvider)
        {
            _serviceProvider = serviceProvider;
        }

        /// <summary>
        /// Leaves gpsResponse unchanged on every path; only its PaymentReference is copied into the
        /// payload.
        /// </summary>
        public async Task SaveProvisionalApprovalToOfflineQueueAsync(SaleRequest request, ProviderSaleResponse providerSaleResponse, GpsPaymentTransactionDetails gpsResponse)
        {
            if (GpsOfflineTransactionDatabase == null)
            {
                _log.Error("Unable to save provisional approval to offline queue");
                return;
            }

            try
            {
                // Store provisionally approved transaction to OPS queue for future Inquiry
                var payload = new ProvisionalApprovalPayload(
                    request,
                    providerSaleResponse,
                    gpsResponse.PaymentReference);

                await GpsOfflineTransactionDatabase.WriteDataAsync(
                    GpsOfflineTransactionTypes.ProvisionalApproval,
                    JsonSerializer.Serialize(payload));
            }
            catch (Exception e)
            {
                _log.Error(e,
                    $"Failed to store provisional approved transaction to OPS queue for future Inquiry. " +
                    $"GPS contains provisionally approved record and will never have the latest status of the record.");
            }
        }

        /// <summary>
        /// Unlike the other save methods, this one updates gpsResponse to report the outcome of
        /// queueing. If the database is missing, it returns with gpsResponse untouched.
        /// </summary>
        public async Task SaveGpsFailureToOfflineQueueAsync(SaleRequest request, ProviderSaleResponse providerSaleResponse, GpsPaymentTransactionDetails gpsResponse)
        {
            if (GpsOfflineTransactionDatabase == null)
            {
                _log.Error("Unable to save GPS failure to offline queue");
                return;
            }

            // A fresh GUID becomes the payload's OfflineAuthId and is handed back to the caller on
            // success.
            try
            {
                // Create payload with original data for future OPS processing
                var payload = new SaveToGpsFailedPayload(
                    request,
                    providerSaleResponse,
                    Guid.NewGuid().ToString());

                // Queue the transaction for later GPS processing
                await GpsOfflineTransactionDatabase.WriteDataAsync(
                    GpsOfflineTransactionTypes.SaveToGpsFailed,
                    JsonSerializer.Serialize(payload));

                // Update response to indicate success since we stored it for later processing
                gpsResponse.ErrorMessage = null;
                // The flags are set only after the write completes, so a failed write leaves
                // IsSuccess as it was.
                gpsResponse.IsSuccess = true;
                gpsResponse.OfflineAuthId = payload.OfflineAuthId;
            }
            catch (Exception queueException)
            {
                // Log critical error if we can't even store to OPS
                _log.Error(queueException, $"Failed to store failed GPS transaction to OPS for future Inquiry.");

                // Reads the earlier ErrorMessage before replacing it, so the result keeps both the
                // GPS error and the queue exception text.
                gpsResponse.ErrorMessage = $"Failed to store transaction to GPS : {gpsResponse.ErrorMessage}. " +
                    $"Attempt to save the request to OPS queue also failed : {queueException.Message}. " +
                    "This transaction will never exist in GPS for future reference";
            }
        }

        /// <summary>
        /// Reports queueing through its return value: true only after the write completes, and
        /// false when the database is missing or the write throws.
        /// </summary>
        public async Task<bool> SaveGpsRefundFailureToOfflineQueueAsync(RefundRequest request)
        {
            if (GpsOfflineTransactionDatabase == null)
            {
                _log.Error("Unable to save GPS refund failure to offline queue");
                return false;
            }

            try
            {
                var payload = new GpsRefundFailedPayload(request);

                await GpsOfflineTransactionDatabase.WriteDataAsync(
                    GpsOfflineTransactionTypes.GpsRefundFailed,
                    JsonSerializer.Serialize(payload));

                return true;
            }
            catch (Exception queueException)
            {
                _log.Error(queueException, $"Failed to store failed GPS refund to OPS.");
                return false;
            }
        }
    }
}
