/*
 * Serves the payment gRPC contract: most calls check the request's fields, create a fresh sequence
 * id, and hand the work to the injected IPaymentProvider, returning its response. Sale and Refund
 * first try the GpsPaymentProvider when the request qualifies and one is registered. They fall
 * back to the payment provider when the request and GPS result call for it. After an approved
 * provider sale, authorization or transaction inquiry, the result is also stored to GPS, and
 * failures there are logged rather than returned. The GPS provider and the offline queue helper
 * are looked up from the service provider on each access and may be absent, so every use is
 * null-checked, while MonitorPaymentStatus streams status events from the shared
 * StatusEventBroadcaster to one client for the life of the call.
 */
namespace Norrotix.OnSitePayments.Service.GrpcServices
{
    using System;
    using System.Threading;
    using System.Threading.Channels;
    using System.Threading.Tasks;

    using Norrotix.OnSitePayments.Common.Broadcasters;
    using Norrotix.OnSitePayments.Common.Extensions;
    using Norrotix.OnSitePayments.Common.Grpc;
    using Norrotix.OnSitePayments.Common.Helpers;
    using Norrotix.OnSitePayments.Common.Interfaces;
    using Norrotix.OnSitePayments.Common.Models;
    using Norrotix.OnSitePayments.Contracts.Payment;
    using Norrotix.OnSitePayments.Providers.Gps;
    using Norrotix.OnSitePayments.Providers.Gps.Extensions;
    using Norrotix.OnSitePayments.Service.Attributes;
    using Norrotix.OnSitePayments.Service.Authorization;
    using Norrotix.OnSitePayments.Service.Extensions;
    using Norrotix.OnSitePayments.Service.Helpers;

    using Google.Protobuf.Collections;

    using Grpc.Core;

    using Microsoft.Extensions.DependencyInjection;

    /// <inheritdoc cref="Norrotix.OnSitePayments.Contracts.Payment.PaymentContract.PaymentContractBase" />
    [GrpcService]
    [BasicAuthorization]
    public class PaymentService : PaymentContract.PaymentContractBase
    {
        /// <summary>
        /// The service provider is kept instead of resolving the GPS provider and queue helper
        /// here, so those optional services are looked up only when used; the payment provider and
        /// broadcaster are used without null checks in every handler that needs them.
        /// </summary>
        public PaymentService(
            IServiceProvider serviceProvider,
            IPaymentProvider paymentProvider,
            StatusEventBroadcaster statusEventBroadcaster)
            : base()
        {
            this.serviceProvider = serviceProvider;
            this.paymentProvider = paymentProvider;
            this.statusEventBroadcaster = statusEventBroadcaster;
        }

        /// <summary>
        /// One logger is shared by all instances of this service, so log lines from concurrent
        /// calls appear under the same class logger.
        /// </summary>
        private static readonly NLog.Logger _log = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Used only to resolve the two optional services below on demand.
        /// </summary>
        private readonly IServiceProvider serviceProvider;
        private readonly IPaymentProvider paymentProvider;
        private readonly StatusEventBroadcaster statusEventBroadcaster;

        /// <summary>
        /// GetService returns null when no IOfflineGpsQueueHelper is registered, and each read of
        /// this property runs a new lookup whose instance depends on the registered lifetime, so
        /// callers test for null before use.
        /// </summary>
        private IOfflineGpsQueueHelper OfflineGpsQueueHelper => this.serviceProvider.GetService<IOfflineGpsQueueHelper>();
        /// <summary>
        /// Same on-demand lookup for the GPS provider; a null result switches off every GPS attempt
        /// and every store-to-GPS step in the handlers below.
        /// </summary>
        private GpsPaymentProvider GlobalPaymentsProvider => this.serviceProvider.GetService<GpsPaymentProvider>();

        #region Grpc Methods

        /// <summary>
        /// Validates, then either returns a GPS sale result or falls through to the payment
        /// provider sale. After that sale, an approved result is copied to GPS and, depending on
        /// the outcome, saved to the offline queue.
        /// </summary>
        public override async Task<SaleResponse> Sale(SaleRequest request, ServerCallContext context)
        {
            #region Validation
            // Amount must be present and above zero; this is checked ahead of any provider call.
            GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsNotNullOrWhiteSpace(request.Reference, nameof(request.Reference));
            // Reference is checked twice, first for not being blank and then for a length of 1 to
            // 100 characters, so a 150-character reference fails the range check even though it is
            // non-blank.
            GrpcGuard.HasLengthInRange(request.Reference, 1, 100, nameof(request.Reference));
            GrpcGuard.IsNotNullOrWhiteSpace(request.OperatorName, nameof(request.OperatorName));
            GrpcGuard.HasLengthInRange(request.OperatorName, 1, 50, nameof(request.OperatorName));
            // Tip is optional; when supplied, zero passes and only a negative value fails, unlike
            // the transaction amount, which must exceed zero.
            if (request.TipAmount != null)
            {
                GrpcGuard.IsGreaterThanOrEqualToZero(request.TipAmount, nameof(request.TipAmount));
            }

            // Protobuf string fields are empty rather than null when unset, so an empty token
            // means no token and skips the length check; a supplied token must be 1 to 100
            // characters.
            if (!string.IsNullOrEmpty(request.PaymentToken))
            {
                GrpcGuard.HasLengthInRange(request.PaymentToken, 1, 100, nameof(request.PaymentToken));
            }

            // Billing and basket details are validated only when present; their internal rules
            // live in the helpers.
            if (request.CustomerBillingDetails != null)
            {
                CustomerBillingDetailsValidationHelper.ValidateCustomerBillingDetails(request.CustomerBillingDetails);
            }

            if (request.TransactionBasketDetails != null)
            {
                TransactionBasketDetailsValidationHelper.ValidateTransactionBasketDetails(request.TransactionBasketDetails);
            }

            // One id is created per call and passed to both the GPS response mapping and the
            // provider sale, so whichever path answers receives the same value.
            string sequenceId = SequenceIdHelper.GenerateOpsSequenceId();

            #endregion

            #region GPS Sale

            // The GPS attempt needs both a request that IsValidGpsRequest accepts and a registered
            // GPS provider; otherwise control goes straight to the provider sale.
            if (request.IsValidGpsRequest() && this.GlobalPaymentsProvider is not null)
            {
                // The subsequent-payment details are validated only here, so requests that never
                // reach GPS are not held to these rules.
                GpsValidationHelper.ValidateGpsSubsequentPaymentRequest(request.GpsSubsequentPaymentRequest);

                _log.Info("Attempting sale via GPS");
                var gpsResponse = await this.GlobalPaymentsProvider.SaleAsync(request);
                // The raw GPS result is mapped onto the contract's SaleResponse using the request
                // and sequence id, so the fallback decision below and the caller both work with
                // the same shape.
                var gpsSaleResponse = gpsResponse.ToSaleResponse(request, sequenceId);

                // When the request and the GPS result call for fallback, the mapped GPS response
                // is dropped and execution continues into the provider sale below; otherwise the
                // GPS result, approved or declined, is the answer.
                if (request.ShouldFallbackToProviderSale(gpsSaleResponse))
                {
                    _log.Info("GPS sale not approved - Fallback to provider sale using Payment Token");
                }
                else
                {
                    _log.Info(gpsSaleResponse.Result.IsApproved() ? "GPS sale approved" : "GPS sale declined");

                    return gpsSaleResponse;
                }
            }

            #endregion

            #region Provider Sale

            // The provider path requires store-approval details even when no GPS provider is
            // registered or the request fell back from GPS, so a fallback request without them
            // reaches this check after a GPS attempt has already been made.
            GrpcGuard.IsNotNull(request.GpsStoreApprovalDetails, nameof(request.GpsStoreApprovalDetails));
            GpsValidationHelper.ValidateGpsStoreApprovedTransactionDetails(request.GpsStoreApprovalDetails);

            // The provider returns a wrapper whose SaleResponse is what the caller receives; the
            // whole wrapper is also passed on to the GPS store and post-processing steps.
            ProviderSaleResponse providerResponse = await this.paymentProvider.SaleAsync(request, sequenceId);

            // Storing to GPS happens only for an approved sale with a GPS provider registered, and
            // only when the provider has not already attached GPS transaction details; a declined
            // sale, or one already carrying details, is returned untouched.
            if (providerResponse.SaleResponse.Result.IsApproved() &&
                this.GlobalPaymentsProvider is not null &&
                providerResponse.SaleResponse.GpsPaymentTransactionDetails is null)
            {
                // Any exception in the GPS store, queueing or post-processing is logged and
                // swallowed, so the caller still receives the approved provider sale; steps after
                // the one that threw are skipped, and details already attached to the response
                // stay on it.
                try
                {
                    _log.Info("Sending details of approved sale to GPS");
                    GpsPaymentTransactionDetails gpsPaymentTransactionDetails =
                        await this.GlobalPaymentsProvider.StoreApprovedResultToGpsAsync(request, providerResponse);

                    // The details are attached before IsSuccess is checked, so the caller sees the
                    // GPS outcome whether the store succeeded or failed.
                    providerResponse.SaleResponse.GpsPaymentTransactionDetails = gpsPaymentTransactionDetails;

                    if (gpsPaymentTransactionDetails.IsSuccess)
                    {
                        _log.Info("GPS store transaction succeeded.");
                        // A successfully stored offline approval is still saved to the queue when
                        // the provider supports the provisional approval flow; online approvals,
                        // or providers without that flow, skip the queue.
                        if (this.OfflineGpsQueueHelper is not null &&
                            providerResponse.SaleResponse.IsOffline &&
                            this.paymentProvider.SupportsProvisionalApprovalFlow)
                        {
                            _log.Info("Saving details of offline (provisional) approval to queue for sending to GPS.");
                            await this.OfflineGpsQueueHelper.SaveProvisionalApprovalToOfflineQueueAsync(
                                request,
                                providerResponse,
                                gpsPaymentTransactionDetails);
                        }
                    }
                    else if (this.OfflineGpsQueueHelper is not null)
                    {
                        // With a failed store and a queue helper registered, the request, provider
                        // result and failed GPS details are saved to the queue; with no helper the
                        // failure shows only in the attached details and the log.
                        _log.Info("GPS store transaction failed. Saving to queue.");
                        await this.OfflineGpsQueueHelper.SaveGpsFailureToOfflineQueueAsync(
                            request,
                            providerResponse,
                            gpsPaymentTransactionDetails);
                    }

                    // Runs after both branches, including a failed store with no queue helper,
                    // letting the payment provider act on the response that now carries GPS
                    // details.
                    this.paymentProvider.PostSaleGpsProcessing(request, providerResponse);
                }
                catch (Exception ex)
                {
                    _log.Error(ex, "Failed to process approved response details to GPS");
                }
            }

            // Returned whether the GPS steps were skipped, succeeded, or threw.
            return providerResponse.SaleResponse;

            #endregion
        }

        /// <summary>
        /// Follows the same GPS-first pattern as Sale, except that a failed GPS refund can be saved
        /// to the offline queue and reported as approved. The provider refund needs no
        /// store-approval details and is returned without any store-to-GPS step.
        /// </summary>
        public override async Task<RefundResponse> Refund(RefundRequest request, ServerCallContext context)
        {
            #region Validation

            // Same required-field checks as Sale; there are no tip, billing or basket fields on a
            // refund.
            GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsNotNullOrWhiteSpace(request.Reference, nameof(request.Reference));
            GrpcGuard.HasLengthInRange(request.Reference, 1, 100, nameof(request.Reference));
            GrpcGuard.IsNotNullOrWhiteSpace(request.OperatorName, nameof(request.OperatorName));
            GrpcGuard.HasLengthInRange(request.OperatorName, 1, 50, nameof(request.OperatorName));

            if (!string.IsNullOrEmpty(request.PaymentToken))
            {
                GrpcGuard.HasLengthInRange(request.PaymentToken, 1, 100, nameof(request.PaymentToken));
            }

            // Original transaction details are optional and validated only when present.
            if (request.GpsOriginalTransactionDetails != null)
            {
                GpsValidationHelper.ValidateGpsOriginalTransactionDetails(request.GpsOriginalTransactionDetails);
            }

            string sequenceId = SequenceIdHelper.GenerateOpsSequenceId();

            #endregion

            #region GPS refund

            // As in Sale, both an accepted request and a registered GPS provider are needed;
            // otherwise the provider refund at the end handles the call.
            if (request.IsValidGpsRequest() && this.GlobalPaymentsProvider is not null)
            {
                _log.Info("Attempting refund via GPS");

                var gpsResponse = await this.GlobalPaymentsProvider.RefundAsync(request);
                RefundResponse refundResponse = gpsResponse.ToRefundResponse(request, sequenceId);

                // On fallback the mapped GPS response is discarded and control reaches the
                // provider refund below.
                if (request.ShouldFallbackToProviderRefund(refundResponse))
                {
                    _log.Info("GPS refund not approved - Fallback to provider refund using Payment Token");
                }
                else
                {
                    _log.Info("GPS refund completed");

                    #region Offline fallback

                    // Only a GPS result of Failed with a queue helper registered takes the queue
                    // path; any other GPS result, or Failed with no helper, is returned as mapped.
                    if (this.OfflineGpsQueueHelper is not null &&
                        (refundResponse.GpsTransactionResponse.Result == GpsTransactionResponse.Types.GpsApprovalResult.Failed))
                    {
                        _log.Info("GPS refund failed - Saving to queue.");
                        // The helper's boolean decides what the caller is told: true turns the
                        // failure into an approval, false into a decline with an added error.
                        bool saveToQueueResult = await this.OfflineGpsQueueHelper.SaveGpsRefundFailureToOfflineQueueAsync(request);
                        if (saveToQueueResult)
                        {
                            // Once the refund is queued it is reported to the caller as approved,
                            // with the gateway result set to Approved too. All earlier errors
                            // are cleared so the response does not contradict itself.
                            _log.Info("GPS refund saved to queue - Returning approved response to the caller.");

                            refundResponse.Result = ApprovalResult.Approved;
                            refundResponse.Errors.Clear();
                            refundResponse.GpsTransactionResponse.Result = GpsTransactionResponse.Types.GpsApprovalResult.Approved;
                            refundResponse.GpsTransactionResponse.ErrorCode = null;
                            refundResponse.GpsTransactionResponse.ErrorMessage = null;
                        }
                        else
                        {
                            _log.Info("GPS refund failed to save to queue - Returning declined response to the caller.");

                            // The GPS result stays Failed and the decline is set explicitly at the
                            // top level.
                            refundResponse.Result = ApprovalResult.Declined;
                            refundResponse.GpsTransactionResponse.Result = GpsTransactionResponse.Types.GpsApprovalResult.Failed;
                            // The old GPS message is read on the right-hand side before the
                            // property is overwritten, so it survives inside the new text: an old
                            // message of "timeout" becomes "Refund through GPS failed with error :
                            // timeout. Failed to save request to OPS queue for future processing."
                            refundResponse.GpsTransactionResponse.ErrorMessage = $"Refund through GPS failed with error "
                                + $": {refundResponse.GpsTransactionResponse.ErrorMessage}. "
                                + $"Failed to save request to OPS queue for future processing.";
                            // Appended to whatever errors the mapped response already held; they
                            // are not cleared on this branch.
                            refundResponse.Errors.Add($"Failed to save request to OPS queue for future processing.");
                        }
                    }

                    #endregion

                    return refundResponse;
                }
            }
            #endregion

            // Reached when GPS was not attempted or fallback was chosen; the provider's
            // RefundResponse goes to the caller as is.
            var providerResponse = await this.paymentProvider.RefundAsync(request, sequenceId);

            return providerResponse;
        }

        /// <summary>
        /// Validates and forwards to the provider only; there is no GPS step for sale reversals.
        /// Reference, Invoice, OriginalReference and OperatorName are all required, with Invoice
        /// allowed up to 200 characters.
        /// </summary>
        public override async Task<ReversalResponse> SaleReversal(SaleReversalRequest request, ServerCallContext context)
        {
            #region Validation

            GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsNotNullOrWhiteSpace(request.Reference, nameof(request.Reference));
            GrpcGuard.HasLengthInRange(request.Reference, 1, 100, nameof(request.Reference));
            GrpcGuard.IsNotNullOrWhiteSpace(request.Invoice, nameof(request.Invoice));
            GrpcGuard.HasLengthInRange(request.Invoice, 1, 200, nameof(request.Invoice));
            GrpcGuard.IsNotNullOrWhiteSpace(request.OriginalReference, nameof(request.OriginalReference));
            GrpcGuard.HasLengthInRange(request.OriginalReference, 1, 100, nameof(request.OriginalReference));
            GrpcGuard.IsNotNullOrWhiteSpace(request.OperatorName, nameof(request.OperatorName));
            GrpcGuard.HasLengthInRange(request.OperatorName, 1, 50, nameof(request.OperatorName));

            #endregion

            string sequenceId = SequenceIdHelper.GenerateOpsSequenceId();

            ReversalResponse providerResponse = await this.paymentProvider.SaleReversalAsync(request, sequenceId);

            return providerResponse;
        }

        /// <summary>
        /// Same required fields and limits as SaleReversal, forwarded to the provider's
        /// refund-reversal call.
        /// </summary>
        public override async Task<ReversalResponse> RefundReversal(RefundReversalRequest request, ServerCallContext context)
        {
            #region Validation

            GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsNotNullOrWhiteSpace(request.Reference, nameof(request.Reference));
            GrpcGuard.HasLengthInRange(request.Reference, 1, 100, nameof(request.Reference));
            GrpcGuard.IsNotNullOrWhiteSpace(request.Invoice, nameof(request.Invoice));
            GrpcGuard.HasLengthInRange(request.Invoice, 1, 200, nameof(request.Invoice));
            GrpcGuard.IsNotNullOrWhiteSpace(request.OriginalReference, nameof(request.OriginalReference));
            GrpcGuard.HasLengthInRange(request.OriginalReference, 1, 100, nameof(request.OriginalReference));
            GrpcGuard.IsNotNullOrWhiteSpace(request.OperatorName, nameof(request.OperatorName));
            GrpcGuard.HasLengthInRange(request.OperatorName, 1, 50, nameof(request.OperatorName));

            #endregion

            string sequenceId = SequenceIdHelper.GenerateOpsSequenceId();

            ReversalResponse providerResponse = await this.paymentProvider.RefundReversalAsync(request, sequenceId);

            return providerResponse;
        }

        /// <summary>
        /// There is no GPS-first attempt here, and store-approval details are required during
        /// validation rather than only on the provider path as in Sale. An approved provider result
        /// may then be stored to GPS.
        /// </summary>
        public override async Task<AuthorizationResponse> Authorization(AuthorizationRequest request, ServerCallContext context)
        {
            #region Validation

            GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsNotNullOrWhiteSpace(request.Reference, nameof(request.Reference));
            GrpcGuard.HasLengthInRange(request.Reference, 1, 100, nameof(request.Reference));
            GrpcGuard.IsNotNullOrWhiteSpace(request.OperatorName, nameof(request.OperatorName));
            GrpcGuard.HasLengthInRange(request.OperatorName, 1, 50, nameof(request.OperatorName));

            GrpcGuard.IsNotNull(request.GpsStoreApprovalDetails, nameof(request.GpsStoreApprovalDetails));
            GpsValidationHelper.ValidateGpsStoreApprovedTransactionDetails(request.GpsStoreApprovalDetails);

            // Billing and basket details are optional, as in Sale, and checked by the same helpers
            // when present.
            if (request.CustomerBillingDetails != null)
            {
                CustomerBillingDetailsValidationHelper.ValidateCustomerBillingDetails(request.CustomerBillingDetails);
            }

            if (request.TransactionBasketDetails != null)
            {
                TransactionBasketDetailsValidationHelper.ValidateTransactionBasketDetails(request.TransactionBasketDetails);
            }

            #endregion

            string sequenceId = SequenceIdHelper.GenerateOpsSequenceId();

            ProviderAuthorizationResponse providerResponse = await this.paymentProvider.AuthorizationAsync(request, sequenceId);

            // The store step is skipped when the provider's response already carries a GPS
            // transaction response; this tests GpsTransactionResponse, whereas Sale tests
            // GpsPaymentTransactionDetails.
            if (providerResponse.AuthorizationResponse.Result.IsApproved() &&
                this.GlobalPaymentsProvider is not null &&
                providerResponse.AuthorizationResponse.GpsTransactionResponse == null)
            {
                try
                {
                    _log.Info("Sending details of approved authorization to GPS");
                    GpsPaymentTransactionDetails gpsPaymentTransactionDetails =
                        await this.GlobalPaymentsProvider.StoreApprovedResultToGpsAsync(request, providerResponse);

                    // The GPS details go to the provider's post-processing instead of being set on
                    // the response here, and there is no offline queueing for authorizations; an
                    // exception is logged and the provider result is still returned.
                    this.paymentProvider.PostAuthorizationGpsProcessing(request, providerResponse, gpsPaymentTransactionDetails);
                }
                catch (Exception ex)
                {
                    _log.Error(ex, "Failed to process approved response details to GPS");
                }
            }

            return providerResponse.AuthorizationResponse;
        }

        /// <summary>
        /// Only amount, reference and operator are required; original reference, bank auth code,
        /// invoice and payment token are optional, each length-checked only when non-empty. The
        /// provider performs the capture with no GPS step.
        /// </summary>
        public override async Task<AuthorizationResponse> AuthorizationCapture(AuthorizationCaptureRequest request, ServerCallContext context)
        {
            #region Validation

            GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsNotNullOrWhiteSpace(request.Reference, nameof(request.Reference));
            GrpcGuard.HasLengthInRange(request.Reference, 1, 100, nameof(request.Reference));
            GrpcGuard.IsNotNullOrWhiteSpace(request.OperatorName, nameof(request.OperatorName));
            GrpcGuard.HasLengthInRange(request.OperatorName, 1, 50, nameof(request.OperatorName));

            // Optional tip; zero is allowed, negatives fail.
            if (request.TipAmount is not null)
            {
                GrpcGuard.IsGreaterThanOrEqualToZero(request.TipAmount, nameof(request.TipAmount));
            }

            if (!string.IsNullOrEmpty(request.OriginalReference))
            {
                GrpcGuard.HasLengthInRange(request.OriginalReference, 1, 100, nameof(request.OriginalReference));
            }

            if (!string.IsNullOrEmpty(request.BankAuthCode))
            {
                // Bank auth code is limited to 50 characters, invoice to 200 and payment token to
                // 100, matching the limits used elsewhere in this service.
                GrpcGuard.HasLengthInRange(request.BankAuthCode, 1, 50, nameof(request.BankAuthCode));
            }

            if (!string.IsNullOrEmpty(request.Invoice))
            {
                GrpcGuard.HasLengthInRange(request.Invoice, 1, 200, nameof(request.Invoice));
            }

            if (!string.IsNullOrEmpty(request.PaymentToken))
            {
                GrpcGuard.HasLengthInRange(request.PaymentToken, 1, 100, nameof(request.PaymentToken));
            }

            if (request.TransactionBasketDetails != null)
            {
                TransactionBasketDetailsValidationHelper.ValidateTransactionBasketDetails(request.TransactionBasketDetails);
            }

            #endregion

            string sequenceId = SequenceIdHelper.GenerateOpsSequenceId();

            AuthorizationResponse providerResponse = await this.paymentProvider.AuthorizationCaptureAsync(request, sequenceId);

            return providerResponse;
        }

        /// <summary>
        /// Applies the same optional-field checks as AuthorizationCapture, minus the tip, and
        /// forwards the request to the provider's re-auth call without a GPS step.
        /// </summary>
        public override async Task<AuthorizationResponse> AuthorizationReAuth(AuthorizationReAuthRequest request, ServerCallContext context)
        {
            #region Validation

            GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsNotNullOrWhiteSpace(request.Reference, nameof(request.Reference));
            GrpcGuard.HasLengthInRange(request.Reference, 1, 100, nameof(request.Reference));
            GrpcGuard.IsNotNullOrWhiteSpace(request.OperatorName, nameof(request.OperatorName));
            GrpcGuard.HasLengthInRange(request.OperatorName, 1, 50, nameof(request.OperatorName));

            if (!string.IsNullOrEmpty(request.OriginalReference))
            {
                GrpcGuard.HasLengthInRange(request.OriginalReference, 1, 100, nameof(request.OriginalReference));
            }

            if (!string.IsNullOrEmpty(request.BankAuthCode))
            {
                GrpcGuard.HasLengthInRange(request.BankAuthCode, 1, 50, nameof(request.BankAuthCode));
            }

            if (!string.IsNullOrEmpty(request.Invoice))
            {
                GrpcGuard.HasLengthInRange(request.Invoice, 1, 200, nameof(request.Invoice));
            }

            if (!string.IsNullOrEmpty(request.PaymentToken))
            {
                GrpcGuard.HasLengthInRange(request.PaymentToken, 1, 100, nameof(request.PaymentToken));
            }

            if (request.TransactionBasketDetails != null)
            {
                TransactionBasketDetailsValidationHelper.ValidateTransactionBasketDetails(request.TransactionBasketDetails);
            }

            #endregion

            string sequenceId = SequenceIdHelper.GenerateOpsSequenceId();

            AuthorizationResponse providerResponse = await this.paymentProvider.AuthorizationReAuthAsync(request, sequenceId);

            return providerResponse;
        }

        /// <summary>
        /// Same four required text fields and limits as the sale and refund reversals, forwarded to
        /// the provider.
        /// </summary>
        public override async Task<ReversalResponse> AuthorizationReversal(AuthorizationReversalRequest request, ServerCallContext context)
        {
            #region Validation

            GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsNotNullOrWhiteSpace(request.Reference, nameof(request.Reference));
            GrpcGuard.HasLengthInRange(request.Reference, 1, 100, nameof(request.Reference));
            GrpcGuard.IsNotNullOrWhiteSpace(request.Invoice, nameof(request.Invoice));
            GrpcGuard.HasLengthInRange(request.Invoice, 1, 200, nameof(request.Invoice));
            GrpcGuard.IsNotNullOrWhiteSpace(request.OriginalReference, nameof(request.OriginalReference));
            GrpcGuard.HasLengthInRange(request.OriginalReference, 1, 100, nameof(request.OriginalReference));
            GrpcGuard.IsNotNullOrWhiteSpace(request.OperatorName, nameof(request.OperatorName));
            GrpcGuard.HasLengthInRange(request.OperatorName, 1, 50, nameof(request.OperatorName));

            #endregion

            string sequenceId = SequenceIdHelper.GenerateOpsSequenceId();

            ReversalResponse providerResponse = await this.paymentProvider.AuthorizationReversalAsync(request, sequenceId);

            return providerResponse;
        }

        /// <summary>
        /// Identical checks to AuthorizationReversal; only the request type and the provider method
        /// differ.
        /// </summary>
        public override async Task<ReversalResponse> AuthorizationCaptureReversal(AuthorizationCaptureReversalRequest request, ServerCallContext context)
        {
            #region Validation

            GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsNotNullOrWhiteSpace(request.Reference, nameof(request.Reference));
            GrpcGuard.HasLengthInRange(request.Reference, 1, 100, nameof(request.Reference));
            GrpcGuard.IsNotNullOrWhiteSpace(request.Invoice, nameof(request.Invoice));
            GrpcGuard.HasLengthInRange(request.Invoice, 1, 200, nameof(request.Invoice));
            GrpcGuard.IsNotNullOrWhiteSpace(request.OriginalReference, nameof(request.OriginalReference));
            GrpcGuard.HasLengthInRange(request.OriginalReference, 1, 100, nameof(request.OriginalReference));
            GrpcGuard.IsNotNullOrWhiteSpace(request.OperatorName, nameof(request.OperatorName));
            GrpcGuard.HasLengthInRange(request.OperatorName, 1, 50, nameof(request.OperatorName));

            #endregion

            string sequenceId = SequenceIdHelper.GenerateOpsSequenceId();

            ReversalResponse providerResponse = await this.paymentProvider.AuthorizationCaptureReversalAsync(request, sequenceId);

            return providerResponse;
        }

        /// <summary>
        /// Takes the same AuthorizationReversalRequest type as AuthorizationReversal and applies
        /// identical checks; only the provider method called differs.
        /// </summary>
        public override async Task<ReversalResponse> AuthorizationReAuthReversal(AuthorizationReversalRequest request, ServerCallContext context)
        {
            #region Validation

            GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsNotNullOrWhiteSpace(request.Reference, nameof(request.Reference));
            GrpcGuard.HasLengthInRange(request.Reference, 1, 100, nameof(request.Reference));
            GrpcGuard.IsNotNullOrWhiteSpace(request.Invoice, nameof(request.Invoice));
            GrpcGuard.HasLengthInRange(request.Invoice, 1, 200, nameof(request.Invoice));
            GrpcGuard.IsNotNullOrWhiteSpace(request.OriginalReference, nameof(request.OriginalReference));
            GrpcGuard.HasLengthInRange(request.OriginalReference, 1, 100, nameof(request.OriginalReference));
            GrpcGuard.IsNotNullOrWhiteSpace(request.OperatorName, nameof(request.OperatorName));
            GrpcGuard.HasLengthInRange(request.OperatorName, 1, 50, nameof(request.OperatorName));

            #endregion

            string sequenceId = SequenceIdHelper.GenerateOpsSequenceId();

            ReversalResponse providerResponse = await this.paymentProvider.AuthorizationReAuthReversalAsync(request, sequenceId);

            return providerResponse;
        }

        /// <summary>
        /// No amount is checked for an inquiry; Reference, OriginalReference and OperatorName are
        /// required, and OriginalSequenceId is optional with a 50-character limit.
        /// </summary>
        public override async Task<TransactionInquiryResponse> TransactionInquiry(TransactionInquiryRequest request, ServerCallContext context)
        {
            #region Validation

            GrpcGuard.IsNotNullOrWhiteSpace(request.Reference, nameof(request.Reference));
            GrpcGuard.HasLengthInRange(request.Reference, 1, 100, nameof(request.Reference));
            GrpcGuard.IsNotNullOrWhiteSpace(request.OriginalReference, nameof(request.OriginalReference));
            GrpcGuard.HasLengthInRange(request.OriginalReference, 1, 100, nameof(request.OriginalReference));
            GrpcGuard.IsNotNullOrWhiteSpace(request.OperatorName, nameof(request.OperatorName));
            GrpcGuard.HasLengthInRange(request.OperatorName, 1, 50, nameof(request.OperatorName));

            if (!string.IsNullOrEmpty(request.OriginalSequenceId))
            {
                GrpcGuard.HasLengthInRange(request.OriginalSequenceId, 1, 50, nameof(request.OriginalSequenceId));
            }

            // Store-approval details are optional for inquiries; when absent, the store-to-GPS
            // step below is skipped.
            if (request.GpsStoreApprovalDetails != null)
            {
                GpsValidationHelper.ValidateGpsStoreApprovedTransactionDetails(request.GpsStoreApprovalDetails);
            }

            #endregion

            string sequenceId = SequenceIdHelper.GenerateOpsSequenceId();

            ProviderTransactionInquiryResponse providerResponse = await this.paymentProvider.TransactionInquiryAsync(request, sequenceId);

            // Storing to GPS needs an approved inquiry, store-approval details with a non-blank
            // CustomerId, and a registered GPS provider; unlike Sale, this does not test for GPS
            // details already on the response.
            if (providerResponse.TransactionInquiryResponse.Result.IsApproved() &&
                request.GpsStoreApprovalDetails is not null &&
                !string.IsNullOrWhiteSpace(request.GpsStoreApprovalDetails.CustomerId) &&
                this.GlobalPaymentsProvider is not null)
            {
                try
                {
                    _log.Info("Sending details of approved transaction inquiry to GPS");
                    GpsPaymentTransactionDetails gpsPaymentTransactionDetails =
                        await this.GlobalPaymentsProvider.StoreApprovedResultToGpsAsync(request, providerResponse);

                    // Attached before post-processing so the provider sees them; any exception is
                    // logged and the provider's inquiry response is returned regardless.
                    providerResponse.TransactionInquiryResponse.GpsPaymentTransactionDetails = gpsPaymentTransactionDetails;

                    this.paymentProvider.PostTransactionInquiryGpsProcessing(request, providerResponse);
                }
                catch (Exception ex)
                {
                    _log.Error(ex, "Failed to process approved transaction inquiry details to GPS");
                }
            }

            return providerResponse.TransactionInquiryResponse;
        }

        /// <summary>
        /// Passes the request straight to the provider with no field checks and no sequence id.
        /// </summary>
        public override async Task<CancelInProgressResponse> CancelInProgress(CancelInProgressRequest request, ServerCallContext context)
        {
            CancelInProgressResponse providerResponse = await this.paymentProvider.CancelInProgressAsync(request);

            return providerResponse;
        }

        /// <summary>
        /// Streams status events to one client until the call is cancelled or its channel is
        /// completed; each call gets its own channel registered with the shared broadcaster.
        /// </summary>
        public override async Task MonitorPaymentStatus(
            MonitorPaymentStatusRequest request,
            IServerStreamWriter<StatusUpdateEvent> responseStream,
            ServerCallContext context)
        {
            // An unbounded channel means the broadcaster doesn't have to wait for this client when
            // writing, while undelivered events accumulate in memory if the stream falls behind.
            var statusEventChannel = Channel.CreateUnbounded<StatusUpdateEvent>();
            try
            {
                _log.Info("Adding status update event client.");
                // The call's cancellation token is handed to the broadcaster as well, and
                // registration happens inside the try so the finally block unregisters the writer
                // on every exit.
                this.statusEventBroadcaster.AddStatusUpdateClient(statusEventChannel.Writer, context.CancellationToken);

                // ReadAllAsync ends normally when the channel is completed and throws
                // OperationCanceledException when the call's token is cancelled, as on client
                // disconnect or deadline; both end the method without an error.
                await foreach (var nextEvent in statusEventChannel.Reader.ReadAllAsync(context.CancellationToken))
                {
                    // Null events are skipped and the loop moves on to the next read.
                    if (nextEvent is not null)
                    {
                        // Each write is awaited before the next read, so events go out one at a
                        // time in the order the channel received them.
                        await responseStream.WriteAsync(nextEvent);
                    }
                }
                return;
            }
            catch (OperationCanceledException)
            {
                return;
            }
            catch (Exception ex)
            {
                // Any other failure is logged and swallowed, and the method returns normally.
                _log.Error(ex, "MonitorPaymentStatus failed");
                return;
            }
            finally
            {
                // Runs on every exit so the broadcaster stops writing to a channel that nobody
                // reads any more.
                this.statusEventBroadcaster.RemoveClient(statusEventChannel.Writer);
            }
        }
        #endregion
    }
}
