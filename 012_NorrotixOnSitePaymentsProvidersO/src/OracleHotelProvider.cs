/*
 * Connects the hotel-provider interface to a remote hotel REST API. Five public operations either
 * look up reservations or post room charges, refunds and voids; each pairs its gRPC request with a
 * request type in a RequestMap and passes it to SendRequestAsync. SendRequestAsync sets up the
 * shared HttpClient, attaches a bearer token obtained through the memory cache, has CreateRequest
 * build the URI and body, and turns the HTTP reply into a typed DTO or an exception. A matching
 * Handle method maps the DTO back into a gRPC response. Failures reach callers as RpcException,
 * NotFound for missing reservations and Unavailable for the rest.
 */
using System.Net;
using System.Net.Http.Headers;
using Norrotix.OnSitePayments.Common.ErrorMessages;
using Norrotix.OnSitePayments.Common.Extensions.Hotels;
using Norrotix.OnSitePayments.Common.Grpc;
using Norrotix.OnSitePayments.Common.Helpers;
using Norrotix.OnSitePayments.Common.Helpers.Hotels;
using Norrotix.OnSitePayments.Common.Interfaces;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Contracts.CustomTypes;
using Norrotix.OnSitePayments.Contracts.Hotel;
using Norrotix.OnSitePayments.Providers.Oracle.Constants;
using Norrotix.OnSitePayments.Providers.Oracle.Dto;
using Norrotix.OnSitePayments.Providers.Oracle.Extensions;
using Norrotix.OnSitePayments.Providers.Oracle.Helpers;
using Grpc.Core;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Options;
using NLog;
using System.Net.Http.Json;

namespace Norrotix.OnSitePayments.Providers.Oracle;

/// <summary>
/// Provider implementation for Oracle hotel system integration.
/// </summary>
public class OracleHotelProvider : IHotelProvider
{
    /// <summary>
    /// Logger instance for this class.
    /// </summary>
    private static readonly Logger _log = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Handed to the auth helper on every request, together with the client and configuration, so
    /// an access token can be reused between calls.
    /// </summary>
    private IMemoryCache cache;
    /// <summary>
    /// Holds the base URL, app key and cashier id that the request builders read; SendRequestAsync
    /// receives it as a parameter instead of reading this field directly.
    /// </summary>
    private readonly OracleHotelConfiguration _providerConfig;
    /// <summary>
    /// Injected client shared by all calls; SendRequestAsync rewrites its BaseAddress, timeout and
    /// default Accept and Authorization headers on every request before sending.
    /// </summary>
    private HttpClient httpClient;

    /// <summary>
    /// Initializes a new instance of OracleHotelProvider.
    /// </summary>
    /// <param name="configOptions">Configuration options for Oracle provider.</param>
    public OracleHotelProvider(IOptions<OracleHotelConfiguration> configOptions, IMemoryCache cache, HttpClient httpClient)
    {
        this.cache = cache;
        this.httpClient = httpClient;

        // IOptions<T>.Value is read once here, so every request made by this instance uses the
        // configuration as it stood at construction.
        _providerConfig = configOptions.Value;
    }

    public async Task<ListReservationsResponse> ListReservationsAsync(ListReservationsRequest request, HotelDefinition hotel)
    {
        // Runs outside the try block, so a missing provider hotel id is reported by the guard
        // itself and is not rewrapped as Unavailable by the catch below; the same holds in every
        // public method.
        GrpcGuard.IsNotNullOrWhiteSpace(hotel.ProviderHotelId, "ProviderHotelId");

        try
        {
            // The request type chosen here must match the cast CreateRequest applies to
            // requestMap.Request; a mismatch would throw InvalidCastException inside the try and
            // come back as Unavailable.
            RequestMap requestMap = new RequestMap(RequestConstants.RequestType.ListReservations, request);
            ReservationsGetResponse reservationsGetResponse = await SendRequestAsync<ReservationsGetResponse>(requestMap, hotel, _providerConfig);

            return HandleReservationsGetResponse(reservationsGetResponse, hotel);
        }
        catch (Exception exception)
        {
            // There is no NotFound filter in this method, so a 404, which SendRequestAsync raises
            // as NotFound, reaches the caller as Unavailable with that exception's message.
            _log.Error(exception, "Failed to list reservations.");
            // Any failure, including the RpcException raised for an unreadable body, a timeout
            // turned into IOException, or a mapping error, is rewrapped as Unavailable carrying
            // only the original message; the full exception is logged just before.
            throw GrpcResponse.RpcException(StatusCode.Unavailable, HotelErrorMessages.UnavailableHotelProvider("Oracle", exception.Message));
        }
    }

    public async Task<GetReservationResponse> GetReservationAsync(GetReservationRequest request, HotelDefinition hotel)
    {
        GrpcGuard.IsNotNullOrWhiteSpace(hotel.ProviderHotelId, "ProviderHotelId");

        try
        {
            RequestMap requestMap = new RequestMap(RequestConstants.RequestType.GetReservation, request);
            ReservationGetResponse reservationGetResponse = await SendRequestAsync<ReservationGetResponse>(requestMap, hotel, _providerConfig);

            // HandleReservationGetResponse throws NotFound itself when the reply has no
            // reservation list; that exception lands in the filter below and is rethrown with the
            // same reservation-specific message.
            return HandleReservationGetResponse(request, reservationGetResponse, hotel);
        }
        catch (RpcException rpcException) when (rpcException.StatusCode == StatusCode.NotFound)
        {
            // The filter catches only NotFound, which comes from a 404 in SendRequestAsync or from
            // the handler above; it replaces the bare request-type detail with a message naming
            // the reservation id and hotel.
            throw GrpcResponse.RpcException(StatusCode.NotFound, HotelErrorMessages.NotFoundHotelReservation(request.ReservationId, hotel.Name));
        }
        catch (Exception exception)
        {
            _log.Error(exception, "Failed to get reservation.");
            throw GrpcResponse.RpcException(StatusCode.Unavailable, HotelErrorMessages.UnavailableHotelProvider("Oracle", exception.Message));
        }
    }

    public async Task<RoomChargePaymentResponse> RoomChargePaymentAsync(RoomChargePaymentRequest request, HotelDefinition hotel)
    {
        GrpcGuard.IsNotNullOrWhiteSpace(hotel.ProviderHotelId, "ProviderHotelId");

        try
        {
            RequestMap requestMap = new RequestMap(RequestConstants.RequestType.Payment, request);
            // Payment, refund and both voids post to the same billing-charges endpoint and expect
            // a BillingChargesPostResponse; only the request type, and with it the refund flag
            // chosen in CreateRequest, differs.
            BillingChargesPostResponse postResponse = await SendRequestAsync<BillingChargesPostResponse>(requestMap, hotel, _providerConfig);

            return HandlePaymentResponse(request, postResponse, hotel);
        }
        catch (RpcException rpcException) when (rpcException.StatusCode == StatusCode.NotFound)
        {
            throw GrpcResponse.RpcException(StatusCode.NotFound, HotelErrorMessages.NotFoundHotelReservation(request.ReservationId, hotel.Name));
        }
        catch (Exception exception)
        {
            _log.Error(exception, "Failed to perform room charge payment.");
            throw GrpcResponse.RpcException(StatusCode.Unavailable, HotelErrorMessages.UnavailableHotelProvider("Oracle", exception.Message));
        }
    }

    public async Task<RoomChargeRefundResponse> RoomChargeRefundAsync(RoomChargeRefundRequest request, HotelDefinition hotel)
    {
        GrpcGuard.IsNotNullOrWhiteSpace(hotel.ProviderHotelId, "ProviderHotelId");

        try
        {
            // Refund requests are posted with the refund flag set to true.
            RequestMap requestMap = new RequestMap(RequestConstants.RequestType.Refund, request);
            BillingChargesPostResponse postResponse = await SendRequestAsync<BillingChargesPostResponse>(requestMap, hotel, _providerConfig);

            return HandleRefundResponse(request, postResponse, hotel);
        }
        catch (RpcException rpcException) when (rpcException.StatusCode == StatusCode.NotFound)
        {
            throw GrpcResponse.RpcException(StatusCode.NotFound, HotelErrorMessages.NotFoundHotelReservation(request.ReservationId, hotel.Name));
        }
        catch (Exception exception)
        {
            _log.Error(exception, "Failed to perform room charge refund.");
            throw GrpcResponse.RpcException(StatusCode.Unavailable, HotelErrorMessages.UnavailableHotelProvider("Oracle", exception.Message));
        }
    }

    public async Task<RoomChargeVoidResponse> RoomChargePaymentVoidAsync(RoomChargePaymentVoidRequest request, HotelDefinition hotel)
    {
        GrpcGuard.IsNotNullOrWhiteSpace(hotel.ProviderHotelId, "ProviderHotelId");

        try
        {
            // A payment void is posted with the refund flag true, like a refund.
            RequestMap requestMap = new RequestMap(RequestConstants.RequestType.PaymentVoid, request);
            BillingChargesPostResponse postResponse = await SendRequestAsync<BillingChargesPostResponse>(requestMap, hotel, _providerConfig);

            return HandlePaymentVoidResponse(request, postResponse, hotel);
        }
        catch (RpcException rpcException) when (rpcException.StatusCode == StatusCode.NotFound)
        {
            throw GrpcResponse.RpcException(StatusCode.NotFound, HotelErrorMessages.NotFoundHotelReservation(request.ReservationId, hotel.Name));
        }
        catch (Exception exception)
        {
            _log.Error(exception, "Failed to perform room charge void.");
            throw GrpcResponse.RpcException(StatusCode.Unavailable, HotelErrorMessages.UnavailableHotelProvider("Oracle", exception.Message));
        }
    }

    public async Task<RoomChargeVoidResponse> RoomChargeRefundVoidAsync(RoomChargeRefundVoidRequest request, HotelDefinition hotel)
    {
        GrpcGuard.IsNotNullOrWhiteSpace(hotel.ProviderHotelId, "ProviderHotelId");

        try
        {
            // A refund void is posted with the refund flag false, like a payment.
            RequestMap requestMap = new RequestMap(RequestConstants.RequestType.RefundVoid, request);
            BillingChargesPostResponse postResponse = await SendRequestAsync<BillingChargesPostResponse>(requestMap, hotel, _providerConfig);

            return HandleRefundVoidResponse(request, postResponse, hotel);
        }
        catch (RpcException rpcException) when (rpcException.StatusCode == StatusCode.NotFound)
        {
            throw GrpcResponse.RpcException(StatusCode.NotFound, HotelErrorMessages.NotFoundHotelReservation(request.ReservationId, hotel.Name));
        }
        catch (Exception exception)
        {
            _log.Error(exception, "Failed to perform room charge void.");
            throw GrpcResponse.RpcException(StatusCode.Unavailable, HotelErrorMessages.UnavailableHotelProvider("Oracle", exception.Message));
        }
    }

    public Task<SendTransactionDetailsResponse> SendTransactionDetailsAsync(SendTransactionDetailsRequest request, HotelDefinition hotel)
    {
        // Makes no remote call and ignores both arguments; callers get an empty, already completed
        // response.
        return Task.FromResult(new SendTransactionDetailsResponse());
    }

    private async Task<T> SendRequestAsync<T>(RequestMap requestMap, HotelDefinition hotel, OracleHotelConfiguration configuration)
    {
        // Client settings are applied on every call and before the token lookup, which receives
        // this same client.
        httpClient.BaseAddress = new Uri(configuration.BaseUrl);
        // The timeout set here is the value the TaskCanceledException handler below reports when
        // the send does not finish in time.
        httpClient.SetTimeout(10, null);

        // Get the access token from the cache or Oracle
        var accessToken = await OracleAuthHelper.GetAccessTokenAsync(cache, httpClient, configuration);

        // These defaults apply to every later request sent through this client, not only to the
        // message built below.
        httpClient.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
        httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", accessToken);

        // Create and send the request
        HttpRequestMessage request = CreateRequest(requestMap, hotel, configuration);

        HttpResponseMessage httpResponse;

        try
        {
            _log.Info($"Sending request to Oracle");
            httpResponse = await httpClient.SendAsync(request);
        }
        catch (TaskCanceledException)
        {
            // HttpClient signals its own timeout as TaskCanceledException; rethrowing it as
            // IOException lets the public methods' general catch report it as Unavailable.
            _log.Error($"Failed to receive a response within the configured timeout period of, {httpClient.Timeout}s.");
            throw new IOException($"Failed to receive a response within the configured timeout period of, {httpClient.Timeout}s.");
        }

        _log.Info($"SendRequestAsync status code : {httpResponse.StatusCode}");

        // The body is read for every status because both the success path and the error paths
        // below parse it.
        string responseContent = await httpResponse.Content.ReadAsStringAsync();

        if (httpResponse.IsSuccessStatusCode)
        {
            // A body that deserializes to null counts as an invalid reply; this RpcException is
            // not NotFound, so the public methods rewrap it as Unavailable.
            T? deserializedObj = ResponseHelper.DeserializeResponse<T>(responseContent);

            if (deserializedObj is null)
            {
                _log.Error($"Failed to deserialize response: " + responseContent);
                throw new RpcException(new Status(StatusCode.Unavailable, "Oracle host response is invalid."));
            }

            return deserializedObj;
        }

        // A 404 becomes NotFound with only the request type as detail; public methods that filter
        // on NotFound swap that detail for their own message.
        if (httpResponse.StatusCode is HttpStatusCode.NoContent or HttpStatusCode.NotFound)
        {
            throw new RpcException(new Status(StatusCode.NotFound, $"{requestMap.RequestType}"));
        }

        // Any other non-success status ends in IOException; the message includes the structured
        // API error's diagnostics when the body parses as one.
        ApiError? error = ErrorHelper.GetApiError(responseContent);

        if (error == null)
        {
            // Fallback text for a body that is not a structured error: the code tries to
            // deserialize the body as a string, and if that fails the message ends with an empty
            // response part.
            var firstOutOfBoundsOfValue = "";
            try
            {
                firstOutOfBoundsOfValue = await SerializationHelper.DeserializeAsync<string>(responseContent);
            }
            catch (Exception ex)
            {
                _log.Warn(ex, "Failed to deserialize response from Oracle after an unsuccessful call.");
            }
            throw new IOException($"Failed to send request to Oracle. Status code : {httpResponse.StatusCode}. Response : {firstOutOfBoundsOfValue}");
        }
        else
        {
            throw new IOException($"Failed to send request to Oracle. Status code : {httpResponse.StatusCode}. Api Error Response : {error.GetDiagnostics()}");
        }
    }

    /// <summary>
    /// Creates an HttpRequestMessage for given json, uri and http method.
    /// </summary>
    private static HttpRequestMessage CreateHttpRequestMessage(object? requestContent, HotelDefinition hotel, OracleHotelConfiguration configuration, string uri, HttpMethod httpMethod)
    {
        HttpRequestMessage request = new HttpRequestMessage(httpMethod, uri);

        // Add request body for POST requests
        if (requestContent != null)
        {
            // Serialized without indentation, the same setting CreatePostBillingChargesRequest
            // passes by name when it logs the body.
            var contentJson = SerializationHelper.Serialize(requestContent, false);
            var stringContent = new StringContent(contentJson, System.Text.Encoding.UTF8, "application/json");

            request.Content = stringContent;
        }

        // Per-request headers carry the provider hotel id and app key; the bearer token and Accept
        // header come from the client's defaults instead.
        request.AddRequestHeaders(hotel.ProviderHotelId, configuration.AppKey);

        return request;
    }

    private static HttpRequestMessage CreateRequest(RequestMap requestMap, HotelDefinition hotel, OracleHotelConfiguration configuration)
    {
        HttpRequestMessage request;

        // Each case casts requestMap.Request to the type its public method stored with that
        // request type; a mismatch throws InvalidCastException and an unlisted type throws
        // ArgumentException, and callers report both as Unavailable.
        switch (requestMap.RequestType)
        {
            case RequestConstants.RequestType.ListReservations:
                request = CreateListReservationsRequest(configuration, hotel, (ListReservationsRequest)requestMap.Request);
                break;

            case RequestConstants.RequestType.GetReservation:
                request = CreateGetReservationRequest(configuration, hotel, (GetReservationRequest)requestMap.Request);
                break;

            case RequestConstants.RequestType.Payment:
                // The four charge-posting cases call one overloaded name; the compiler picks the
                // overload from the cast type, and that overload fixes the refund flag.
                request = CreatePostBillingChargesRequest(configuration, hotel, (RoomChargePaymentRequest)requestMap.Request);
                break;

            case RequestConstants.RequestType.Refund:
                request = CreatePostBillingChargesRequest(configuration, hotel, (RoomChargeRefundRequest)requestMap.Request);
                break;

            case RequestConstants.RequestType.PaymentVoid:
                request = CreatePostBillingChargesRequest(configuration, hotel, (RoomChargePaymentVoidRequest)requestMap.Request);
                break;

            case RequestConstants.RequestType.RefundVoid:
                request = CreatePostBillingChargesRequest(configuration, hotel, (RoomChargeRefundVoidRequest)requestMap.Request);
                break;

            default:
                throw new ArgumentException($"Invalid request type: {requestMap.RequestType}");
        }

        return request;
    }

    private static HttpRequestMessage CreateGetReservationRequest(OracleHotelConfiguration configuration, HotelDefinition hotel, GetReservationRequest request)
    {
        // GET with no body; the reservation id is carried in the URI.
        string uri = UriHelper.GetGetReservationUri(configuration.BaseUrl, hotel.ProviderHotelId, request.ReservationId);
        _log.Info("Oracle get reservation URI: " + uri);

        return CreateHttpRequestMessage(null, hotel, configuration, uri, HttpMethod.Get);
    }

    private static HttpRequestMessage CreateListReservationsRequest(OracleHotelConfiguration configuration, HotelDefinition hotel, ListReservationsRequest request)
    {
        // Names, room number and room key id are all handed to UriHelper, which turns them into
        // the search URI.
        string uri = UriHelper.GetListReservationsUri(configuration.BaseUrl, hotel.ProviderHotelId,
            request.FirstName, request.LastName, request.RoomNumber, request.RoomKeyId);

        _log.Info("Oracle list reservations URI: " + uri);

        return CreateHttpRequestMessage(null, hotel, configuration, uri, HttpMethod.Get);
    }

    private static HttpRequestMessage CreatePostBillingChargesRequest(OracleHotelConfiguration configuration, HotelDefinition hotel, string reservationId,
        DecimalValue chargeAmount, DecimalValue tipAmount, HotelTransaction transaction, bool isRefund = false)
    {
        // Shared path for all four charge operations; the refund flag is passed on to
        // RequestHelper.GetBillingCharges and is the only input that differs between a payment and
        // a refund of the same amount.
        string uri = UriHelper.GetPostBillingChargesUri(configuration.BaseUrl, hotel.ProviderHotelId, reservationId);

        BillingChargesRequest postBillingChargesRequest = GetBillingChargesRequest(configuration, chargeAmount, tipAmount, transaction, hotel, isRefund);
        // The full request body is written to the info log for every posting.
        _log.Info($"Oracle post billing charges URI: {uri}. Body: {SerializationHelper.Serialize(postBillingChargesRequest, format: false)}, For Refund: {isRefund}");

        return CreateHttpRequestMessage(postBillingChargesRequest, hotel, configuration, uri, HttpMethod.Post);
    }

    private static HttpRequestMessage CreatePostBillingChargesRequest(OracleHotelConfiguration configuration, HotelDefinition hotel, RoomChargeRefundRequest request)
    {
        // Flag mapping across the overloads: Payment gives false (default), Refund gives true,
        // PaymentVoid gives true, RefundVoid gives false.
        return CreatePostBillingChargesRequest(configuration, hotel, request.ReservationId, request.Amount, request.TipAmount, request.Transaction, true);
    }

    private static HttpRequestMessage CreatePostBillingChargesRequest(OracleHotelConfiguration configuration, HotelDefinition hotel, RoomChargePaymentVoidRequest request)
    {
        return CreatePostBillingChargesRequest(configuration, hotel, request.ReservationId, request.Amount, request.TipAmount, request.Transaction, isRefund: true);
    }

    private static HttpRequestMessage CreatePostBillingChargesRequest(OracleHotelConfiguration configuration, HotelDefinition hotel, RoomChargeRefundVoidRequest request)
    {
        return CreatePostBillingChargesRequest(configuration, hotel, request.ReservationId, request.Amount, request.TipAmount, request.Transaction, isRefund: false);
    }

    private static HttpRequestMessage CreatePostBillingChargesRequest(OracleHotelConfiguration configuration, HotelDefinition hotel, RoomChargePaymentRequest request)
    {
        // Relies on the default isRefund value of false.
        return CreatePostBillingChargesRequest(configuration, hotel, request.ReservationId, request.Amount, request.TipAmount, request.Transaction);
    }

    private static BillingChargesRequest GetBillingChargesRequest(
            OracleHotelConfiguration configuration,
            DecimalValue chargeAmount,
            DecimalValue tipAmount,
            HotelTransaction transaction,
            HotelDefinition hotel,
            bool isRefund = false)
    {
        // Nests the cashier id from configuration, the charge lines built from amount, tip,
        // transaction and hotel, and a literal true into the request DTO.
        BillingChargesRequest req = new BillingChargesRequest(
            new(
                configuration.CashierId,
                RequestHelper.GetBillingCharges(chargeAmount, tipAmount, transaction, hotel, isRefund),
                true));

        return req;
    }

    private static ListReservationsResponse HandleReservationsGetResponse(ReservationsGetResponse reservationsGetResponse, HotelDefinition hotel)
    {
        ListReservationsResponse response = new ListReservationsResponse();

        // Emptiness is judged by TotalResults, not by the list; a reply with TotalResults 0 yields
        // an empty Results list even if entries are present.
        bool isEmpty = reservationsGetResponse.ReservationsInfo == null || reservationsGetResponse.ReservationsInfo.TotalResults == 0;

        if (isEmpty) return response;

        // The null-forgiving operator relies on the check above; each entry is mapped on its own
        // with the hotel name and added in the provider's order.
        foreach (var reservationInfo in reservationsGetResponse.ReservationsInfo!.ReservationInfo)
        {
            Reservation reservationResponse =
                ReservationMappingHelper.MapOracleReservationInfoToOpsReservation(reservationInfo, hotel.Name);

            response.Results.Add(reservationResponse);
        }

        return response;
    }

    private static GetReservationResponse HandleReservationGetResponse(GetReservationRequest request, ReservationGetResponse reservationGetResponse, HotelDefinition hotel)
    {
        GetReservationResponse response = new GetReservationResponse();

        // A missing Reservations block or missing list is reported as NotFound rather than as an
        // invalid reply.
        if (reservationGetResponse.Reservations?.ReservationInfo == null)
        {
            throw GrpcResponse.RpcException(StatusCode.NotFound, HotelErrorMessages.NotFoundHotelReservation(request.ReservationId, hotel.Name));
        }

        // With more than one match only the first is returned, after a warning; an empty but
        // non-null list reaches First() and throws InvalidOperationException, which
        // GetReservationAsync reports as Unavailable.
        if (reservationGetResponse.Reservations.ReservationInfo.Count > 1)
        {
            _log.Warn($"Multiple reservations found for request, {request.ReservationId}, at hotel, {hotel.Name}. Returning the first one. Reservations found: {reservationGetResponse.Reservations.ReservationInfo.Count}");
        }

        Reservation reservation =
            ReservationMappingHelper.MapOracleReservationToOpsReservation(reservationGetResponse.Reservations.ReservationInfo.First(), hotel.Name);

        response.Reservation = reservation;

        return response;
    }

    private static RoomChargePaymentResponse HandlePaymentResponse(RoomChargePaymentRequest request, BillingChargesPostResponse billingChargesPostResponse, HotelDefinition hotel)
    {
        // The four response handlers differ only in the response type the factory lambda builds;
        // result code and reference come from HandleRoomChargeResponse.
        return HandleRoomChargeResponse<RoomChargePaymentRequest, RoomChargePaymentResponse>(
            request,
            billingChargesPostResponse,
            hotel,
            (result, reference) => new RoomChargePaymentResponse
            {
                Result = result,
                Reference = reference
            }
        );
    }

    private static RoomChargeRefundResponse HandleRefundResponse(RoomChargeRefundRequest request, BillingChargesPostResponse billingChargesPostResponse, HotelDefinition hotel)
    {
        return HandleRoomChargeResponse<RoomChargeRefundRequest, RoomChargeRefundResponse>(
            request,
            billingChargesPostResponse,
            hotel,
            (result, reference) => new RoomChargeRefundResponse
            {
                Result = result,
                Reference = reference
            }
        );
    }

    private static RoomChargeVoidResponse HandlePaymentVoidResponse(RoomChargePaymentVoidRequest request, BillingChargesPostResponse billingChargesPostResponse, HotelDefinition hotel)
    {
        return HandleRoomChargeResponse<RoomChargePaymentVoidRequest, RoomChargeVoidResponse>(
            request,
            billingChargesPostResponse,
            hotel,
            (result, reference) => new RoomChargeVoidResponse
            {
                Result = result,
                Reference = reference
            }
        );
    }

    private static RoomChargeVoidResponse HandleRefundVoidResponse(RoomChargeRefundVoidRequest request, BillingChargesPostResponse billingChargesPostResponse, HotelDefinition hotel)
    {
        return HandleRoomChargeResponse<RoomChargeRefundVoidRequest, RoomChargeVoidResponse>(
            request,
            billingChargesPostResponse,
            hotel,
            (result, reference) => new RoomChargeVoidResponse
            {
                Result = result,
                Reference = reference
            }
        );
    }

    private static TResponse HandleRoomChargeResponse<TRequest, TResponse>(
        TRequest request,
        BillingChargesPostResponse billingChargesPostResponse,
        HotelDefinition hotel,
        Func<RoomChargeResponseCodes, string?, TResponse> responseFactory)
        where TResponse : class
        where TRequest : class
    {
        // TRequest is constrained only to class, so ReservationId, Amount and TipAmount are read
        // by reflection, and only for the log lines; a missing property gives null and the log
        // shows an empty value.
        string? reservationId = (string?)request.GetType().GetProperty("ReservationId")?.GetValue(request);
        DecimalValue? chargeAmount = request.GetType().GetProperty("Amount")?.GetValue(request) as DecimalValue;
        DecimalValue? tipAmount = request.GetType().GetProperty("TipAmount")?.GetValue(request) as DecimalValue;

        // An empty or missing postings list is reported as a failure result, not thrown. The
        // caller gets a normal response with a failure code and an empty reference, so nothing
        // reaches the catch blocks in the public methods.
        if (billingChargesPostResponse.Postings == null || billingChargesPostResponse.Postings.Count == 0)
        {
            _log.Error($"No postings were returned for request, {reservationId}, at hotel, {hotel.Name}. We will interpret this as a failure to charge the room.");
            return responseFactory(RoomChargeResponseCodes.Declined, string.Empty);
        }

        // GetSuccessfulPostingReference is called twice, once for the log and once for the
        // response. Two postings with references A and B give Approved with A.
        _log.Info($"Successfully charged room. Reservation Id, {reservationId}, at hotel, {hotel.Name}, for amount, {chargeAmount?.ToDecimalString()}, and tip amount, {tipAmount?.ToDecimalString()}. Posting reference: {GetSuccessfulPostingReference(billingChargesPostResponse)}");
        return responseFactory(RoomChargeResponseCodes.Approved, GetSuccessfulPostingReference(billingChargesPostResponse));
    }

    private static string? GetSuccessfulPostingReference(BillingChargesPostResponse billingChargesPostResponse)
    {
        var posting = billingChargesPostResponse.Postings;

        // Null gives a null reference, while an empty list would make First() throw;
        // HandleRoomChargeResponse prevents that by checking the count before calling.
        if (posting == null)
        {
            return null;
        }

        return posting.First().Reference;
    }
}
