/*
 * Sends gift-card operations to the GPS service over HTTP and turns its JSON replies into the
 * contract responses behind IGiftCardProvider. Each public operation checks its input, builds a
 * GPS request model from the contract request and the shared configuration, and calls a private
 * helper that serializes it, posts it to one endpoint and deserializes the reply. Multi-step
 * operations chain two calls: activation and card-number credits run a precheck first, and debits
 * run a preauth then a capture. The second step only runs if the first reply's Status is "OK".
 * Most failures inside the try blocks come back as Declined responses, while failed input checks
 * propagate as exceptions.
 */
using Norrotix.OnSitePayments.Common.Grpc;
using Norrotix.OnSitePayments.Common.Interfaces;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Contracts.GiftCard;
using Norrotix.OnSitePayments.Providers.Gps.Communications;
using Norrotix.OnSitePayments.Providers.Gps.Extensions;
using Norrotix.OnSitePayments.Providers.Gps.Helpers;
using Norrotix.OnSitePayments.Providers.Gps.Models;
using Microsoft.Extensions.Options;
using NLog;
using static Norrotix.OnSitePayments.Common.Grpc.GrpcGuard;

namespace Norrotix.OnSitePayments.Providers.Gps;

/// <summary>
/// The only state is the injected client and the configuration, both set once in the constructor,
/// so operations keep nothing between calls.
/// </summary>
public class GpsGiftCardProvider : IGiftCardProvider
{
    private static readonly Logger _log = LogManager.GetCurrentClassLogger();
    /// <summary>
    /// Every GPS call goes through this client's PostAsync with a relative endpoint path.
    /// </summary>
    private readonly GpsClient _gpsClient;
    /// <summary>
    /// Read once from the options in the constructor; every GPS request model is built with this
    /// same instance.
    /// </summary>
    private readonly GpsGiftCardConfiguration _gpsGiftCardConfig;

    public GpsGiftCardProvider(GpsClient gpsClient, IOptions<GpsGiftCardConfiguration> gpsGiftCardConfigOptions)
    {
        _gpsClient = gpsClient;
        _gpsGiftCardConfig = gpsGiftCardConfigOptions.Value;
    }

    /// <summary>
    /// Runs a precheck with CheckType.Activate, then posts the activation to "/svc-activate". The
    /// activation request is built from both the caller's request and the precheck reply.
    /// </summary>
    public async Task<ActivateResponse> ActivateAsync(ActivateRequest request)
    {
        // These guards run before the try block, so anything they raise reaches the caller rather
        // than becoming a Declined response. For example, Amount 0 is stopped here before any HTTP
        // call, while 25.00 passes.
        IsNotNullOrWhiteSpace(request.CardNumber, nameof(request.CardNumber));
        IsNotNull(request.Amount, nameof(request.Amount));
        IsGreaterThanZero(request.Amount, nameof(request.Amount));

        try
        {
            var preCheckRequest = new GpsSvcPreCheckRequest(request, _gpsGiftCardConfig, CheckType.Activate);

            var preCheckResponse = await PreCheckInternalAsync(preCheckRequest);

            // A null precheck result is turned into an exception so the catch below reports it as
            // a Declined response with this message.
            if (preCheckResponse == null)
            {
                throw new InvalidOperationException("GPS response is null.");
            }

            // The status compare ignores case, so "ok" or "Ok" also lets the activation go ahead.
            if (!preCheckResponse.Status.Equals("OK", StringComparison.OrdinalIgnoreCase))
            {
                _log.Error("GPS ActivateAsync failed during PreCheck - returning failure");
                var failureResponse = new ActivateResponse
                {
                    Result = ApprovalResult.Declined,
                    Balance = decimal.Zero,
                };
                // The decline carries the GPS code and text joined by ": ". For example, ErrorCode
                // "X1" and ErrorMessage "Card not found" give "X1: Card not found".
                failureResponse.Errors.Add(preCheckResponse.ErrorCode + ": " + preCheckResponse.ErrorMessage);
                return failureResponse;
            }

            // The precheck reply is passed in so the activation builds on the precheck that was
            // just accepted.
            var activateRequest = new GpsSvcActivateRequest(request, preCheckResponse, _gpsGiftCardConfig);

            var response = await ActivateInternalAsync(activateRequest);

            if (response == null)
            {
                throw new InvalidOperationException("GPS response is null.");
            }

            return response.ToActivateResponse();
        }
        catch (Exception ex)
        {
            // Any exception from the precheck, the activation or the mapping ends here. It becomes
            // Declined with a zero balance and the exception message as the only error.
            var failureResponse = new ActivateResponse
            {
                Result = ApprovalResult.Declined,
                Balance = decimal.Zero,
            };
            failureResponse.Errors.Add(ex.Message);
            return failureResponse;
        }
    }

    /// <summary>
    /// A single call to "/svc-getbalance" with no precheck. Unlike the other catch blocks, this one
    /// logs the exception itself because no helper logs it first.
    /// </summary>
    public async Task<BalanceInquiryResponse> BalanceInquiryAsync(BalanceInquiryRequest request)
    {
        IsNotNullOrWhiteSpace(request.CardNumber, nameof(request.CardNumber));

        // Serialization runs outside the try, so a failure here propagates to the caller instead
        // of becoming a Declined response.
        var serializedRequest = await GpsJsonSerializationHelper.SerializeAsync(
            new GpsSvcBalanceInquiryRequest(request, _gpsGiftCardConfig)
        );

        try
        {
            var response = await _gpsClient.PostAsync("/svc-getbalance", serializedRequest);

            var jsonString = await response.Content.ReadAsStringAsync();

            var deserializedResponse = await GpsJsonSerializationHelper.DeserializeAsync<GpsSvcBalanceInquiryResponse>(jsonString);

            if (deserializedResponse == null)
            {
                throw new InvalidOperationException("GPS response is null.");
            }

            return deserializedResponse.ToBalanceInquiryResponse();
        }
        catch (Exception ex)
        {
            _log.Error(ex, "GPS BalanceInquiryAsync failed with exception");
            var failureResponse = new BalanceInquiryResponse
            {
                Result = ApprovalResult.Declined,
                Balance = decimal.Zero,
            };
            failureResponse.Errors.Add(ex.Message);
            return failureResponse;
        }
    }

    /// <summary>
    /// Adds value to a card by its number. It uses the precheck-then-increment path in
    /// IssueCreditWithCardNumberAsync, so a rejected precheck still comes back through
    /// ToReloadResponse.
    /// </summary>
    public async Task<ReloadResponse> ReloadAsync(ReloadRequest request)
    {
        IsNotNullOrWhiteSpace(request.CardNumber, nameof(request.CardNumber));
        IsNotNull(request.Amount, nameof(request.Amount));
        IsGreaterThanZero(request.Amount, nameof(request.Amount));

        _log.Info("Processing Reload with CardNumber");

        try
        {
            var preCheckRequest = new GpsSvcPreCheckRequest(request, _gpsGiftCardConfig, CheckType.Reload);

            // A null here means the precheck or increment reply failed to deserialize. The throw
            // below turns that into a Declined response.
            var response = await IssueCreditWithCardNumberAsync(preCheckRequest);

            if (response == null)
            {
                throw new InvalidOperationException("GPS response is null.");
            }

            return response.ToReloadResponse();
        }
        catch (Exception ex)
        {
            var failureResponse = new ReloadResponse
            {
                Result = ApprovalResult.Declined,
                Balance = decimal.Zero,
            };
            failureResponse.Errors.Add(ex.Message);
            return failureResponse;
        }
    }

    /// <summary>
    /// Charges the card through a preauth followed by a capture. Both the accepted capture and a
    /// rejected preauth come back as a GpsSvcCaptureResponse and are mapped by ToSaleResponse.
    /// </summary>
    public async Task<SaleResponse> SaleAsync(SaleRequest request)
    {
        IsNotNullOrWhiteSpace(request.CardNumber, nameof(request.CardNumber));
        IsNotNull(request.Amount, nameof(request.Amount));
        IsGreaterThanZero(request.Amount, nameof(request.Amount));

        try
        {
            var preAuthRequest = new GpsSvcPreAuthRequest(request, _gpsGiftCardConfig);

            var response = await IssueDebitWithCardNumberAsync(preAuthRequest);

            if (response == null)
            {
                throw new InvalidOperationException("GPS response is null.");
            }

            return response.ToSaleResponse();
        }
        catch (Exception ex)
        {
            // Only Result is set here, so Balance keeps whatever default SaleResponse gives it.
            var failureResponse = new SaleResponse
            {
                Result = ApprovalResult.Declined
            };
            failureResponse.Errors.Add(ex.Message);
            return failureResponse;
        }
    }

    /// <summary>
    /// Reverses a sale by crediting the card. If ProviderTransactionDetails is present, the payment
    /// reference path is used even when CardNumber is also set. Otherwise it falls back to a
    /// card-number credit.
    /// </summary>
    public async Task<SaleReversalResponse> SaleReversalAsync(SaleReversalRequest request)
    {
        IsNotNull(request.Amount, nameof(request.Amount));
        IsGreaterThanZero(  request.Amount, nameof(request.Amount));

        if (request.ProviderTransactionDetails != null)
        {
            // Once ProviderTransactionDetails is present, the PaymentReference inside it must be
            // filled. This check runs outside the try, so its failure propagates.
            IsNotNullOrWhiteSpace(request.ProviderTransactionDetails.PaymentReference, nameof(request.ProviderTransactionDetails.PaymentReference));

            _log.Info("Processing SaleReversal with PaymentReference");

            try
            {
                // One request goes to "/svc-credit" with no precheck, because the earlier
                // transaction's reference identifies it.
                var crdCardRequest = new GpsSvcSaleReversalRequest(request, _gpsGiftCardConfig);

                var response = await IssueCreditWithPaymentReferenceAsync(crdCardRequest);

                if (response == null)
                {
                    throw new InvalidOperationException("GPS response is null.");
                }

                return response.ToSaleReversalResponse();
            }
            catch (Exception ex)
            {
                var failureResponse = new SaleReversalResponse
                {
                    Result = ApprovalResult.Declined,
                    Balance = decimal.Zero,
                };
                failureResponse.Errors.Add(ex.Message);
                return failureResponse;
            }
        }
        else if (!string.IsNullOrWhiteSpace(request.CardNumber))
        {
            // The card-number fallback reuses the reload flow with CheckType.Reload, so a reversal
            // by card number is sent to GPS the same way as a reload.
            _log.Info("Processing SaleReversal with CardNumber");

            try
            {
                var preCheckRequest = new GpsSvcPreCheckRequest(request, _gpsGiftCardConfig, CheckType.Reload);

                var response = await IssueCreditWithCardNumberAsync(preCheckRequest);

                if (response == null)
                {
                    throw new InvalidOperationException("GPS response is null.");
                }

                return response.ToSaleReversalResponse();
            }
            catch (Exception ex)
            {
                var failureResponse = new SaleReversalResponse
                {
                    Result = ApprovalResult.Declined,
                    Balance = decimal.Zero,
                };
                failureResponse.Errors.Add(ex.Message);
                return failureResponse;
            }
        }

        // Reached only when there is neither ProviderTransactionDetails nor a non-blank
        // CardNumber. This is thrown as an RPC InvalidArgument, not returned as a decline.
        throw GrpcResponse.RpcException(Grpc.Core.StatusCode.InvalidArgument, "Either PaymentReference or CardNumber must be provided.");
    }

    /// <summary>
    /// Follows the same two routes as SaleReversalAsync: a credit by payment reference when
    /// ProviderTransactionDetails is present, otherwise a credit by card number. The results are
    /// mapped through ToRefundResponse.
    /// </summary>
    public async Task<RefundResponse> RefundAsync(RefundRequest request)
    {
        IsNotNull(request.Amount, nameof(request.Amount));
        IsGreaterThanZero(request.Amount, nameof(request.Amount));

        if (request.ProviderTransactionDetails != null)
        {
            IsNotNullOrWhiteSpace(request.ProviderTransactionDetails.PaymentReference, nameof(request.ProviderTransactionDetails.PaymentReference));

            _log.Info("Processing Refund with PaymentReference");

            try
            {
                // The refund request is turned into the same GpsSvcSaleReversalRequest model used
                // for sale reversals, so both post to "/svc-credit".
                var creditCardRequest = new GpsSvcSaleReversalRequest(request, _gpsGiftCardConfig);

                var response = await IssueCreditWithPaymentReferenceAsync(creditCardRequest);

                if (response == null)
                {
                    throw new InvalidOperationException("GPS response is null.");
                }

                return response.ToRefundResponse();
            }
            catch (Exception ex)
            {
                var failureResponse = new RefundResponse
                {
                    Result = ApprovalResult.Declined,
                    Balance = decimal.Zero,
                };
                failureResponse.Errors.Add(ex.Message);
                return failureResponse;
            }
        }
        else if (!string.IsNullOrWhiteSpace(request.CardNumber))
        {
            _log.Info("Processing Refund with CardNumber");

            try
            {
                var preCheckRequest = new GpsSvcPreCheckRequest(request, _gpsGiftCardConfig, CheckType.Reload);

                var response = await IssueCreditWithCardNumberAsync(preCheckRequest);

                if (response == null)
                {
                    throw new InvalidOperationException("GPS response is null.");
                }

                return response.ToRefundResponse();
            }
            catch (Exception ex)
            {
                var failureResponse = new RefundResponse
                {
                    Result = ApprovalResult.Declined,
                    Balance = decimal.Zero,
                };
                failureResponse.Errors.Add(ex.Message);
                return failureResponse;
            }
        }

        // Reached only when neither a payment reference nor a card number was supplied.
        throw GrpcResponse.RpcException(Grpc.Core.StatusCode.InvalidArgument, "Either PaymentReference or CardNumber must be provided.");
    }

    /// <summary>
    /// Takes money back off the card through the preauth-then-capture debit path used by SaleAsync.
    /// There is no payment-reference route, so a card number is required.
    /// </summary>
    public async Task<RefundReversalResponse> RefundReversalAsync(RefundReversalRequest request)
    {
        IsNotNull(request.Amount, nameof(request.Amount));
        IsGreaterThanZero(request.Amount, nameof(request.Amount));

        // This check runs before the try, so a blank card number is logged and thrown as
        // InvalidArgument rather than returned as a decline.
        if (string.IsNullOrWhiteSpace(request.CardNumber))
        {
            _log.Error("Missing card number - GPS can only process RefundReversal with CardNumber. Returning failure");

            throw GrpcResponse.RpcException(Grpc.Core.StatusCode.InvalidArgument, "Missing card number - GPS can only process RefundReversal with CardNumber. Returning failure");
        }

        try
        {
            // The preauth model is built from the refund-reversal request, so the debit matches
            // what SaleAsync sends.
            var preAuthRequest = new GpsSvcPreAuthRequest(request, _gpsGiftCardConfig);

            var response = await IssueDebitWithCardNumberAsync(preAuthRequest);

            if (response == null)
            {
                throw new InvalidOperationException("GPS response is null.");
            }

            return response.ToRefundReversalResponse();
        }
        catch (Exception ex)
        {
            var failureResponse = new RefundReversalResponse
            {
                Result = ApprovalResult.Declined
            };
            failureResponse.Errors.Add(ex.Message);
            return failureResponse;
        }
    }

    // Helper functions
    private async Task<GpsSvcPreCheckResponse?> PreCheckInternalAsync(GpsSvcPreCheckRequest request)
    {
        // Serialization sits outside the try, so its failures skip this method's log line. They
        // still reach the public caller's catch.
        var serializedRequest = await GpsJsonSerializationHelper.SerializeAsync(request);

        try
        {
            // Posts to "/svc-precheck". The reply may deserialize to null, and callers decide what
            // that means.
            var response = await _gpsClient.PostAsync("/svc-precheck", serializedRequest);

            var jsonString = await response.Content.ReadAsStringAsync();

            var deserializedResponse = await GpsJsonSerializationHelper.DeserializeAsync<GpsSvcPreCheckResponse>(jsonString);

            return deserializedResponse;
        }
        catch (Exception ex)
        {
            _log.Error(ex, "GPS PreCheckAsync failed with exception");
            // Rethrowing after logging leaves it to each public method's catch to turn the failure
            // into a Declined response.
            throw;
        }
    }

    /// <summary>
    /// Posts the activation to "/svc-activate" and returns the raw deserialized reply, which may be
    /// null. It is only called after an accepted precheck.
    /// </summary>
    private async Task<GpsSvcActivateResponse?> ActivateInternalAsync(GpsSvcActivateRequest request)
    {
        var serializedRequest = await GpsJsonSerializationHelper.SerializeAsync(request);

        try
        {
            var response = await _gpsClient.PostAsync("/svc-activate", serializedRequest);

            var jsonString = await response.Content.ReadAsStringAsync();

            var deserializedResponse = await GpsJsonSerializationHelper.DeserializeAsync<GpsSvcActivateResponse>(jsonString);

            return deserializedResponse;
        }
        catch (Exception ex)
        {
            _log.Error(ex, "GPS ActivateAsync failed with exception");
            throw;
        }
    }

    /// <summary>
    /// Posts to "/svc-increment". It is only reached through IssueCreditWithCardNumberAsync once
    /// the precheck status is "OK".
    /// </summary>
    private async Task<GpsSvcReloadResponse?> ReloadInternalAsync(GpsSvcReloadRequest request)
    {
        var serializedRequest = await GpsJsonSerializationHelper.SerializeAsync(request);

        try
        {
            var response = await _gpsClient.PostAsync("/svc-increment", serializedRequest);

            var jsonString = await response.Content.ReadAsStringAsync();

            var deserializedResponse = await GpsJsonSerializationHelper.DeserializeAsync<GpsSvcReloadResponse>(jsonString);

            return deserializedResponse;
        }
        catch (Exception ex)
        {
            _log.Error(ex, "GPS ReloadAsync failed with exception");
            throw;
        }
    }

    /// <summary>
    /// First half of the debit flow: posts to "/svc-preauth" and returns the reply, which may be
    /// null, for IssueDebitWithCardNumberAsync to check.
    /// </summary>
    private async Task<GpsSvcPreAuthResponse?> PreAuthInternalAsync(GpsSvcPreAuthRequest request)
    {
        var serializedRequest = await GpsJsonSerializationHelper.SerializeAsync(request);

        try
        {
            var response = await _gpsClient.PostAsync("/svc-preauth", serializedRequest);

            var jsonString = await response.Content.ReadAsStringAsync();

            var deserializedResponse = await GpsJsonSerializationHelper.DeserializeAsync<GpsSvcPreAuthResponse>(jsonString);

            return deserializedResponse;
        }
        catch (Exception ex)
        {
            _log.Error(ex, "GPS PreAuthAsync failed with exception");
            throw;
        }
    }

    /// <summary>
    /// Second half of the debit flow: posts to "/svc-postauth" with a request built from the
    /// accepted preauth reply.
    /// </summary>
    private async Task<GpsSvcCaptureResponse?> CaptureInternalAsync(GpsSvcCaptureRequest request)
    {
        var serializedRequest = await GpsJsonSerializationHelper.SerializeAsync(request);

        try
        {
            var response = await _gpsClient.PostAsync("/svc-postauth", serializedRequest);

            var jsonString = await response.Content.ReadAsStringAsync();

            var deserializedResponse = await GpsJsonSerializationHelper.DeserializeAsync<GpsSvcCaptureResponse>(jsonString);

            return deserializedResponse;
        }
        catch (Exception ex)
        {
            _log.Error(ex, "GPS CaptureAsync failed with exception");
            throw;
        }
    }

    /// <summary>
    /// Credits a card by number in two steps: precheck, then increment. A rejected precheck is
    /// reshaped into a reload response, so callers always get one result type whichever step
    /// stopped the flow.
    /// </summary>
    private async Task<GpsSvcReloadResponse?> IssueCreditWithCardNumberAsync(GpsSvcPreCheckRequest request)
    {
        var preCheckResponse = await PreCheckInternalAsync(request);

        // A null precheck stops the flow without an increment call. Callers treat the null as a
        // failure and throw.
        if (preCheckResponse == null)
        {
            return null;
        }

        if (!preCheckResponse.Status.Equals("OK", StringComparison.OrdinalIgnoreCase))
        {
            _log.Error("GPS IssueCreditWithCardNumberAsync failed during PreCheck - returning failure");

            // Copies the precheck fields, including ErrorCode and ErrorMessage, into the reload
            // response shape. The eighth argument is null because the precheck reply has no
            // matching value.
            return new GpsSvcReloadResponse(
                preCheckResponse.Status,
                preCheckResponse.ProviderId,
                preCheckResponse.ProviderName,
                preCheckResponse.TransactionTime,
                preCheckResponse.Balance,
                preCheckResponse.Currency,
                preCheckResponse.MaskedCardNumber,
                null,
                preCheckResponse.PaymentReference,
                preCheckResponse.AuthId,
                preCheckResponse.ErrorCode,
                preCheckResponse.ErrorMessage);
        }

        // The increment request uses both the original precheck request and its reply, so this
        // step has to follow a successful precheck.
        var gpsReloadRequest = new GpsSvcReloadRequest(request, preCheckResponse, _gpsGiftCardConfig);

        var gpsReloadResponse = await ReloadInternalAsync(gpsReloadRequest);

        return gpsReloadResponse;
    }

    /// <summary>
    /// A single post to "/svc-credit" keyed by the earlier payment reference, with no precheck. It
    /// is shared by sale reversals and refunds.
    /// </summary>
    private async Task<GpsSvcSaleReversalResponse?> IssueCreditWithPaymentReferenceAsync(GpsSvcSaleReversalRequest request)
    {
        var serializedRequest = await GpsJsonSerializationHelper.SerializeAsync(request);

        try
        {
            var response = await _gpsClient.PostAsync("/svc-credit", serializedRequest);

            var jsonString = await response.Content.ReadAsStringAsync();

            var deserializedResponse = await GpsJsonSerializationHelper.DeserializeAsync<GpsSvcSaleReversalResponse>(jsonString);

            return deserializedResponse;
        }
        catch (Exception ex)
        {
            _log.Error(ex, "GPS IssueCreditWithPaymentReferenceAsync failed with exception");
            throw;
        }
    }

    /// <summary>
    /// Debits a card in two steps: preauth, then capture. A rejected preauth is reshaped into a
    /// capture response, so callers map a single type.
    /// </summary>
    private async Task<GpsSvcCaptureResponse?> IssueDebitWithCardNumberAsync(GpsSvcPreAuthRequest request)
    {
        var preAuthResponse = await PreAuthInternalAsync(request);

        if (preAuthResponse == null)
        {
            return null;
        }

        // The status compare ignores case. Any value other than "OK" stops the flow before
        // capture.
        if (!preAuthResponse.Status.Equals("OK", StringComparison.OrdinalIgnoreCase))
        {
            _log.Error("GPS IssueDebitWithCardNumberAsync failed during PreCheck - returning failure");

            // Copies the preauth fields into the capture response shape. The positions passed as
            // null have no counterpart in the preauth reply.
            return new GpsSvcCaptureResponse(
                preAuthResponse.Status,
                preAuthResponse.ProviderId,
                preAuthResponse.ProviderName,
                preAuthResponse.TransactionTime,
                preAuthResponse.Balance,
                preAuthResponse.Currency,
                null,
                preAuthResponse.MaskedCardNumber,
                null,
                null,
                preAuthResponse.PaymentReference,
                preAuthResponse.AuthId,
                preAuthResponse.ErrorCode,
                preAuthResponse.ErrorMessage);
        }

        // The capture is built from the preauth request and its reply, so it can only follow a
        // preauth whose status was "OK".
        var captureRequest = new GpsSvcCaptureRequest(request, preAuthResponse, _gpsGiftCardConfig);

        var captureResponse = await CaptureInternalAsync(captureRequest);

        return captureResponse;
    }
}
