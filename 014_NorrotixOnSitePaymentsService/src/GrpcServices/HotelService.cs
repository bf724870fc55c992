/*
 * Serves hotel operations over gRPC by combining the hotel list from the bound HotelConfiguration
 * with calls to the injected IHotelProvider. ListHotels answers straight from configuration and
 * never touches the provider. Every other handler first validates its request with GrpcGuard, and
 * the transactional ones also use HotelTransactionValidationHelper. Each then resolves the hotel
 * definition for request.HotelId from configuration and passes the request and that definition to
 * the provider. The configuration is read once in the constructor and shared by all handlers of
 * the instance. Validation always precedes the hotel lookup, so malformed ids are caught before
 * configuration is searched.
 */
using Norrotix.OnSitePayments.Common.Extensions.Hotels;
using Norrotix.OnSitePayments.Common.Grpc;
using Norrotix.OnSitePayments.Common.Interfaces;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Contracts.Hotel;
using Norrotix.OnSitePayments.Service.Attributes;
using Norrotix.OnSitePayments.Service.Authorization;
using Norrotix.OnSitePayments.Service.Helpers;
using Grpc.Core;
using Microsoft.Extensions.Options;

namespace Norrotix.OnSitePayments.Service.GrpcServices;

/// <summary>
/// Represents the hotel gRPC service implementation.
/// This class handles hotel related gRPC requests.
/// </summary>
[GrpcService]
[BasicAuthorization]
public class HotelService : HotelContract.HotelContractBase
{
    #region Fields

    /// <summary>
    /// Provider that performs reservation lookups and room charge operations. Each call hands it
    /// the hotel definition resolved here along with the request.
    /// </summary>
    private readonly IHotelProvider _hotelProvider;
    /// <summary>
    /// Configuration object holding the configured hotels. GetHotelById searches it, and ListHotels
    /// copies its Hotels into responses.
    /// </summary>
    private readonly HotelConfiguration _hotelConfig;

    #endregion

    #region Public Methods

    /// <summary>
    /// Initializes a new instance of the <see cref="HotelService"/> class.
    /// </summary>
    /// <param name="hotelProvider">The hotel provider.</param>
    /// <param name="hotelConfigOptions">The hotel config options.</param>
    public HotelService(IHotelProvider hotelProvider, IOptions<HotelConfiguration> hotelConfigOptions)
    {
        _hotelProvider = hotelProvider;
        // Value is read once here, so this instance keeps using the same configuration object for
        // its lifetime rather than reading options on each call.
        _hotelConfig = hotelConfigOptions.Value;
    }

    /// <summary>
    /// The method is not async because nothing is awaited; the response is built synchronously and
    /// wrapped with Task.FromResult.
    /// </summary>
    public override Task<ListHotelsResponse> ListHotels(ListHotelsRequest request, ServerCallContext context)
    {
        // Execute
        var response = new ListHotelsResponse();

        // No request fields are read. Each configured hotel is appended to the response's repeated
        // field, so when no hotels are configured the list comes back empty.
        response.Hotels.AddRange(_hotelConfig.Hotels);

        return Task.FromResult(response);
    }

    public override async Task<ListReservationsResponse> ListReservations(ListReservationsRequest request, ServerCallContext context)
    {
        // Validate Request
        GrpcGuard.IsNotNullOrWhiteSpace(request.HotelId, "HotelId");
        GrpcGuard.HasLengthInRange(request.HotelId, 1, 50, "HotelId");
        // A search needs a narrowing key: at least one of LastName, RoomNumber or RoomKeyId must
        // contain non-whitespace text. FirstName does not count, so a request with only FirstName
        // "Ann" fails here, even though FirstName is length-checked below.
        GrpcGuard.AtLeastOneItemNotNullOrWhiteSpace(new[] { request.LastName, request.RoomNumber, request.RoomKeyId }, "At least one of LastName, RoomNumber or RoomKeyId must be provided.");

        if (!string.IsNullOrEmpty(request.FirstName))
        {
            GrpcGuard.HasLengthInRange(request.FirstName, 1, 50, "FirstName");
        }

        if (!string.IsNullOrEmpty(request.LastName))
        {
            GrpcGuard.HasLengthInRange(request.LastName, 1, 50, "LastName");
        }

        if (!string.IsNullOrEmpty(request.RoomNumber))
        {
            GrpcGuard.HasLengthInRange(request.RoomNumber, 1, 50, "RoomNumber");
        }

        if (!string.IsNullOrEmpty(request.RoomKeyId))
        {
            // RoomKeyId may be up to 100 characters, twice the 50 allowed for the other search
            // fields.
            GrpcGuard.HasLengthInRange(request.RoomKeyId, 1, 100, "RoomKeyId");
        }

        // Execute
        var hotelDefinition = _hotelConfig.GetHotelById(request.HotelId);

        var response = await _hotelProvider.ListReservationsAsync(request, hotelDefinition);

        return response;
    }

    public override async Task<GetReservationResponse> GetReservation(GetReservationRequest request, ServerCallContext context)
    {
        // Validate Request
        GrpcGuard.IsNotNullOrWhiteSpace(request.HotelId, "HotelId");
        GrpcGuard.HasLengthInRange(request.HotelId, 1, 50, "HotelId");
        GrpcGuard.IsNotNullOrWhiteSpace(request.ReservationId, "ReservationId");
        // Both identifiers are required and capped at 50 characters; every reservation-specific
        // handler below opens with these same four checks.
        GrpcGuard.HasLengthInRange(request.ReservationId, 1, 50, "ReservationId");

        // Execute
        var hotelDefinition = _hotelConfig.GetHotelById(request.HotelId);

        var response = await _hotelProvider.GetReservationAsync(request, hotelDefinition);

        return response;
    }

    public override async Task<RoomChargePaymentResponse> RoomChargePayment(RoomChargePaymentRequest request, ServerCallContext context)
    {
        // Validate Request
        GrpcGuard.IsNotNullOrWhiteSpace(request.HotelId, "HotelId");
        GrpcGuard.HasLengthInRange(request.HotelId, 1, 50, "HotelId");
        GrpcGuard.IsNotNullOrWhiteSpace(request.ReservationId, "ReservationId");
        GrpcGuard.HasLengthInRange(request.ReservationId, 1, 50, "ReservationId");
        // Amount must be strictly positive, while a tip, if set, may be zero. An Amount of 0 is
        // rejected, but a TipAmount of 0 passes. An unset TipAmount is not checked at all.
        GrpcGuard.IsGreaterThanZero(request.Amount, "Amount");
        if (request.TipAmount != null)
        {
            GrpcGuard.IsGreaterThanOrEqualToZero(request.TipAmount, "TipAmount");
        }
        // The shared helper validates the transaction contents, so the payment, refund and both
        // void handlers apply identical transaction rules.
        HotelTransactionValidationHelper.ValidateHotelTransaction(request.Transaction);

        // Execute
        var hotelDefinition = _hotelConfig.GetHotelById(request.HotelId);

        var response = await _hotelProvider.RoomChargePaymentAsync(request, hotelDefinition);

        return response;
    }

    /// <summary>
    /// RoomChargeRefund repeats the payment checks exactly and differs only in the provider method
    /// it calls.
    /// </summary>
    public override async Task<RoomChargeRefundResponse> RoomChargeRefund(RoomChargeRefundRequest request, ServerCallContext context)
    {
        // Validate Request
        GrpcGuard.IsNotNullOrWhiteSpace(request.HotelId, "HotelId");
        GrpcGuard.HasLengthInRange(request.HotelId, 1, 50, "HotelId");
        GrpcGuard.IsNotNullOrWhiteSpace(request.ReservationId, "ReservationId");
        GrpcGuard.HasLengthInRange(request.ReservationId, 1, 50, "ReservationId");
        GrpcGuard.IsGreaterThanZero(request.Amount, "Amount");
        if (request.TipAmount != null)
        {
            GrpcGuard.IsGreaterThanOrEqualToZero(request.TipAmount, "TipAmount");
        }
        HotelTransactionValidationHelper.ValidateHotelTransaction(request.Transaction);

        // Execute
        var hotelDefinition = _hotelConfig.GetHotelById(request.HotelId);

        var response = await _hotelProvider.RoomChargeRefundAsync(request, hotelDefinition);

        return response;
    }

    /// <summary>
    /// Both void handlers return RoomChargeVoidResponse, so callers get the same response shape
    /// whether voiding a payment or a refund.
    /// </summary>
    public override async Task<RoomChargeVoidResponse> RoomChargePaymentVoid(RoomChargePaymentVoidRequest request, ServerCallContext context)
    {
        // Validate Request
        GrpcGuard.IsNotNullOrWhiteSpace(request.HotelId, "HotelId");
        GrpcGuard.HasLengthInRange(request.HotelId, 1, 50, "HotelId");
        GrpcGuard.IsNotNullOrWhiteSpace(request.ReservationId, "ReservationId");
        GrpcGuard.HasLengthInRange(request.ReservationId, 1, 50, "ReservationId");
        GrpcGuard.IsGreaterThanZero(request.Amount, "Amount");
        if (request.TipAmount != null)
        {
            GrpcGuard.IsGreaterThanOrEqualToZero(request.TipAmount, "TipAmount");
        }
        HotelTransactionValidationHelper.ValidateHotelTransaction(request.Transaction);
        
        // Execute
        var hotelDefinition = _hotelConfig.GetHotelById(request.HotelId);

        var response = await _hotelProvider.RoomChargePaymentVoidAsync(request, hotelDefinition);

        return response;
    }

    /// <summary>
    /// Refund void uses the same HotelId, ReservationId, Amount, TipAmount and transaction checks
    /// as the payment void above.
    /// </summary>
    public override async Task<RoomChargeVoidResponse> RoomChargeRefundVoid(RoomChargeRefundVoidRequest request, ServerCallContext context)
    {
        // Validate Request
        GrpcGuard.IsNotNullOrWhiteSpace(request.HotelId, "HotelId");
        GrpcGuard.HasLengthInRange(request.HotelId, 1, 50, "HotelId");
        GrpcGuard.IsNotNullOrWhiteSpace(request.ReservationId, "ReservationId");
        GrpcGuard.HasLengthInRange(request.ReservationId, 1, 50, "ReservationId");
        GrpcGuard.IsGreaterThanZero(request.Amount, "Amount");
        if (request.TipAmount != null)
        {
            GrpcGuard.IsGreaterThanOrEqualToZero(request.TipAmount, "TipAmount");
        }
        HotelTransactionValidationHelper.ValidateHotelTransaction(request.Transaction);

        // Execute
        var hotelDefinition = _hotelConfig.GetHotelById(request.HotelId);

        var response = await _hotelProvider.RoomChargeRefundVoidAsync(request, hotelDefinition);

        return response;
    }

    /// <summary>
    /// Unlike the room charge handlers, this request has no TipAmount, and it must carry receipt
    /// lines.
    /// </summary>
    public override async Task<SendTransactionDetailsResponse> SendTransactionDetails(SendTransactionDetailsRequest request, ServerCallContext context)
    {
        // Validate Request
        GrpcGuard.IsNotNullOrWhiteSpace(request.HotelId, "HotelId");
        GrpcGuard.HasLengthInRange(request.HotelId, 1, 50, "HotelId");
        GrpcGuard.IsNotNullOrWhiteSpace(request.ReservationId, "ReservationId");
        GrpcGuard.HasLengthInRange(request.ReservationId, 1, 50, "ReservationId");
        HotelTransactionValidationHelper.ValidateHotelTransaction(request.Transaction);
        // ReceiptLines must hold at least one entry, and each entry must be 1 to 100 characters
        // long. A list containing an empty line is therefore rejected, even though the list itself
        // is non-empty.
        GrpcGuard.IsNotNullOrEmpty(request.ReceiptLines, "ReceiptLines");
        GrpcGuard.AllItemsHaveLengthInRange(request.ReceiptLines, 1, 100, "ReceiptLines");
        // Amount is checked last; when several fields are invalid, this order only decides which
        // check is reached first.
        GrpcGuard.IsGreaterThanZero(request.Amount, "Amount");

        // Execute
        var hotelDefinition = _hotelConfig.GetHotelById(request.HotelId);

        var response = await _hotelProvider.SendTransactionDetailsAsync(request, hotelDefinition);

        return response;
    }

    #endregion
}
