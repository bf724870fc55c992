/*
 * Implements the payment interface by validating each incoming gRPC request with guard checks. It
 * then wraps the request, together with the injected configurations and service info, in a
 * FreedomPayRequest, sends it through the shared client and maps the reply back with extension
 * methods. Most transaction methods follow that validate, build, send and convert sequence, and
 * exceptions from the client reach the caller. Authorization capture adds an optional ReAuth round
 * trip whose request ID can replace the original for the capture. A static method updates external
 * configuration, and the receipt hooks do nothing.
 */
using System;
using System.Threading.Tasks;
using NLog;
using Norrotix.OnSitePayments.Common.Grpc;
using Norrotix.OnSitePayments.Common.Helpers;
using Norrotix.OnSitePayments.Common.Interfaces;
using Norrotix.OnSitePayments.Common.Models;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Contracts.Payment;
using Norrotix.OnSitePayments.Contracts.Status;
using Norrotix.OnSitePayments.Providers.FreedomPay.Communications;
using Norrotix.OnSitePayments.Providers.FreedomPay.Extensions;
using Norrotix.OnSitePayments.Providers.FreedomPay.Helpers;
using Norrotix.OnSitePayments.Providers.FreedomPay.Models;
using Microsoft.Extensions.Options;

namespace Norrotix.OnSitePayments.Providers.FreedomPay
{
    public class FreedomPayPaymentProvider : IPaymentProvider
    {
        /// <summary>
        /// Static, so the static configuration method can log as well as the instance methods.
        /// </summary>
        private static readonly Logger _log = LogManager.GetCurrentClassLogger();
        private readonly FreedomPayConfiguration _providerConfig;
        private readonly CommonConfiguration _commonConfig;
        private readonly PaymentConfiguration _paymentConfig;
        private readonly LanguageResourceContainer _languageResourceContainer;
        private readonly ServiceInfo _serviceInfo;
        private readonly FreedomPayClient _freedomPayClient;
        
        public FreedomPayPaymentProvider(
            IOptions<FreedomPayConfiguration> configOptions,
            IOptions<CommonConfiguration> commonConfigOptions,
            IOptions<PaymentConfiguration> paymentConfigOptions,
            LanguageResourceContainer languageResourceContainer,
            ServiceInfo serviceInfo,
            FreedomPayClient freedomPayClient)
        {
            _languageResourceContainer = languageResourceContainer;
            _serviceInfo = serviceInfo;
            _freedomPayClient = freedomPayClient;
            _providerConfig = configOptions.Value;
            _commonConfig = commonConfigOptions.Value;
            _paymentConfig = paymentConfigOptions.Value;
        }

        /// <summary>
        /// Tells callers this provider has no provisional approval step.
        /// </summary>
        public bool SupportsProvisionalApprovalFlow => false;

        /// <summary>
        /// Static, so it needs no provider instance; it logs and delegates only when the helper
        /// reports that an update is needed, and isTestRun is passed through unchanged.
        /// </summary>
        public static void UpdateExternalProviderConfigurationIfRequired(OpsConfiguration opsConfiguration, bool isTestRun)
        {
            // Inside this namespace Helpers resolves to Providers.FreedomPay.Helpers, so the
            // provider's own ConfigurationHelper is used even though Common.Helpers is also
            // imported.
            if (Helpers.ConfigurationHelper.IsConfigurationUpdateRequired(opsConfiguration))
            {
                _log.Info("Updating external configuration for FreedomPay provider.");
                Helpers.ConfigurationHelper.UpdateConfigurationAndRestartFccServices(opsConfiguration, isTestRun);
            }
        }

        #region FIRST-LEVEL TRANSACTIONS (START A NEW TRANSACTION)

        /// <summary>
        /// A sale needs a present, positive amount, a non-blank reference and valid basket details,
        /// all checked before the request is built.
        /// </summary>
        public async Task<ProviderSaleResponse> SaleAsync(SaleRequest request, string sequenceId)
        {
            GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsNotNullOrWhiteSpace(request.Reference, nameof(request.Reference));
            BasketValidationHelper.ValidateTransactionBasketDetails(request.TransactionBasketDetails);

            // Here sequenceId goes into the provider request as well as the response mapping; the
            // reversal methods below pass it only to the response mapping.
            var providerRequest = new FreedomPayRequest(_providerConfig, _commonConfig, _paymentConfig, _serviceInfo, request, sequenceId);
            var providerResponse = await _freedomPayClient.SendAndReceiveAsync(providerRequest, _languageResourceContainer);

            // The original request is passed to the converter alongside the reply and sequenceId.
            return providerResponse.ToProviderSaleResponse(request, sequenceId);
        }
        
        /// <summary>
        /// Unlike a sale, a reversal also needs a non-blank Invoice, and basket details are not
        /// checked.
        /// </summary>
        public async Task<ReversalResponse> SaleReversalAsync(SaleReversalRequest request, string sequenceId)
        {
            GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsNotNullOrWhiteSpace(request.Reference, nameof(request.Reference));
            GrpcGuard.IsNotNullOrWhiteSpace(request.Invoice, nameof(request.Invoice));

            var providerRequest = new FreedomPayRequest(_providerConfig, _commonConfig, _paymentConfig, _serviceInfo, request);
            var providerResponse = await _freedomPayClient.SendAndReceiveAsync(providerRequest, _languageResourceContainer);

            // The same ToReversalResponse conversion serves sale, refund, authorization and
            // capture reversals.
            return providerResponse.ToReversalResponse(sequenceId);
        }

        /// <summary>
        /// A refund checks amount and reference like a sale, but it skips basket validation and
        /// needs no invoice.
        /// </summary>
        public async Task<RefundResponse> RefundAsync(RefundRequest request, string sequenceId)
        {
            GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsNotNullOrWhiteSpace(request.Reference, nameof(request.Reference));

            var providerRequest = new FreedomPayRequest(_providerConfig, _commonConfig, _paymentConfig, _serviceInfo, request, sequenceId);
            var providerResponse = await _freedomPayClient.SendAndReceiveAsync(providerRequest, _languageResourceContainer);

            return providerResponse.ToRefundResponse(sequenceId);
        }
        
        /// <summary>
        /// Same guards as a sale reversal; only the request type passed to the FreedomPayRequest
        /// constructor differs.
        /// </summary>
        public async Task<ReversalResponse> RefundReversalAsync(RefundReversalRequest request, string sequenceId)
        {
            GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsNotNullOrWhiteSpace(request.Reference, nameof(request.Reference));
            GrpcGuard.IsNotNullOrWhiteSpace(request.Invoice, nameof(request.Invoice));

            var providerRequest = new FreedomPayRequest(_providerConfig, _commonConfig, _paymentConfig, _serviceInfo, request);
            var providerResponse = await _freedomPayClient.SendAndReceiveAsync(providerRequest, _languageResourceContainer);

            return providerResponse.ToReversalResponse(sequenceId);
        }

        /// <summary>
        /// An authorization validates amount and basket but, unlike a sale, does not require a
        /// reference.
        /// </summary>
        public async Task<ProviderAuthorizationResponse> AuthorizationAsync(AuthorizationRequest request, string sequenceId)
        {
            GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
            BasketValidationHelper.ValidateTransactionBasketDetails(request.TransactionBasketDetails);

            var providerRequest = new FreedomPayRequest(_providerConfig, _commonConfig, _paymentConfig, _serviceInfo, request, sequenceId);
            var providerResponse = await _freedomPayClient.SendAndReceiveAsync(providerRequest, _languageResourceContainer);

            return providerResponse.ToAuthorizationResponse(request, sequenceId);
        }

        /// <summary>
        /// A capture requires amount, invoice and basket details. When the request reports that a
        /// ReAuth is needed, one is attempted first, and its outcome only decides which request ID
        /// the capture uses, never whether the capture is sent.
        /// </summary>
        public async Task<AuthorizationResponse> AuthorizationCaptureAsync(AuthorizationCaptureRequest request, string sequenceId)
        {
            GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsNotNullOrWhiteSpace(request.Invoice, nameof(request.Invoice));
            BasketValidationHelper.ValidateTransactionBasketDetails(request.TransactionBasketDetails);

            // Stays null unless a ReAuth comes back not declined, and is passed to the capture
            // request either way.
            string overrideRequestId = null;
            
            if (request.CaptureRequestRequiresReAuth())
            {
                _log.Info("Capture request requires ReAuth before Capture");
                // An exception here isn't terminal because we might be able to still go ahead and Capture anyway.
                // The ReAuth failure is logged in case of further errors while capturing.
                try
                {
                    // Send a ReAuth request first
                    var reAuthRequest = request.GenerateAuthorizationReAuthRequest();
                    // No sequenceId is passed, matching the constructor call in
                    // AuthorizationReAuthAsync.
                    var reAuthProviderRequest = new FreedomPayRequest(_providerConfig, _commonConfig, _paymentConfig, _serviceInfo, reAuthRequest);
                    var reAuthProviderResponse = await _freedomPayClient.SendAndReceiveAsync(reAuthProviderRequest, _languageResourceContainer);
                    
                    // Any reply not reported as declined, not only a clear approval, supplies the
                    // override ID.
                    if (reAuthProviderResponse.IsDeclined())
                    {
                        _log.Info("ReAuth before Capture declined, continue to attempt Capture.");
                        // Try to send the Capture, below, using the original request ID
                    }
                    else
                    {
                        // The ReAuth reply's RequestId replaces the original one for the capture
                        // that follows.
                        overrideRequestId = reAuthProviderResponse.RequestId;
                        _log.Info("ReAuth before Capture approved, continue to Capture using new request ID: "+overrideRequestId+".");
                        // Try to send the Capture, below, using the new overrideRequestID
                    }
                }
                catch (Exception ex)
                {
                    // Log exception and try to send the Capture, below, using the original request ID
                    _log.Info(ex, "ReAuth before Capture failed, continue to attempt Capture.");
                }
            }
            // Send the Capture request as normal (or with a new RequestID)
            var captureProviderRequest = new FreedomPayRequest(_providerConfig, _commonConfig, _paymentConfig, _serviceInfo, request, overrideRequestId);
            // Sent whatever happened in the ReAuth block; unlike a ReAuth failure, a failure here
            // propagates to the caller.
            var captureProviderResponse = await _freedomPayClient.SendAndReceiveAsync(captureProviderRequest, _languageResourceContainer);

            // The caller's original request, not the generated ReAuth request, drives the response
            // mapping.
            return captureProviderResponse.ToAuthorizationResponse(request, sequenceId);
        }

        /// <summary>
        /// A standalone ReAuth uses the same guards as a capture: amount, invoice and basket, with
        /// no reference.
        /// </summary>
        public async Task<AuthorizationResponse> AuthorizationReAuthAsync(AuthorizationReAuthRequest request, string sequenceId)
        {
            GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsNotNullOrWhiteSpace(request.Invoice, nameof(request.Invoice));
            BasketValidationHelper.ValidateTransactionBasketDetails(request.TransactionBasketDetails);

            var providerRequest = new FreedomPayRequest(_providerConfig, _commonConfig, _paymentConfig, _serviceInfo, request);
            var providerResponse = await _freedomPayClient.SendAndReceiveAsync(providerRequest, _languageResourceContainer);

            // Converted with the amount rather than the whole request, a different overload from
            // the authorization and capture paths.
            return providerResponse.ToAuthorizationResponse(request.TransactionAmount, sequenceId);
        }
        
        /// <summary>
        /// An authorization reversal requires amount, reference and invoice, like the other
        /// reversals.
        /// </summary>
        public async Task<ReversalResponse> AuthorizationReversalAsync(AuthorizationReversalRequest request, string sequenceId)
        {
            GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsNotNullOrWhiteSpace(request.Reference, nameof(request.Reference));
            GrpcGuard.IsNotNullOrWhiteSpace(request.Invoice, nameof(request.Invoice));

            var providerRequest = new FreedomPayRequest(_providerConfig, _commonConfig, _paymentConfig, _serviceInfo, request);
            var providerResponse = await _freedomPayClient.SendAndReceiveAsync(providerRequest, _languageResourceContainer);

            return providerResponse.ToReversalResponse(sequenceId);
        }
        
        /// <summary>
        /// A capture reversal uses the same guards and the same response mapping as an
        /// authorization reversal, with its own request type.
        /// </summary>
        public async Task<ReversalResponse> AuthorizationCaptureReversalAsync(AuthorizationCaptureReversalRequest request, string sequenceId)
        {
            GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
            GrpcGuard.IsNotNullOrWhiteSpace(request.Reference, nameof(request.Reference));
            GrpcGuard.IsNotNullOrWhiteSpace(request.Invoice, nameof(request.Invoice));

            var providerRequest = new FreedomPayRequest(_providerConfig, _commonConfig, _paymentConfig, _serviceInfo, request);
            var providerResponse = await _freedomPayClient.SendAndReceiveAsync(providerRequest, _languageResourceContainer);

            return providerResponse.ToReversalResponse(sequenceId);
        }
        
        /// <summary>
        /// The request is forwarded unchanged, so a ReAuth reversal gets the same guards, message
        /// and response mapping as an authorization reversal.
        /// </summary>
        public async Task<ReversalResponse> AuthorizationReAuthReversalAsync(AuthorizationReversalRequest request, string sequenceId)
        {
            // Freedom Pay does not support a ReAuthReversal
            return await AuthorizationReversalAsync(request, sequenceId);
        }

        /// <summary>
        /// An inquiry only requires an Invoice; amount and reference are not checked.
        /// </summary>
        public async Task<ProviderTransactionInquiryResponse> TransactionInquiryAsync(TransactionInquiryRequest request, string sequenceId)
        {
            GrpcGuard.IsNotNullOrWhiteSpace(request.Invoice, nameof(request.Invoice));

            var providerRequest = new FreedomPayRequest(_providerConfig, _commonConfig, _paymentConfig, _serviceInfo, request, sequenceId);
            var providerResponse = await _freedomPayClient.SendAndReceiveAsync(providerRequest, _languageResourceContainer);

            return providerResponse.ToProviderTransactionInquiryResponse(sequenceId);
        }

        /// <summary>
        /// The request is built from configuration alone, as in the media cancel. The argument is
        /// unused and the reply is discarded, so the empty response only means the send completed
        /// without throwing.
        /// </summary>
        public async Task<CancelInProgressResponse> CancelInProgressAsync(CancelInProgressRequest request)
        {
            var providerRequest = new FreedomPayRequest(_providerConfig);
            await _freedomPayClient.SendAndReceiveAsync(providerRequest, _languageResourceContainer);
    
            return new CancelInProgressResponse();
        }
        
        #endregion

        #region GPS RECEIPTS PROCESSING

        /// <summary>
        /// Empty: this provider does no receipt post-processing after a sale.
        /// </summary>
        public void PostSaleGpsProcessing(SaleRequest request, ProviderSaleResponse response)
        {
        }

        /// <summary>
        /// Empty: the GPS transaction details are accepted but not used.
        /// </summary>
        public void PostAuthorizationGpsProcessing(AuthorizationRequest request, ProviderAuthorizationResponse response, GpsPaymentTransactionDetails gpsTransactionDetails)
        {
        }

        /// <summary>
        /// Empty: nothing is done after an inquiry either.
        /// </summary>
        public void PostTransactionInquiryGpsProcessing(TransactionInquiryRequest request, ProviderTransactionInquiryResponse response)
        {
        }
        
        #endregion
    }
}
