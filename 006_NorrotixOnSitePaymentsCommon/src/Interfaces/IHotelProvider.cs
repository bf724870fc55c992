/*
 * Declares the reservation and room charge calls a hotel provider implements. The hotel definition
 * is passed with every call, alongside the request, rather than held by the provider.
 */
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Contracts.Hotel;

namespace Norrotix.OnSitePayments.Common.Interfaces;

/// <summary>
/// A hotel system, as the hotel service calls it for the configured hotel.
/// </summary>
public interface IHotelProvider
{
    Task<ListReservationsResponse> ListReservationsAsync(ListReservationsRequest request, HotelDefinition hotel);
    Task<GetReservationResponse> GetReservationAsync(GetReservationRequest request, HotelDefinition hotel);
    Task<RoomChargePaymentResponse> RoomChargePaymentAsync(RoomChargePaymentRequest request, HotelDefinition hotel);
    Task<RoomChargeRefundResponse> RoomChargeRefundAsync(RoomChargeRefundRequest request, HotelDefinition hotel);
    /// <summary>
    /// Payment voids and refund voids return the same RoomChargeVoidResponse type and differ only
    /// in their request.
    /// </summary>
    Task<RoomChargeVoidResponse> RoomChargePaymentVoidAsync(RoomChargePaymentVoidRequest request, HotelDefinition hotel);
    Task<RoomChargeVoidResponse> RoomChargeRefundVoidAsync(RoomChargeRefundVoidRequest request, HotelDefinition hotel);
    Task<SendTransactionDetailsResponse> SendTransactionDetailsAsync(SendTransactionDetailsRequest request, HotelDefinition hotel);
}
