/*
 * Sends payment operations to GPS and turns each reply into a typed response. The operations are
 * sales, authorizations, refunds, reversals, authorization adjustments, captures, credits and the
 * storing of externally approved transactions. Each public method checks its inputs and builds a
 * request model from the caller's data and the GPS or payment configuration. It serializes that
 * model to JSON, sends it through the shared GpsClient and deserializes the response body. Sale
 * and authorization failures are logged and rethrown. The other operations log the failure and
 * return a response marked "ERROR_EXCEPTION", and the store calls return details with IsSuccess
 * set to false.
 */
namespace Norrotix.OnSitePayments.Providers.Gps;

using Norrotix.OnSitePayments.Common.Grpc;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Contracts.Payment;
using Norrotix.OnSitePayments.Providers.Gps.Communications;
using Norrotix.OnSitePayments.Providers.Gps.Extensions;
using Norrotix.OnSitePayments.Providers.Gps.Helpers;
using Norrotix.OnSitePayments.Providers.Gps.Models;
using Microsoft.Extensions.Options;
using NLog;
using System;
using System.Net.Http;
using System.Threading.Tasks;

public class GpsPaymentProvider
{
    private readonly GpsClient _gpsClient;
    /// <summary>
    /// Both configuration objects are taken from IOptions.Value once in the constructor and kept in
    /// fields, so every call on this instance uses the same snapshot.
    /// </summary>
    private readonly PaymentConfiguration _paymentConfig;
    private readonly GpsConfiguration _gpsConfig;
    private static readonly Logger _log = LogManager.GetCurrentClassLogger();

    public GpsPaymentProvider(GpsClient gpsClient, IOptions<PaymentConfiguration> paymentConfigOptions, IOptions<GpsConfiguration> gpsConfigOptions)
    {
        _gpsClient = gpsClient;
        _paymentConfig = paymentConfigOptions.Value;
        _gpsConfig = gpsConfigOptions.Value;
    }

    public async Task<GpsSubsequentPaymentResponse> SaleAsync(SaleRequest request)
    {
        // The null check on the nested request has to come first, because the next two guards read
        // CustomerId, PaymentReference and OfflineAuthId from it.
        GrpcGuard.IsNotNull(request.GpsSubsequentPaymentRequest, nameof(request.GpsSubsequentPaymentRequest));
        // A zero amount passes here, unlike the reversal, adjustment and capture paths, which
        // require an amount greater than zero.
        GrpcGuard.IsGreaterThanOrEqualToZero(request.TransactionAmount, nameof(request.TransactionAmount));
        GrpcGuard.IsNotNullOrWhiteSpace(request.GpsSubsequentPaymentRequest.CustomerId, nameof(request.GpsSubsequentPaymentRequest.CustomerId));
        // Either identifier is enough for the subsequent payment, and both field names are joined
        // into one name for the guard's message.
        GrpcGuard.AtLeastOneItemNotNullOrWhiteSpace([request.GpsSubsequentPaymentRequest.PaymentReference, request.GpsSubsequentPaymentRequest.OfflineAuthId], $"{nameof(request.GpsSubsequentPaymentRequest.PaymentReference)} and {nameof(request.GpsSubsequentPaymentRequest.OfflineAuthId)}");

        // Serialization sits outside the try, so an exception here reaches the caller without
        // being logged by this method.
        var jsonRequest = await GpsJsonSerializationHelper.SerializeAsync(new GpsSubsequentPaymentRequest(_gpsConfig, request));

        try
        {
            // The body is read and deserialized whatever the HTTP status is, and a null result
            // becomes an InvalidOperationException that the catch below logs and rethrows.
            return await GpsJsonSerializationHelper.DeserializeAsync<GpsSubsequentPaymentResponse>(
                await (await _gpsClient.PostAsync("/subsequent-payment", jsonRequest)).Content.ReadAsStringAsync()) ?? throw new InvalidOperationException("GPS response is null.");
        }
        catch (Exception ex)
        {
            _log.Error(ex, "Error making subsequent payment request to GPS");
            // A bare throw keeps the original exception and stack trace, so callers of SaleAsync
            // see the real failure rather than an error response.
            throw;
        }
    }

    /// <summary>
    /// The customer and reference identifiers arrive as separate arguments instead of inside the
    /// request, and they are guarded the same way as in SaleAsync.
    /// </summary>
    public async Task<GpsSubsequentPaymentResponse> AuthorizationAsync(AuthorizationRequest request, string customerId, string paymentReference, string offlineAuthId)
    {
        GrpcGuard.IsGreaterThanOrEqualToZero(request.TransactionAmount, nameof(request.TransactionAmount));
        GrpcGuard.IsNotNullOrWhiteSpace(customerId, nameof(customerId));
        GrpcGuard.AtLeastOneItemNotNullOrWhiteSpace([paymentReference, offlineAuthId], $"{nameof(paymentReference)} and {nameof(offlineAuthId)}");

        // The request goes to the same endpoint as a sale, and isAuthorization: true is what tells
        // the request model to build an authorization.
        var jsonRequest = await GpsJsonSerializationHelper.SerializeAsync(new GpsSubsequentPaymentRequest(_gpsConfig, request, customerId, paymentReference, offlineAuthId, isAuthorization: true));

        try
        {
            return await GpsJsonSerializationHelper.DeserializeAsync<GpsSubsequentPaymentResponse>(
                await (await _gpsClient.PostAsync("/subsequent-payment", jsonRequest)).Content.ReadAsStringAsync()) ?? throw new InvalidOperationException("GPS response is null.");
        }
        catch (Exception ex)
        {
            _log.Error(ex, "Error making subsequent payment request to GPS for authorization");
            throw;
        }
    }

    public async Task<GpsRefundResponse> RefundAsync(RefundRequest request)
    {
        // Only this guard runs outside the try, and anything it raises goes straight to the caller
        // instead of becoming an error response.
        GrpcGuard.IsNotNull(request.GpsOriginalTransactionDetails, nameof(request.GpsOriginalTransactionDetails));

        try
        {
            // Serialization and URL building sit inside the try, so a failure in either still ends
            // in the ERROR_EXCEPTION response below rather than an exception.
            var jsonRequest = await GpsJsonSerializationHelper.SerializeAsync(new GpsRefundRequest(request));
            var url = request.GetGpsRefundUrl();

            var gpsResponseMessage = await _gpsClient.PostAsync(url, jsonRequest);
            var refundResponse = await GpsJsonSerializationHelper.DeserializeAsync<GpsRefundResponse>(
                await gpsResponseMessage.Content.ReadAsStringAsync());
            if (refundResponse == null)
            {
                throw new InvalidOperationException("GPS response is null.");
            }

            // The status code is only logged, so a non-success status with a body that
            // deserializes is returned to the caller as it is.
            _log.Info($"GPS Refund returned status code ({gpsResponseMessage.StatusCode})");
            return refundResponse;
        }
        catch (Exception ex)
        {
            _log.Error(ex, "GPS RefundAsync failed with exception - returning failure");
            // HResult is sent as decimal text; for example, an InvalidOperationException from the
            // null-response check carries -2146233079, which becomes "-2146233079".
            return new GpsRefundResponse(
                "ERROR_EXCEPTION",
                ex.Message,
                ex.Message,
                ex.HResult.ToString(),
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty);
        }
    }

    public async Task<GpsReversalResponse> RefundReversalAsync(RefundReversalRequest request)
    {
        GrpcGuard.IsNotNullOrWhiteSpace(request.Invoice, nameof(request.Invoice));
        // The merchant and terminal identifiers are checked on every call rather than at
        // construction, because this request model is the one that needs them.
        GrpcGuard.IsNotNullOrWhiteSpace(_gpsConfig.GpsPaymentMerchantId, nameof(_gpsConfig.GpsPaymentMerchantId));
        GrpcGuard.IsNotNullOrWhiteSpace(_paymentConfig.TerminalId, nameof(_paymentConfig.TerminalId));

        try
        {
            var jsonRequest = await GpsJsonSerializationHelper.SerializeAsync(new GpsRefundReversalRequest(request, _gpsConfig, _paymentConfig));
            var gpsResponseMessage = await _gpsClient.PostAsync("/void-unreferenced-credit", jsonRequest);
            var reversalResponse = await GpsJsonSerializationHelper.DeserializeAsync<GpsReversalResponse>(
                await gpsResponseMessage.Content.ReadAsStringAsync());
            if (reversalResponse == null)
            {
                throw new InvalidOperationException("GPS response is null.");
            }

            _log.Info($"GPS Refund reversal returned status code ({gpsResponseMessage.StatusCode})");
            return reversalResponse;
        }
        catch (Exception ex)
        {
            _log.Error(ex, "GPS RefundReversalAsync failed with exception - returning failure");
            return new GpsReversalResponse("ERROR_EXCEPTION", ex.HResult.ToString(), ex.Message, ex.Message, string.Empty);
        }
    }

    public async Task<GpsReversalResponse> AuthorizationReversalAsync(AuthorizationReversalRequest request)
    {
        // The null check runs before the greater-than-zero check, so the comparison never sees a
        // missing amount.
        GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
        GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
        GrpcGuard.IsNotNullOrWhiteSpace(request.Invoice, nameof(request.Invoice));

        try
        {
            // The amount is checked above but not sent; the body is an empty reversal model, and
            // the invoice in the path identifies the payment.
            var jsonRequest = await GpsJsonSerializationHelper.SerializeAsync(new GpsReversalRequest());
            // The invoice is used as the GPS payment reference in the path and is inserted as
            // given.
            var gpsResponseMessage = await _gpsClient.PatchAsync($"/reversal/payment-ref/{request.Invoice}", jsonRequest);
            var reversalResponse = await GpsJsonSerializationHelper.DeserializeAsync<GpsReversalResponse>(
                await gpsResponseMessage.Content.ReadAsStringAsync());
            if (reversalResponse == null)
            {
                throw new InvalidOperationException("GPS response is null.");
            }

            _log.Info($"GPS Reversal returned status code ({gpsResponseMessage.StatusCode})");
            return reversalResponse;
        }
        catch (Exception ex)
        {
            _log.Error(ex, "GPS ReversalAsync failed with exception - returning failure");
            return new GpsReversalResponse("ERROR_EXCEPTION", ex.HResult.ToString(), ex.Message, ex.Message, string.Empty);
        }
    }

    public async Task<GpsAuthorizationAdjustmentResponse> AuthorizationAdjustmentAsync(AuthorizationReAuthRequest request)
    {
        GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
        GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
        GrpcGuard.IsNotNullOrWhiteSpace(request.Invoice, nameof(request.Invoice));

        try
        {
            var jsonRequest = await GpsJsonSerializationHelper.SerializeAsync(new GpsAuthorizationAdjustmentRequest(request));
            var gpsResponseMessage = await _gpsClient.PatchAsync($"/auth-adjustment/payment-ref/{request.Invoice}", jsonRequest);
            var authAdjustmentResponse = await GpsJsonSerializationHelper.DeserializeAsync<GpsAuthorizationAdjustmentResponse>(
                await gpsResponseMessage.Content.ReadAsStringAsync());
            if (authAdjustmentResponse == null)
            {
                throw new InvalidOperationException("GPS response is null.");
            }

            _log.Info($"GPS AuthorizationAdjustmentAsync returned status code ({gpsResponseMessage.StatusCode})");
            return authAdjustmentResponse;
        }
        catch (Exception ex)
        {
            _log.Error(ex, "GPS AuthorizationAdjustmentAsync failed with exception - returning failure");
            // Only the positions for the status, the HResult text and the message get values;
            // every other field of the adjustment response is left null.
            return new GpsAuthorizationAdjustmentResponse(null, null, "ERROR_EXCEPTION", null, null, ex.HResult.ToString(), null, null, null, null, null, null, ex.Message, ex.Message, null);
        }
    }

    public async Task<GpsCaptureResponse> AuthorizationCaptureAsync(AuthorizationCaptureRequest request)
    {
        GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
        GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
        GrpcGuard.IsNotNullOrWhiteSpace(request.Invoice, nameof(request.Invoice));

        try
        {
            var jsonRequest = await GpsJsonSerializationHelper.SerializeAsync(new GpsCaptureRequest(request));
            // A capture is a POST against the invoice's payment reference, while the adjustment
            // and reversal of an authorization use PATCH.
            var gpsResponseMessage = await _gpsClient.PostAsync($"/capture/payment-ref/{request.Invoice}", jsonRequest);
            var captureResponse = await GpsJsonSerializationHelper.DeserializeAsync<GpsCaptureResponse>(
                await gpsResponseMessage.Content.ReadAsStringAsync());
            if (captureResponse == null)
            {
                throw new InvalidOperationException("GPS response is null.");
            }

            _log.Info($"GPS capture returned status code ({gpsResponseMessage.StatusCode})");
            return captureResponse;
        }
        catch (Exception ex)
        {
            _log.Error(ex, "GPSAuthorizationCaptureAsync failed with exception - returning failure");
            return new GpsCaptureResponse("ERROR_EXCEPTION", ex.HResult.ToString(), ex.Message, ex.Message, string.Empty);
        }
    }

    public async Task<GpsRefundResponse> AuthorizationCaptureReversalAsync(AuthorizationCaptureReversalRequest request)
    {
        GrpcGuard.IsNotNull(request.TransactionAmount, nameof(request.TransactionAmount));
        GrpcGuard.IsGreaterThanZero(request.TransactionAmount, nameof(request.TransactionAmount));
        GrpcGuard.IsNotNullOrWhiteSpace(request.Invoice, nameof(request.Invoice));

        try
        {
            // A captured authorization is reversed as a credit, reusing the refund request model
            // and the refund response type.
            var jsonRequest = await GpsJsonSerializationHelper.SerializeAsync(new GpsRefundRequest(request));
            var gpsResponseMessage = await _gpsClient.PostAsync($"/credit/payment-ref/{request.Invoice}", jsonRequest);
            var reversalResponse = await GpsJsonSerializationHelper.DeserializeAsync<GpsRefundResponse>(
                await gpsResponseMessage.Content.ReadAsStringAsync());
            if (reversalResponse == null)
            {
                throw new InvalidOperationException("GPS response is null.");
            }

            _log.Info($"GPS AuthorizationCaptureReversal returned status code ({gpsResponseMessage.StatusCode})");
            return reversalResponse;
        }
        catch (Exception ex)
        {
            _log.Error(ex, "GPS AuthorizationCaptureReversalAsync failed with exception - returning failure");
            return new GpsRefundResponse(
                "ERROR_EXCEPTION",
                ex.Message,
                ex.Message,
                ex.HResult.ToString(),
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty);
        }
    }

    /// <summary>
    /// The three overloads differ only in how the request model is built, and they all share one
    /// internal method for the HTTP call and the result mapping.
    /// </summary>
    public async Task<GpsPaymentTransactionDetails> StoreApprovedResultToGpsAsync(SaleRequest saleRequest, Common.Models.ProviderSaleResponse saleResponse, string? offlineAuthId = null, string? gpsPaymentReference = null)
    {
        var gpsRequest = new GpsStoreExternalTransactionRequest(_gpsConfig, saleRequest, saleResponse, offlineAuthId);
        return await StoreApprovedResultToGpsInternalAsync(gpsRequest, gpsPaymentReference);
    }

    public async Task<GpsPaymentTransactionDetails> StoreApprovedResultToGpsAsync(AuthorizationRequest authRequest, Common.Models.ProviderAuthorizationResponse providerAuthResponse, string? offlineAuthId = null, string? gpsPaymentReference = null)
    {
        var gpsRequest = new GpsStoreExternalTransactionRequest(_gpsConfig, authRequest, providerAuthResponse, offlineAuthId);
        return await StoreApprovedResultToGpsInternalAsync(gpsRequest, gpsPaymentReference);
    }

    /// <summary>
    /// This overload passes no GPS payment reference, so the internal method always creates a new
    /// stored transaction for it.
    /// </summary>
    public async Task<GpsPaymentTransactionDetails> StoreApprovedResultToGpsAsync(TransactionInquiryRequest request, Common.Models.ProviderTransactionInquiryResponse response)
    {
        var gpsRequest = new GpsStoreExternalTransactionRequest(_gpsConfig, request, response);
        return await StoreApprovedResultToGpsInternalAsync(gpsRequest);
    }

    private async Task<GpsPaymentTransactionDetails> StoreApprovedResultToGpsInternalAsync(GpsStoreExternalTransactionRequest gpsRequest, string? gpsPaymentReference = null)
    {
        try
        {
            var serializedRequest = await GpsJsonSerializationHelper.SerializeAsync(gpsRequest);
            HttpResponseMessage httpResponse;

            // A null, empty or whitespace-only reference counts as absent, and a new record is
            // created instead of an existing one being patched.
            if (!string.IsNullOrWhiteSpace(gpsPaymentReference))
            {
                _log.Debug($"Updating existing stored approval: {gpsPaymentReference}.");
                httpResponse = await _gpsClient.PatchAsync($"/external-payment-txn/payment-ref/{gpsPaymentReference}", serializedRequest);
            }
            else
            {
                _log.Debug("Creating new stored approval.");
                httpResponse = await _gpsClient.PostAsync("/external-payment-txn", serializedRequest);
            }

            // Unlike the other operations, this path rejects a non-success status before reading
            // the body, and the catch turns that into IsSuccess = false.
            if (!httpResponse.IsSuccessStatusCode)
            {
                throw new InvalidOperationException("GPS response is not success.");
            }

            var gpsResponse = await GpsJsonSerializationHelper.DeserializeAsync<GpsStoreExternalTransactionResponse>(
                await httpResponse.Content.ReadAsStringAsync());
            if (gpsResponse == null)
            {
                throw new InvalidOperationException("GPS response is null.");
            }

            // Only the payment reference is copied from the GPS reply, and callers can pass it
            // back later as gpsPaymentReference to update the same record.
            return new GpsPaymentTransactionDetails
            {
                IsSuccess = true,
                PaymentReference = gpsResponse.PaymentReference
            };
        }
        catch (Exception ex)
        {
            _log.Error(ex, "MakeGlobalPaymentStoreExternalTransaction failed with exception");
            // Every exception in this method, including a non-success status or a null body,
            // becomes a failed result with the message, and none is rethrown.
            return new GpsPaymentTransactionDetails
            {
                IsSuccess = false,
                ErrorMessage = ex.Message
            };
        }
    }
}
