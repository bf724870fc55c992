/*
 * Carries out card payment operations against a Planet 3C XML PED behind the IPaymentProvider
 * contract. Nearly every operation follows the same path. It guards the request's amount and
 * reference, then wraps the request with the provider and payment configuration and the caller's
 * sequence id in a Planet3CXmlPaymentRequest. It exchanges that request through the static
 * Planet3CXmlClient and maps the reply into the contract response with an extension method. When
 * the payment configuration forbids partial approvals, a partially approved sale or authorization
 * is reversed through this class's own reversal methods and replaced by a decline. Captures and
 * re-authorizations go to a separate FE server instead of the PED whenever an FE server address
 * was configured at construction.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Norrotix.OnSitePayments.Common.Broadcasters;
using Norrotix.OnSitePayments.Common.Helpers;
using Norrotix.OnSitePayments.Common.Interfaces;
using Norrotix.OnSitePayments.Common.Models;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Contracts.Payment;
using Norrotix.OnSitePayments.Providers.Planet3CXml.Communications;
using Norrotix.OnSitePayments.Providers.Planet3CXml.Extensions;
using Norrotix.OnSitePayments.Providers.Planet3CXml.Helpers;
using Norrotix.OnSitePayments.Providers.Planet3CXml.Models;
using Microsoft.Extensions.Options;
using NLog;

namespace Norrotix.OnSitePayments.Providers.Planet3CXml
{
    public class Planet3CXmlPaymentProvider : IPaymentProvider
    {
        /// <summary>
        /// One NLog logger shared by all instances; used for routing notices and partial-approval
        /// warnings.
        /// </summary>
        private static readonly Logger _log = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Read once from options at construction and passed into every request and client call;
        /// its FeServer value decides whether the FE server route exists at all.
        /// </summary>
        private readonly Contracts.Configuration.Planet3CXmlConfiguration _providerConfig;
        /// <summary>
        /// Null unless FeServer was non-blank at construction. AuthorizationCaptureAsync and
        /// AuthorizationReAuthAsync test it to choose between the FE server and the PED. It is the
        /// only user of the injected HttpClient.
        /// </summary>
        private readonly PlanetFeServerClient _planetFeServerClient;
        /// <summary>
        /// Handed to every PED exchange this class makes; the status provider, by contrast, passes
        /// none.
        /// </summary>
        private readonly StatusEventBroadcaster _statusEventBroadcaster;
        /// <summary>
        /// Passed into every payment request, and consulted by ReversePartialApprovalHelper to
        /// decide whether a partial approval must be undone.
        /// </summary>
        private readonly PaymentConfiguration _paymentConfig;
        private readonly LanguageResourceContainer _languageResourceContainer;

        public bool SupportsProvisionalApprovalFlow => true;

        public Planet3CXmlPaymentProvider(
            IOptions<Contracts.Configuration.Planet3CXmlConfiguration> configOptions,
            HttpClient httpClient,
            StatusEventBroadcaster statusEventBroadcaster,
            IOptions<PaymentConfiguration> paymentConfigOptions,
            LanguageResourceContainer languageResourceContainer)
        {
            _providerConfig = configOptions.Value;
            _paymentConfig = paymentConfigOptions.Value;
            _statusEventBroadcaster = statusEventBroadcaster;
            _languageResourceContainer = languageResourceContainer;

            // With a blank or whitespace FeServer the client is never built, the HttpClient goes
            // unused, and capture and re-auth fall back to the PED.
            if (!string.IsNullOrWhiteSpace(_providerConfig.FeServer))
            {
                _planetFeServerClient = new PlanetFeServerClient(httpClient, _providerConfig);
            }
        }

        /// <summary>
        /// Rejects a null or non-positive amount or a blank reference before anything reaches the
        /// PED. If the result is a partial approval that the payment configuration disallows, the
        /// caller gets a decline instead of the PED's answer.
        /// </summary>
        public async Task<ProviderSaleResponse> SaleAsync(SaleRequest request, string sequenceId)
        {
            Common.Grpc.GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
            Common.Grpc.GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
            Common.Grpc.GrpcGuard.IsNotNullOrWhiteSpace(request.Reference, nameof(request.Reference));
            var paymentRequest = new Planet3CXmlPaymentRequest(_providerConfig, _paymentConfig, request, sequenceId);
            var planetResponse = await Planet3CXmlClient.SendAndReceiveAsync(paymentRequest, _providerConfig, _languageResourceContainer,
                _statusEventBroadcaster);
            // The tip flag given to the mapper is true only when TipAmount is above zero.
            var response = planetResponse.ToProviderSaleResponse(request.TipAmount > 0, _languageResourceContainer);

            // This check must follow the mapping, because the helper inspects the mapped contract
            // result rather than the raw PED reply.
            if (ReversePartialApprovalHelper.IsReversalRequired(response.SaleResponse.Result, _paymentConfig))
            {
                return await ReversePartialApprovalSaleAsync(request, response, sequenceId);
            }

            return response;
        }

        /// <summary>
        /// Uses the same guards as a sale, but a refund gets no partial-approval check; the PED
        /// reply is mapped straight through.
        /// </summary>
        public async Task<RefundResponse> RefundAsync(RefundRequest request, string sequenceId)
        {
            Common.Grpc.GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
            Common.Grpc.GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
            Common.Grpc.GrpcGuard.IsNotNullOrWhiteSpace(request.Reference, nameof(request.Reference));
            var paymentRequest = new Planet3CXmlPaymentRequest(_providerConfig, _paymentConfig, request, sequenceId);
            var planetResponse = await Planet3CXmlClient.SendAndReceiveAsync(paymentRequest, _providerConfig, _languageResourceContainer,
                _statusEventBroadcaster);
            return planetResponse.ToRefundResponse(_languageResourceContainer);
        }

        /// <summary>
        /// Guards OriginalReference rather than Reference, since a reversal points at an earlier
        /// sale. ReversePartialApprovalSaleAsync also calls this method, so the request built by
        /// ReversePartialApprovalHelper must pass these same guards.
        /// </summary>
        public async Task<ReversalResponse> SaleReversalAsync(SaleReversalRequest request, string sequenceId)
        {
            Common.Grpc.GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
            Common.Grpc.GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
            Common.Grpc.GrpcGuard.IsNotNullOrWhiteSpace(request.OriginalReference, nameof(request.OriginalReference));
            var paymentRequest = new Planet3CXmlPaymentRequest(_providerConfig, _paymentConfig, request, sequenceId);
            var planetResponse = await Planet3CXmlClient.SendAndReceiveAsync(paymentRequest, _providerConfig, _languageResourceContainer,
                _statusEventBroadcaster);
            return planetResponse.ToReversalResponse(_languageResourceContainer);
        }

        /// <summary>
        /// Has the same shape as SaleReversalAsync, applied to a refund and keyed by its original
        /// reference.
        /// </summary>
        public async Task<ReversalResponse> RefundReversalAsync(RefundReversalRequest request, string sequenceId)
        {
            Common.Grpc.GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
            Common.Grpc.GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
            Common.Grpc.GrpcGuard.IsNotNullOrWhiteSpace(request.OriginalReference, nameof(request.OriginalReference));
            var paymentRequest = new Planet3CXmlPaymentRequest(_providerConfig, _paymentConfig, request, sequenceId);
            var planetResponse = await Planet3CXmlClient.SendAndReceiveAsync(paymentRequest, _providerConfig, _languageResourceContainer,
                _statusEventBroadcaster);
            return planetResponse.ToReversalResponse(_languageResourceContainer);
        }

        /// <summary>
        /// Only the amount's presence is guarded here; there is no positive-amount or reference
        /// check as in the other operations. The tip flag is always false for authorizations. A
        /// disallowed partial approval is undone through AuthorizationReversalAsync and replaced
        /// with a decline.
        /// </summary>
        public async Task<ProviderAuthorizationResponse> AuthorizationAsync(AuthorizationRequest request, string sequenceId)
        {
            Common.Grpc.GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
            var paymentRequest = new Planet3CXmlPaymentRequest(_providerConfig, _paymentConfig, request, sequenceId);
            var planetResponse = await Planet3CXmlClient.SendAndReceiveAsync(paymentRequest, _providerConfig, _languageResourceContainer,
                _statusEventBroadcaster);
            var response = planetResponse.ToProviderAuthorizationResponse(false, _languageResourceContainer);

            if(ReversePartialApprovalHelper.IsReversalRequired(response.AuthorizationResponse.Result, _paymentConfig))
            {
                return await ReversePartialApprovalAuthAsync(request, response.AuthorizationResponse, sequenceId);
            }
            return response;
        }

        /// <summary>
        /// The destination is fixed at construction. With an FE server client the capture goes
        /// there; otherwise it goes to the PED like the other operations. Both paths map the reply
        /// with a tip flag that is true only for a tip above zero.
        /// </summary>
        public async Task<AuthorizationResponse> AuthorizationCaptureAsync(AuthorizationCaptureRequest request, string sequenceId)
        {
            Common.Grpc.GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
            Common.Grpc.GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
            Common.Grpc.GrpcGuard.IsNotNullOrWhiteSpace(request.OriginalReference, nameof(request.OriginalReference));

            // A tip is optional, but when present it may be zero and must not be negative.
            if (request.TipAmount != null)
            {
                Common.Grpc.GrpcGuard.IsGreaterThanOrEqualToZero(request.TipAmount, nameof(request.TipAmount));
            }

            if (_planetFeServerClient is not null)
            {
                _log.Info($"Capture will be sent to FE Server");
                // Only the FE server route demands the bank auth code; the PED route never checks
                // it.
                Common.Grpc.GrpcGuard.IsNotNullOrWhiteSpace(request.BankAuthCode, nameof(request.BankAuthCode));
                var feRequest = new PlanetFeServerRequest(_providerConfig, request, sequenceId);
                var feResponse = await _planetFeServerClient.SendAndReceiveAsync(feRequest);
                return feResponse.ToAuthorizationResponse(request.TipAmount > 0, _languageResourceContainer);
            }

            _log.Info($"Capture will be sent to PED");
            var paymentRequest = new Planet3CXmlPaymentRequest(_providerConfig, _paymentConfig, request, sequenceId);
            var planetResponse = await Planet3CXmlClient.SendAndReceiveAsync(paymentRequest, _providerConfig, _languageResourceContainer,
                _statusEventBroadcaster);
            return planetResponse.ToAuthorizationResponse(request.TipAmount > 0, _languageResourceContainer);
        }

        /// <summary>
        /// Routed like AuthorizationCaptureAsync, but with no tip validation and no BankAuthCode
        /// check on the FE server route. Both routes map with the tip flag false.
        /// </summary>
        public async Task<AuthorizationResponse> AuthorizationReAuthAsync(AuthorizationReAuthRequest request, string sequenceId)
        {
            Common.Grpc.GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
            Common.Grpc.GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
            Common.Grpc.GrpcGuard.IsNotNullOrWhiteSpace(request.OriginalReference, nameof(request.OriginalReference));

            if (_planetFeServerClient is not null)
            {
                _log.Info($"ReAuth will be sent to FE Server");
                var feRequest = new PlanetFeServerRequest(_providerConfig, request, sequenceId);
                var feResponse = await _planetFeServerClient.SendAndReceiveAsync(feRequest);
                return feResponse.ToAuthorizationResponse(false, _languageResourceContainer);
            }
            _log.Info($"ReAuth will be sent to PED");
            var paymentRequest = new Planet3CXmlPaymentRequest(_providerConfig, _paymentConfig, request, sequenceId);
            var planetResponse = await Planet3CXmlClient.SendAndReceiveAsync(paymentRequest, _providerConfig, _languageResourceContainer,
                _statusEventBroadcaster);
            return planetResponse.ToAuthorizationResponse(false, _languageResourceContainer);
        }

        /// <summary>
        /// Takes the same request type as AuthorizationReAuthReversalAsync and differs only in the
        /// trailing Planet3CXmlPaymentRequest flag, which is false here.
        /// ReversePartialApprovalAuthAsync also calls this method, so its generated request must
        /// pass these guards.
        /// </summary>
        public async Task<ReversalResponse> AuthorizationReversalAsync(AuthorizationReversalRequest request, string sequenceId)
        {
            Common.Grpc.GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
            Common.Grpc.GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
            Common.Grpc.GrpcGuard.IsNotNullOrWhiteSpace(request.OriginalReference, nameof(request.OriginalReference));
            var paymentRequest = new Planet3CXmlPaymentRequest(_providerConfig, _paymentConfig, request, sequenceId, false);
            var planetResponse = await Planet3CXmlClient.SendAndReceiveAsync(paymentRequest, _providerConfig, _languageResourceContainer,
                _statusEventBroadcaster);
            return planetResponse.ToReversalResponse(_languageResourceContainer);
        }

        /// <summary>
        /// Uses the request constructor without the trailing flag that the two authorization
        /// reversals pass.
        /// </summary>
        public async Task<ReversalResponse> AuthorizationCaptureReversalAsync(AuthorizationCaptureReversalRequest request, string sequenceId)
        {
            Common.Grpc.GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
            Common.Grpc.GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
            Common.Grpc.GrpcGuard.IsNotNullOrWhiteSpace(request.OriginalReference, nameof(request.OriginalReference));
            var paymentRequest = new Planet3CXmlPaymentRequest(_providerConfig, _paymentConfig, request, sequenceId);
            var planetResponse = await Planet3CXmlClient.SendAndReceiveAsync(paymentRequest, _providerConfig, _languageResourceContainer,
                _statusEventBroadcaster);
            return planetResponse.ToReversalResponse(_languageResourceContainer);
        }

        /// <summary>
        /// Has the same checks and request type as AuthorizationReversalAsync; only the trailing
        /// flag passed to Planet3CXmlPaymentRequest is true.
        /// </summary>
        public async Task<ReversalResponse> AuthorizationReAuthReversalAsync(AuthorizationReversalRequest request, string sequenceId)
        {
            Common.Grpc.GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
            Common.Grpc.GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
            Common.Grpc.GrpcGuard.IsNotNullOrWhiteSpace(request.OriginalReference, nameof(request.OriginalReference));
            var paymentRequest = new Planet3CXmlPaymentRequest(_providerConfig, _paymentConfig, request, sequenceId, true);
            var planetResponse = await Planet3CXmlClient.SendAndReceiveAsync(paymentRequest, _providerConfig, _languageResourceContainer,
                _statusEventBroadcaster);
            return planetResponse.ToReversalResponse(_languageResourceContainer);
        }

        /// <summary>
        /// Only the original reference is guarded; no amount is checked for an inquiry.
        /// </summary>
        public async Task<ProviderTransactionInquiryResponse> TransactionInquiryAsync(TransactionInquiryRequest request, string sequenceId)
        {
            Common.Grpc.GrpcGuard.IsNotNullOrWhiteSpace(request.OriginalReference, nameof(request.OriginalReference));
            var paymentRequest = new Planet3CXmlPaymentRequest(_providerConfig, _paymentConfig, request, sequenceId);
            var planetResponse = await Planet3CXmlClient.SendAndReceiveAsync(paymentRequest, _providerConfig,
                _languageResourceContainer, _statusEventBroadcaster);
            return planetResponse.ToTransactionInquiryResponse(_languageResourceContainer);
        }

        /// <summary>
        /// The request argument is ignored and nothing is validated. The static Planet3CXmlClient
        /// performs the cancel without being told which transaction to stop.
        /// </summary>
        public async Task<CancelInProgressResponse> CancelInProgressAsync(CancelInProgressRequest request)
        {
            return await Planet3CXmlClient.CancelInProgressRequestAsync();
        }

        public static void UpdateExternalProviderConfigurationIfRequired()
        {
            // Not used for this provider
        }

        public void PostSaleGpsProcessing(SaleRequest request, ProviderSaleResponse response)
        {
            // Not implemented for this provider
        }

        public void PostAuthorizationGpsProcessing(AuthorizationRequest request, ProviderAuthorizationResponse response, GpsPaymentTransactionDetails gpsTransactionDetails)
        {
            // Not implemented for this provider
        }

        public void PostTransactionInquiryGpsProcessing(TransactionInquiryRequest request, ProviderTransactionInquiryResponse response)
        {
            // Not implemented for this provider
        }

        /// <summary>
        /// Runs when SaleAsync meets a forbidden partial approval. The reversal's own response is
        /// discarded. If the reversal throws, the exception propagates and no decline is returned.
        /// The returned decline is built from the original request and given the original sequence
        /// id.
        /// </summary>
        private async Task<ProviderSaleResponse> ReversePartialApprovalSaleAsync(SaleRequest request, ProviderSaleResponse providerSaleResponse, string sequenceId) 
        {
            _log.Warn("Sale was partially approved, but this is configured to not be allowed. This indicates an issue with the Planet configuration on the PED - That should be updated to disallow partial auths. Reversing the sale and returning a declined response.");
            // The reversal is sent under the sequence id with its characters reversed, e.g. "A1B2"
            // becomes "2B1A". That id differs from the sale's own unless the sale's id is a
            // palindrome.
            var reverseSequence = new string(sequenceId.Reverse().ToArray());
            await SaleReversalAsync(ReversePartialApprovalHelper.BuildSaleReversalRequestForPartialApproval(request, providerSaleResponse), reverseSequence);
            return ReversePartialApprovalHelper.BuildProviderSaleResponseForPartialApprovalDecline(request, _languageResourceContainer, sequenceId);
        }

        /// <summary>
        /// Mirrors ReversePartialApprovalSaleAsync for authorizations. It uses the same
        /// character-reversed sequence id, sends the reversal through AuthorizationReversalAsync
        /// and discards its result, and returns a decline built from the original request under the
        /// original sequence id.
        /// </summary>
        private async Task<ProviderAuthorizationResponse> ReversePartialApprovalAuthAsync(AuthorizationRequest request, AuthorizationResponse authResponse, string sequenceId)
        {
            _log.Warn("Authorization was partially approved, but this is configured to not be allowed. This indicates an issue with the Planet configuration on the PED - That should be updated to disallow partial auths. Reversing the Authorization and returning a declined response.");
            var reverseSequence = new string(sequenceId.Reverse().ToArray());
            await AuthorizationReversalAsync(ReversePartialApprovalHelper.BuildAuthReversalRequestForPartialApproval(request, authResponse), reverseSequence);
            return ReversePartialApprovalHelper.BuildProviderAuthResponseForPartialApprovalDecline(request, _languageResourceContainer, sequenceId);
        }
    }
}
