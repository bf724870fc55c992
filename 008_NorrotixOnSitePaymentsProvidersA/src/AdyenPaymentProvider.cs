using Norrotix.OnSitePayments.Common.Extensions;
using Norrotix.OnSitePayments.Common.Grpc;
using Norrotix.OnSitePayments.Common.Helpers;
using Norrotix.OnSitePayments.Common.Interfaces;
using Norrotix.OnSitePayments.Common.Models;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Contracts.Payment;
using Norrotix.OnSitePayments.Providers.Adyen.Communications;
using Norrotix.OnSitePayments.Providers.Adyen.Extensions;
using Norrotix.OnSitePayments.Providers.Adyen.Helpers;
using Norrotix.OnSitePayments.Providers.Adyen.Models;
using Norrotix.OnSitePayments.Providers.Gps.Extensions;
using Grpc.Core;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using NLog;
using System.Collections.Concurrent;

namespace Norrotix.OnSitePayments.Providers.Adyen
{
    /// <summary>
    /// This is an IPaymentProvider implementation that processes payments with Adyen.
    /// </summary>
    public class AdyenPaymentProvider : IPaymentProvider
    {
        #region Internal

        private readonly IServiceProvider _serviceProvider;
        private readonly LanguageResourceContainer _lrc;
        private readonly AdyenClient _adyenClient;
        private readonly AdyenConfiguration _providerConfig;
        private readonly CommonConfiguration _commonConfig;
        private readonly PaymentConfiguration _paymentConfig;
        private readonly GpsConfiguration _gpsConfig;
        private const string DefaultInvoice = "____";

        #endregion

        /// <summary>
        /// the logger
        /// </summary>
        private static readonly Logger _log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Initializes a new instance of the <see cref="AdyenPaymentProvider"/> class.
        /// </summary>
        /// <param name="serviceProvider">The service provider.</param>
        /// <param name="configOptions">The provider configuration options.</param>
        /// <param name="commonConfigOptions">The common configuration options.</param>
        /// <param name="paymentConfigOptions">The payment configuration options.</param>
        /// <param name="gpsConfigOptions">The gps configuration options.</param>
        public AdyenPaymentProvider(
            IServiceProvider serviceProvider,
            IOptions<AdyenConfiguration> configOptions,
            IOptions<CommonConfiguration> commonConfigOptions,
            IOptions<PaymentConfiguration> paymentConfigOptions,
            IOptions<GpsConfiguration> gpsConfigOptions,
            LanguageResourceContainer languageResourceContainer,
            AdyenClient adyenClient)
        {
            _serviceProvider = serviceProvider;
            _lrc = languageResourceContainer;
            _adyenClient = adyenClient;
            _providerConfig = configOptions.Value;
            _commonConfig = commonConfigOptions.Value;
            _paymentConfig = paymentConfigOptions.Value;
            _gpsConfig = gpsConfigOptions.Value;
        }

        /// <inheritdoc />
        public bool SupportsProvisionalApprovalFlow => false;

        /// <summary>
        /// Gets the global payments provider.
        /// </summary>
        /// <value>
        /// The global payments provider (may be null if not registered).
        /// </value>
        private Gps.GpsPaymentProvider? GlobalPaymentsProvider => _serviceProvider.GetService<Gps.GpsPaymentProvider>();

        /// <summary>
        /// Gets the offline gps queue helper.
        /// </summary>
        /// <value>
        /// the offline queue helper (may be null if not registered).
        /// </value>
        private IOfflineGpsQueueHelper? OfflineGpsQueueHelper => _serviceProvider.GetService<IOfflineGpsQueueHelper>();

        /// <summary>
        /// Processes a sale request asynchronous.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="sequenceId">The sequence identifier.</param>
        /// <returns>
        /// a <see cref="Task" /> representing the asynchronous operation.
        /// </returns>
        /// <exception cref="ArgumentNullException"></exception>
        public async Task<ProviderSaleResponse> SaleAsync(SaleRequest request, string sequenceId)
        {
            // A token means the card was saved earlier through GPS and cannot be charged at the
            // terminal, so this branch goes to GPS and never reaches the amount and reference
            // guards below.
            if (!string.IsNullOrWhiteSpace(request.PaymentToken))
            {
                if (GlobalPaymentsProvider is null)
                {
                    _log.Error("Sale with token received from client, but Adyen do not support this via terminal. GPS details were not found, please ensure GPS is configured to process Sale with token. Rejecting request as FailedPrecondition.");
                    throw new RpcException(new Status(StatusCode.FailedPrecondition, "Adyen does not support sale with token via terminal. Sale with token must be processed through GPS. Please ensure GPS is properly configured for this operation."));
                }
                // Copies the details GPS needs for a follow-up payment onto the request before it
                // is sent, so this has to run before the GPS sale call.
                RequestHelper.PopulateGpsSubsequentPaymentRequestDetails(request);
                _log.Info("Attempting Sale Request with token via GPS");
                var gpsSubsequentPaymentResponse = await GlobalPaymentsProvider.SaleAsync(request).ConfigureAwait(false);
                var gpsResponseData = gpsSubsequentPaymentResponse.ToSaleResponse(request, sequenceId);
                _log.Info(gpsResponseData.Result.IsApproved() ? "GPS Sale approved" : "GPS Sale declined");
                gpsResponseData.PaymentToken = request.PaymentToken;
                // The invoice starts from DefaultInvoice and gets only the GPS payment reference,
                // with empty offline auth id and customer id, so it contains no terminal
                // transaction id. A later reversal of this sale therefore takes the GPS path.
                gpsResponseData.Invoice = ResponseHelper.UpdateInvoice(DefaultInvoice, gpsSubsequentPaymentResponse.PaymentReference, string.Empty, string.Empty);
                return new ProviderSaleResponse
                {
                    SaleResponse = gpsResponseData
                };
            }
            GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsNotNullOrWhiteSpace(request.Reference, nameof(request.Reference));

            // Everything that is not a token sale goes to the terminal. The GPS details, token and
            // invoice for terminal sales are added afterwards in PostSaleGpsProcessing.
            var adyenRequest = RequestHelper.BuildSaleRequest(request, sequenceId, _commonConfig, _paymentConfig, _providerConfig);
            return ResponseHelper.MapAdyenResponseToProviderSaleResponse(await _adyenClient.SendAndReceiveAsync(adyenRequest).ConfigureAwait(false), request, _lrc, sequenceId);
        }

        /// <summary>
        /// Processes a sale reversal request asynchronously.
        /// </summary>
        /// <param name="request">The sale reversal request.</param>
        /// <param name="sequenceId">The sequence identifier.</param>
        /// <returns>a <see cref="Task" /> representing the asynchronous operation.</returns>
        public async Task<ReversalResponse> SaleReversalAsync(SaleReversalRequest request, string sequenceId)
        {
            GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsNotNullOrWhiteSpace(request.Reference, nameof(request.Reference));
            GrpcGuard.IsNotNullOrWhiteSpace(request.Invoice, nameof(request.Invoice));

            // The invoice decides where the reversal goes. A terminal transaction id is checked
            // first, so an invoice that also carries GPS details is still reversed at the
            // terminal.
            var invoiceDetails = RequestHelper.ExtractInvoiceDetails(request.Invoice);

            if (!string.IsNullOrWhiteSpace(invoiceDetails.TransactionId))
            {
                return await ProcessSaleReversalThroughAdyenTerminalAsync(request, sequenceId).ConfigureAwait(false);
            }

            // An invoice that has only an offline auth id and no payment reference is still sent
            // to GPS, with the payment reference passed as it is.
            if (!string.IsNullOrWhiteSpace(invoiceDetails.PaymentReference) || !string.IsNullOrWhiteSpace(invoiceDetails.OfflineAuthId))
            {
                return await ProcessSaleReversalThroughGpsAsync(request, sequenceId, invoiceDetails.PaymentReference, invoiceDetails.OfflineAuthId).ConfigureAwait(false);
            }

            // Reached when the invoice has none of transaction id, payment reference or offline
            // auth id, which includes a format the helper could not parse.
            _log.Error("SaleReversal Request received with invalid invoice format. Rejecting request as FailedPrecondition.");
            throw new RpcException(new Status(StatusCode.FailedPrecondition, "Invalid invoice format. Cannot extract required transaction details for processing SaleReversal."));
        }

        /// <summary>
        /// Processes a refund request asynchronous.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="sequenceId">The sequence identifier.</param>
        /// <returns>
        /// a <see cref="Task" /> representing the asynchronous operation.
        /// </returns>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="Grpc.Core.RpcException"></exception>
        public async Task<RefundResponse> RefundAsync(RefundRequest request, string sequenceId)
        {
            // When a payment token is present, the amount and reference guards below are skipped
            // here, so any checks on them happen in the GPS call or its helpers.
            if (!string.IsNullOrWhiteSpace(request.PaymentToken))
            {
                if (GlobalPaymentsProvider is null)
                {
                    _log.Error("Refund with token received from client, but Adyen do not support this via terminal. GPS details were not found, please ensure GPS is configured to process refund with token. Rejecting request as FailedPrecondition.");
                    throw new RpcException(new Status(StatusCode.FailedPrecondition, "Adyen does not support refund with token via terminal. Refund with token must be processed through GPS. Please ensure GPS is properly configured for this operation."));
                }

                RequestHelper.PopulateGpsOriginalTransactionDetails(request);
                _log.Info("Attempting Refund Request with token via GPS");
                // Refund with a stored token goes to GPS; a refund without one falls through to
                // the terminal path after the guards below.
                var gpsResponse = await GlobalPaymentsProvider.RefundAsync(request).ConfigureAwait(false);
                var refundResponse = gpsResponse.ToRefundResponse(request, sequenceId);
                var tokenDetails = RequestHelper.ExtractPaymentTokenDetails(request.PaymentToken);
                // The refund invoice is built from the token's parts rather than from the GPS
                // response, so it carries the original payment reference, offline auth id and
                // customer id.
                refundResponse.Invoice = ResponseHelper.UpdateInvoice(DefaultInvoice, tokenDetails.PaymentReference, tokenDetails.OfflineAuthId, tokenDetails.CustomerId);
                _log.Info(refundResponse.Result.IsApproved() ? "GPS Refund approved" : "GPS Refund declined");

                return refundResponse;
            }
            GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsNotNullOrWhiteSpace(request.Reference, nameof(request.Reference));

            var adyenRequest = RequestHelper.BuildRefundRequest(request, sequenceId, _commonConfig, _paymentConfig, _providerConfig);
            return ResponseHelper.MapAdyenResponseToRefundResponse(await _adyenClient.SendAndReceiveAsync(adyenRequest).ConfigureAwait(false), request, _lrc, sequenceId);
        }

        /// <summary>
        /// Processes a refund reversal request asynchronous.
        /// </summary>
        /// <param name="request">The refund reversal request.</param>
        /// <param name="sequenceId">The sequence identifier.</param>
        /// <returns>a <see cref="Task" /> representing the asynchronous operation.</returns>
        public async Task<ReversalResponse> RefundReversalAsync(RefundReversalRequest request, string sequenceId)
        {
            GrpcGuard.IsNotNullOrWhiteSpace(request.Invoice, nameof(request.Invoice));
            // These configuration guards run before the GPS registration check, so missing
            // merchant or terminal ids are reported first even when GPS is not registered.
            GrpcGuard.IsNotNullOrWhiteSpace(_gpsConfig.GpsPaymentMerchantId, nameof(_gpsConfig.GpsPaymentMerchantId));
            GrpcGuard.IsNotNullOrWhiteSpace(_paymentConfig.TerminalId, nameof(_paymentConfig.TerminalId));

            var invoiceDetails = RequestHelper.ExtractInvoiceDetails(request.Invoice);

            if (GlobalPaymentsProvider is null)
            {
                _log.Error("RefundReversal Request received from client, but Adyen do not support this via terminal. GPS details were not found, please ensure GPS is configured to process RefundReversals. Rejecting request as FailedPrecondition.");
                throw new RpcException(new Status(StatusCode.FailedPrecondition, "Adyen does not support RefundReversal via terminal. RefundReversals must be processed through GPS. Please ensure GPS is properly configured for this operation."));
            }

            // A transaction id means the refund went through the terminal, and it is reversed with
            // a GPS refund reversal. The two private helpers called below use the null-forgiving
            // operator because of the null check above.
            if (!string.IsNullOrWhiteSpace(invoiceDetails.TransactionId))
            {
                return await ProcessRefundReversalThroughGpsAsync(request, sequenceId).ConfigureAwait(false);
            }

            // A payment reference with no transaction id means the refund was a token refund done
            // through GPS. It is undone by charging the amount again as a GPS sale, so the amount
            // and reference are checked only on this path.
            if (!string.IsNullOrWhiteSpace(invoiceDetails.PaymentReference))
            {
                return await ProcessSaleThroughGpsAsync(request, sequenceId).ConfigureAwait(false);
            }

            _log.Error("RefundReversal Request received from client, but request is missing required invoice details to determine processing path. Rejecting request as FailedPrecondition.");
            throw new RpcException(new Status(StatusCode.FailedPrecondition, "Invalid invoice format. Cannot extract required transaction details for processing RefundReversal."));
        }

        /// <summary>
        /// Processes an authorization request asynchronous.<br />
        /// Some providers (GPS) only support authorization and a subsequent capture. These providers will need to
        /// do bookkeeping for the sequence id and reference in order to keep track of what is being authorized and captured, and
        /// be able to match them with the equivalent authorization capture and authorization use cases..
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="sequenceId">The sequence identifier.</param>
        /// <returns>
        /// a <see cref="Task" /> representing the asynchronous operation.
        /// </returns>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="Grpc.Core.RpcException"></exception>
        public async Task<ProviderAuthorizationResponse> AuthorizationAsync(AuthorizationRequest request, string sequenceId)
        {
            GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsNotNullOrWhiteSpace(request.Reference, nameof(request.Reference));

            // A GPS registration is needed even for a terminal authorization, because the later
            // capture, re-authorization and reversals can only go through GPS.
            if (GlobalPaymentsProvider is null)
            {
                _log.Error("Authorization request received from the client, but GPS details are missing. Future operations (ReAuth, Capture, Reversals) require GPS configuration. Rejecting request due to FailedPrecondition.");
                throw new RpcException(new Status(StatusCode.FailedPrecondition, "GPS details are required to process future transactions. Please ensure GPS is properly configured before proceeding with authorization."));
            }

            if (!string.IsNullOrWhiteSpace(request.PaymentToken))
            {
                var tokenDetails = RequestHelper.ExtractPaymentTokenDetails(request.PaymentToken);
                _log.Info("Attempting Authorization Request with token via GPS");
                // The customer id, payment reference and offline auth id come from the token and
                // are passed to GPS on their own, instead of using the store approval details.
                var gpsResponseData = (await GlobalPaymentsProvider.AuthorizationAsync(request, tokenDetails.CustomerId, tokenDetails.PaymentReference, tokenDetails.OfflineAuthId).ConfigureAwait(false)).ToAuthorizationResponse(request, sequenceId);
                _log.Info(gpsResponseData.Result.IsApproved() ? "GPS Authorization approved" : "GPS Authorization declined");
                gpsResponseData.PaymentToken = request.PaymentToken;
                return new ProviderAuthorizationResponse
                {
                    AuthorizationResponse = gpsResponseData
                };
            }
            // A terminal authorization needs a customer id in the store approval details so that
            // GPS can store the approval; a token authorization never reaches this check.
            GrpcGuard.IsNotNull(request.GpsStoreApprovalDetails, nameof(request.GpsStoreApprovalDetails));
            GrpcGuard.IsNotNullOrWhiteSpace(request.GpsStoreApprovalDetails.CustomerId, nameof(request.GpsStoreApprovalDetails.CustomerId));

            var adyenRequest = RequestHelper.BuildAuthorizationRequest(request, sequenceId, _commonConfig, _paymentConfig, _providerConfig);
            return ResponseHelper.MapAdyenResponseToProviderAuthorizationResponse(await _adyenClient.SendAndReceiveAsync(adyenRequest).ConfigureAwait(false), request, _lrc, sequenceId);
        }

        /// <summary>
        /// Authorization capture.<br />
        /// Some providers (GPS) only support authorization and a subsequent capture. These providers will need to
        /// do bookkeeping for the sequence id and reference in order to keep track of what is being authorized and captured, and
        /// be able to match them with the equivalent authorization capture and authorization use cases.
        /// </summary>
        /// <param name="request">The capture request.</param>
        /// <param name="sequenceId">The sequence identifier.</param>
        /// <returns>
        /// a <see cref="Task" /> representing the asynchronous operation.
        /// </returns>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="Grpc.Core.RpcException"></exception>
        public async Task<AuthorizationResponse> AuthorizationCaptureAsync(AuthorizationCaptureRequest request, string sequenceId)
        {
            GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsNotNullOrWhiteSpace(request.Invoice, nameof(request.Invoice));

            if (GlobalPaymentsProvider is null)
            {
                _log.Error("AuthorizationCapture Request received from client, but Adyen do not support this via terminal. GPS details were not found, please ensure GPS is configured to process AuthorizationCapture. Rejecting request as FailedPrecondition.");
                throw new RpcException(new Status(StatusCode.FailedPrecondition, "Adyen does not support AuthorizationCapture via terminal. AuthorizationCapture must be processed through GPS. Please ensure GPS is properly configured for this operation."));
            }

            // When a re-authorization is needed it must succeed before the capture. A declined
            // re-authorization is returned as it is and GPS capture is never tried. The
            // re-authorization gets the unchanged invoice, because it parses that invoice itself.
            if (request.CaptureRequestRequiresReAuth())
            {
                _log.Info("Capture request requires ReAuth before Capture");
                var reAuthRequest = request.GenerateAuthorizationReAuthRequest();
                var reAuthResponse = await AuthorizationReAuthAsync(reAuthRequest, sequenceId).ConfigureAwait(false);
                if (!reAuthResponse.Result.IsApproved())
                {
                    _log.Info("Authorization reAuth failed - cannot proceed with GPS authorization capture");
                    return reAuthResponse;
                }
            }
            // The composite invoice is replaced on the request by the payment reference alone,
            // because that is the only part GPS needs. The caller's request object is changed by
            // this.
            var invoiceDetails = RequestHelper.ExtractInvoiceDetails(request.Invoice);
            // If the invoice has no payment reference, this sets the invoice to that empty value
            // and GPS receives it as it is.
            request.Invoice = invoiceDetails.PaymentReference;
            var gpsResponseData = (await GlobalPaymentsProvider.AuthorizationCaptureAsync(request).ConfigureAwait(false)).ToAuthorizationResponse(request, sequenceId);
            _log.Info(gpsResponseData.Result.IsApproved() ? "GPS Authorization capture approved" : "GPS Authorization capture declined");
            return gpsResponseData;
        }

        /// <summary>
        /// Authorization reauth.<br />
        /// Some providers (GPS) only support authorization and a subsequent capture. These providers will need to
        /// do bookkeeping for the sequence id and reference in order to keep track of what is being authorized and captured, and
        /// be able to match them with the equivalent authorization capture and authorization use cases.
        /// </summary>
        /// <param name="request">The reauth request.</param>
        /// <param name="sequenceId">The sequence identifier.</param>
        /// <returns>
        /// a <see cref="Task" /> representing the asynchronous operation.
        /// </returns>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="Grpc.Core.RpcException"></exception>
        public async Task<AuthorizationResponse> AuthorizationReAuthAsync(AuthorizationReAuthRequest request, string sequenceId)
        {
            GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsNotNullOrWhiteSpace(request.Invoice, nameof(request.Invoice));

            // The invoice is overwritten before the GPS check, so the request is changed even when
            // it is then rejected.
            var invoiceDetails = RequestHelper.ExtractInvoiceDetails(request.Invoice);
            request.Invoice = invoiceDetails.PaymentReference;

            if (GlobalPaymentsProvider is null)
            {
                _log.Error("AuthorizationReAuth Request received from client, but Adyen do not support this via terminal. GPS details were not found, please ensure GPS is configured to process AuthorizationReAuth. Rejecting request as FailedPrecondition.");
                throw new RpcException(new Status(StatusCode.FailedPrecondition, "Adyen does not support AuthorizationReAuth via terminal. AuthorizationReAuth must be processed through GPS. Please ensure GPS is properly configured for this operation."));
            }

            _log.Info("Attempting authorization reauth via GPS");
            // GPS does a re-authorization as an authorization adjustment.
            var gpsResponseData = (await GlobalPaymentsProvider.AuthorizationAdjustmentAsync(request).ConfigureAwait(false)).ToAuthorizationResponse(request, sequenceId);
            _log.Info(gpsResponseData.Result.IsApproved() ? "GPS Authorization ReAuth approved" : "GPS Authorization ReAuth declined");
            return gpsResponseData;
        }

        /// <summary>
        /// Processes an authorization reversal request asynchronous.
        /// </summary>
        /// <param name="request">The reversal request.</param>
        /// <param name="sequenceId">The sequence identifier.</param>
        /// <returns>
        /// a <see cref="Task" /> representing the asynchronous operation.
        /// </returns>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="Grpc.Core.RpcException"></exception>
        public async Task<ReversalResponse> AuthorizationReversalAsync(AuthorizationReversalRequest request, string sequenceId)
        {
            GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsNotNullOrWhiteSpace(request.Invoice, nameof(request.Invoice));

            // The payment reference alone is what GPS needs to find the authorization. The invoice
            // is replaced before the GPS check, so the request is changed even when rejected.
            var invoiceDetails = RequestHelper.ExtractInvoiceDetails(request.Invoice);
            request.Invoice = invoiceDetails.PaymentReference;

            if (GlobalPaymentsProvider is null)
            {
                _log.Error("AuthorizationReversal Request received from client, but Adyen do not support this via terminal. GPS details were not found, please ensure GPS is configured to process AuthorizationReversals. Rejecting request as FailedPrecondition.");
                throw new RpcException(new Status(StatusCode.FailedPrecondition, "Adyen does not support AuthorizationReversal via terminal. AuthorizationReversals must be processed through GPS. Please ensure GPS is properly configured for this operation."));
            }

            _log.Info("Attempting authorization reversal via GPS");
            var gpsResponseData = (await GlobalPaymentsProvider.AuthorizationReversalAsync(request).ConfigureAwait(false)).ToReversalResponse(request, sequenceId);
            _log.Info(gpsResponseData.Result.IsApproved() ? "GPS authorization Reversal approved" : "GPS authorization Reversal declined");
            return gpsResponseData;
        }

        /// <summary>
        /// Processes an authorization capture reversal request asynchronous.
        /// </summary>
        /// <param name="request">The reversal request.</param>
        /// <param name="sequenceId">The sequence identifier.</param>
        /// <returns>
        /// a <see cref="Task" /> representing the asynchronous operation.
        /// </returns>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="Grpc.Core.RpcException"></exception>
        public async Task<ReversalResponse> AuthorizationCaptureReversalAsync(AuthorizationCaptureReversalRequest request, string sequenceId)
        {
            GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsNotNullOrWhiteSpace(request.Invoice, nameof(request.Invoice));

            // Same invoice reduction as the authorization reversal: GPS receives only the payment
            // reference.
            var invoiceDetails = RequestHelper.ExtractInvoiceDetails(request.Invoice);
            request.Invoice = invoiceDetails.PaymentReference;

            if (GlobalPaymentsProvider is null)
            {
                _log.Error("AuthorizationCaptureReversal Request received from client, but Adyen do not support this via terminal. GPS details were not found, please ensure GPS is configured to process AuthorizationCaptureReversal. Rejecting request as FailedPrecondition.");
                throw new RpcException(new Status(StatusCode.FailedPrecondition, "Adyen does not support AuthorizationCaptureReversal via terminal. AuthorizationCaptureReversal must be processed through GPS. Please ensure GPS is properly configured for this operation."));
            }

            _log.Info("Attempting authorization capture reversal via GPS");
            var gpsResponseData = (await GlobalPaymentsProvider.AuthorizationCaptureReversalAsync(request).ConfigureAwait(false)).ToReversalResponse(request, sequenceId);
            _log.Info(gpsResponseData.Result.IsApproved() ? "GPS Authorization capture reversal approved" : "GPS Authorization capture reversal declined");
            return gpsResponseData;
        }

        /// <summary>
        /// Processes an authorization reauth reversal request asynchronous.
        /// </summary>
        /// <param name="request">The reversal request.</param>
        /// <param name="sequenceId">The sequence identifier.</param>
        /// <returns>
        /// a <see cref="Task" /> representing the asynchronous operation.
        /// </returns>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="Grpc.Core.RpcException"></exception>

        public async Task<ReversalResponse> AuthorizationReAuthReversalAsync(AuthorizationReversalRequest request, string sequenceId)
        {
            // A re-authorization is only an adjustment of the same GPS authorization, so reversing
            // it is the same as reversing the authorization.
            return await AuthorizationReversalAsync(request, sequenceId).ConfigureAwait(false);
        }

        /// <summary>
        /// Performs the Transaction inquiry asynchronous.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="sequenceId">The sequence identifier.</param>
        /// <returns>
        /// a <see cref="Task" /> representing the asynchronous operation.
        /// </returns>
        public async Task<ProviderTransactionInquiryResponse> TransactionInquiryAsync(TransactionInquiryRequest request, string sequenceId)
        {
            GrpcGuard.IsNotNullOrWhiteSpace(request.Reference, nameof(request.Reference));
            GrpcGuard.IsNotNullOrWhiteSpace(request.OriginalSequenceId, nameof(request.OriginalSequenceId));

            var adyenRequest = RequestHelper.BuildTransactionInquiryRequest(request, sequenceId, _paymentConfig);
            return ResponseHelper.MapAdyenResponseToProviderTransactionInquiryResponse(await _adyenClient.SendAndReceiveAsync(adyenRequest).ConfigureAwait(false), _lrc, sequenceId);
        }

        /// <summary>
        /// This method triggers a cancel available on the ApplicationLink at the time of request.
        /// It is lik an emergency stop on the current action being processed.
        /// </summary>
        /// <param name="request">The request.</param>
        public async Task<CancelInProgressResponse> CancelInProgressAsync(CancelInProgressRequest request)
        {
            // Stops the terminal action that is running now. The response is always empty, with
            // nothing saying whether there was anything to cancel.
            await _adyenClient.CancelInProgressAsync().ConfigureAwait(false);
            return new CancelInProgressResponse();
        }

        /// <summary>
        /// Posts the sale GPS processing.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="response">The response.</param>
        public void PostSaleGpsProcessing(SaleRequest request, ProviderSaleResponse response)
        {
            // A token is made only for an online sale that has GPS details and only when
            // tokenization is on. An offline sale or one without GPS details gets no token.
            if (_providerConfig.IsTokenizationEnabled && response.SaleResponse is not null && response.SaleResponse.GpsPaymentTransactionDetails is not null && !response.SaleResponse.IsOffline)
            {
                response.SaleResponse.PaymentToken = ResponseHelper.CreatePaymentToken(request.GpsStoreApprovalDetails?.CustomerId, response.SaleResponse.GpsPaymentTransactionDetails.PaymentReference, response.SaleResponse.GpsPaymentTransactionDetails.OfflineAuthId);
            }
            // The invoice is enriched whether tokenization is on or off, so a later reversal can
            // find the GPS payment reference or offline auth id.
            if (response.SaleResponse.GpsPaymentTransactionDetails is not null)
            {
                response.SaleResponse.Invoice = ResponseHelper.UpdateInvoice(response.SaleResponse.Invoice, response.SaleResponse.GpsPaymentTransactionDetails.PaymentReference, response.SaleResponse.GpsPaymentTransactionDetails.OfflineAuthId, request.GpsStoreApprovalDetails?.CustomerId);
            }
        }

        /// <summary>
        /// Posts the authorization GPS processing.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="response">The response.</param>
        /// <param name="gpsTransactionDetails">The GPS transaction details (will be null if gps is not configured or transaction failed).</param>
        public void PostAuthorizationGpsProcessing(AuthorizationRequest request, ProviderAuthorizationResponse response, GpsPaymentTransactionDetails? gpsTransactionDetails)
        {
            // Like the sale, but the GPS details are passed in as an argument; they are null when
            // GPS is not configured or its call failed.
            if (_providerConfig.IsTokenizationEnabled && gpsTransactionDetails is not null && !response.AuthorizationResponse.IsOffline)
            {
                response.AuthorizationResponse.PaymentToken = ResponseHelper.CreatePaymentToken(request.GpsStoreApprovalDetails?.CustomerId, gpsTransactionDetails.PaymentReference, gpsTransactionDetails.OfflineAuthId);
            }
            if (gpsTransactionDetails is not null)
            {
                // The offline auth id is left out of the authorization invoice on purpose, even
                // though the token includes it.
                response.AuthorizationResponse.Invoice = ResponseHelper.UpdateInvoice(response.AuthorizationResponse.Invoice, gpsTransactionDetails.PaymentReference, string.Empty, request.GpsStoreApprovalDetails?.CustomerId);
            }
        }

        /// <summary>
        /// After transaction inquiry gets the response from Adyen, process the GPS transaction details (if configured) and enrich the response.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="response">The response.</param>
        public void PostTransactionInquiryGpsProcessing(TransactionInquiryRequest request, ProviderTransactionInquiryResponse response)
        {
            // Follows the same token and invoice rules as PostSaleGpsProcessing, using the found
            // transaction.
            if (_providerConfig.IsTokenizationEnabled && response.TransactionInquiryResponse is not null && response.TransactionInquiryResponse.GpsPaymentTransactionDetails is not null && !response.TransactionInquiryResponse.IsOffline)
            {
                response.TransactionInquiryResponse.PaymentToken = ResponseHelper.CreatePaymentToken(request.GpsStoreApprovalDetails?.CustomerId, response.TransactionInquiryResponse.GpsPaymentTransactionDetails.PaymentReference, response.TransactionInquiryResponse.GpsPaymentTransactionDetails.OfflineAuthId);
            }
            if (response.TransactionInquiryResponse.GpsPaymentTransactionDetails is not null)
            {
                response.TransactionInquiryResponse.Invoice = ResponseHelper.UpdateInvoice(response.TransactionInquiryResponse.Invoice, response.TransactionInquiryResponse.GpsPaymentTransactionDetails.PaymentReference, response.TransactionInquiryResponse.GpsPaymentTransactionDetails.OfflineAuthId, request.GpsStoreApprovalDetails?.CustomerId);
            }
        }

        /// <summary>
        /// This would update any external provider configurations with values sent in via OPS request.
        /// </summary>
        public static void UpdateExternalProviderConfigurationIfRequired()
        {
        }

        /// <summary>
        /// Processes the sale reversal through GPS.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="sequenceId">The sequence identifier.</param>
        /// <param name="paymentReference">The payment reference.</param>
        /// <param name="offlineAuthId">the offline auth id.</param>
        /// <returns>a <see cref="Task" /> representing the asynchronous operation.</returns>
        /// <exception cref="Grpc.Core.RpcException"></exception>
        private async Task<ReversalResponse> ProcessSaleReversalThroughGpsAsync(SaleReversalRequest request, string sequenceId, string? paymentReference, string? offlineAuthId)
        {
            if (GlobalPaymentsProvider is null)
            {
                _log.Error("SaleReversal Request received from client, but the original sale was processed through GPS. SaleReversal should be processed through GPS. GPS details were not found, please ensure GPS is configured to process SaleReversal. Rejecting request as FailedPrecondition.");
                throw new RpcException(new Status(StatusCode.FailedPrecondition, "Sale reversals must be processed through GPS if the original sale was completed in GPS. Please ensure that GPS is properly configured to support this operation."));
            }
            _log.Info("Attempting sale reversal via GPS");
            // A sale done through GPS is reversed as a GPS refund of the same payment reference or
            // offline auth id.
            var refundRequest = RequestHelper.CreateRefundRequestFromSaleReversalRequest(request, paymentReference, offlineAuthId);
            var gpsResponse = await GlobalPaymentsProvider.RefundAsync(refundRequest).ConfigureAwait(false);
            var gpsResponseData = gpsResponse.ToReversalResponse(request, sequenceId);

            _log.Info(gpsResponseData.Result.IsApproved() ? "GPS Sale Reversal approved" : "GPS Sale Reversal declined");
            // The new invoice carries the refund reference, not the reference of the original
            // payment.
            gpsResponseData.Invoice = ResponseHelper.UpdateInvoice(DefaultInvoice, gpsResponse.RefundReference, string.Empty, string.Empty);
            return gpsResponseData;
        }

        /// <summary>
        /// Processes the sale reversal through Adyen terminal.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="sequenceId">The sequence identifier.</param>
        /// <returns>a <see cref="Task" /> representing the asynchronous operation.</returns>
        private async Task<ReversalResponse> ProcessSaleReversalThroughAdyenTerminalAsync(SaleReversalRequest request, string sequenceId)
        {
            var adyenRequest = RequestHelper.BuildSaleReversalRequest(request, sequenceId, _commonConfig, _paymentConfig, _providerConfig);
            var reversalResponse = ResponseHelper.MapAdyenResponseToSaleReversalResponse(await _adyenClient.SendAndReceiveAsync(adyenRequest).ConfigureAwait(false), request, _lrc, sequenceId);

            // A failed terminal reversal is turned into an approval only when the terminal reports
            // exactly the "120 Failed to go online" error and an offline queue is registered. Any
            // other decline is returned without change.
            if (!reversalResponse.Result.IsApproved() && reversalResponse.Errors.Contains("120 Failed to go online") && OfflineGpsQueueHelper is not null)
            {
                _log.Info("Sale Reversal could not be processed due to terminal offline state. Saving request to offline queue and sending approved response back to POS. When netowrk is back online, the reversal will be processed through GPS.");
                var opsRefundRequest = RequestHelper.BuildOpsRefundRequestFromSaleReversalRequest(request);
                // The reversal is queued as a refund to be sent later. It is reported as approved
                // only if the save succeeds.
                var requestSavedToQueue = await OfflineGpsQueueHelper.SaveGpsRefundFailureToOfflineQueueAsync(opsRefundRequest).ConfigureAwait(false);
                if (requestSavedToQueue)
                {
                    _log.Info("Request saved to queue - Returning approved response to the caller.");
                    // The response is rebuilt from the request because the offline terminal
                    // response may not have a reference, amount or sequence id that the caller can
                    // match.
                    reversalResponse.Result = ApprovalResult.Approved;
                    reversalResponse.Errors.Clear();
                    reversalResponse.Reference = request.Reference;
                    reversalResponse.SequenceId = sequenceId;
                    reversalResponse.TransactionAmount = request.TransactionAmount;
                }
                else
                {
                    _log.Warn("Request failed to save to queue - Returning declined response to the caller.");
                    // When the save fails the response stays declined, and this message is added
                    // after the terminal error.
                    reversalResponse.Errors.Add("Failed to save request to OPS queue for future processing.");
                }
            }
            return reversalResponse;
        }

        /// <summary>
        /// Processes the refund reversal through GPS.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="sequenceId">The sequence identifier.</param>
        /// <returns>a <see cref="Task" /> representing the asynchronous operation.</returns>
        private async Task<ReversalResponse> ProcessRefundReversalThroughGpsAsync(RefundReversalRequest request, string sequenceId)
        {
            _log.Info("Attempting refund reversal via GPS");
            // GPS needs only the tender reference, not the whole invoice. This overwrites the
            // caller's invoice.
            request.Invoice = RequestHelper.ExtractTenderReference(request.Invoice);
            var gpsResponse = await GlobalPaymentsProvider!.RefundReversalAsync(request).ConfigureAwait(false);
            var gpsResponseData = gpsResponse.ToReversalResponse(request, sequenceId);
            _log.Info(gpsResponseData.Result.IsApproved() ? "GPS Refund Reversal approved" : "GPS Refund Reversal declined");
            return gpsResponseData;
        }

        /// <summary>
        /// Processes the refund reversal through GPS.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="sequenceId">The sequence identifier.</param>
        /// <returns>a <see cref="Task" /> representing the asynchronous operation.</returns>
        private async Task<ReversalResponse> ProcessSaleThroughGpsAsync(RefundReversalRequest request, string sequenceId)
        {
            GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsNotNullOrWhiteSpace(request.Reference, nameof(request.Reference));

            // The refund being reversed was a GPS token refund. To reverse it, the amount is
            // charged again as a new GPS sale built from the reversal request.
            var saleRequest = RequestHelper.BuildSaleRequestFromRefundReversalRequest(request);
            _log.Info("Attempting Sale Request with token via GPS");
            var gpsResponse = await GlobalPaymentsProvider!.SaleAsync(saleRequest).ConfigureAwait(false);
            // The sale response is mapped as a reversal so the caller gets the reversal response
            // type it asked for.
            var gpsResponseData = gpsResponse.ToReversalResponse(saleRequest, sequenceId);
            _log.Info(gpsResponseData.Result.IsApproved() ? "GPS Refund Reversal approved" : "GPS Refund Reversal declined");
            return gpsResponseData;
        }
    }
}
