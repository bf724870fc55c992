/*
 * Implements the hotel provider interface by rejecting each reservation, room charge and
 * transaction detail operation. Every method logs an Error naming the operation and throws an
 * RpcException with StatusCode.Unimplemented and the detail "Provider not configured". The
 * HotelDefinition passed with each call is ignored, as is the request, so the outcome does not
 * depend on which hotel is addressed. Because the methods are synchronous, the throw happens
 * during the call and no Task is ever returned.
 */
using Norrotix.OnSitePayments.Common.Interfaces;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Contracts.Hotel;
using Norrotix.OnSitePayments.Contracts.Payment;
using Grpc.Core;
using NLog;
using System.Diagnostics.CodeAnalysis;
using System.Timers;
using System.Threading.Tasks;

namespace Norrotix.OnSitePayments.Service;

public class FallbackHotelProvider : IHotelProvider
{
	/// <summary>
	/// Static logger shared by every instance of this class.
	/// </summary>
	private static readonly Logger	_log	= LogManager.GetCurrentClassLogger();

	/// <summary>
	/// Throws before touching request or hotel, so a null argument produces the same Unimplemented
	/// error rather than a null reference failure.
	/// </summary>
	public Task<ListReservationsResponse>
	ListReservationsAsync( ListReservationsRequest request, HotelDefinition hotel )
	{
		_log.Error("ListReservations Request received from client, but Provider is not correctly configured, so rejecting as Unimplemented.");
		throw new RpcException( new Status(StatusCode.Unimplemented, "Provider not configured") );
	}

	public Task<GetReservationResponse>
	GetReservationAsync( GetReservationRequest request, HotelDefinition hotel )
	{
		_log.Error("GetReservation Request received from client, but Provider is not correctly configured, so rejecting as Unimplemented.");
		throw new RpcException( new Status(StatusCode.Unimplemented, "Provider not configured") );
	}

	public Task<RoomChargePaymentResponse>
	RoomChargePaymentAsync( RoomChargePaymentRequest request, HotelDefinition hotel )
	{
		_log.Error("RoomChargePayment Request received from client, but Provider is not correctly configured, so rejecting as Unimplemented.");
		throw new RpcException( new Status(StatusCode.Unimplemented, "Provider not configured") );
	}

	public Task<RoomChargeRefundResponse>
	RoomChargeRefundAsync( RoomChargeRefundRequest request, HotelDefinition hotel )
	{
		_log.Error("RoomChargeRefund Request received from client, but Provider is not correctly configured, so rejecting as Unimplemented.");
		throw new RpcException( new Status(StatusCode.Unimplemented, "Provider not configured") );
	}

	/// <summary>
	/// Both void operations share RoomChargeVoidResponse as their result type and are rejected the
	/// same way, with only the log text telling them apart.
	/// </summary>
	public Task<RoomChargeVoidResponse>
	RoomChargePaymentVoidAsync( RoomChargePaymentVoidRequest request, HotelDefinition hotel )
	{
		_log.Error("RoomChargePaymentVoid Request received from client, but Provider is not correctly configured, so rejecting as Unimplemented.");
		throw new RpcException( new Status(StatusCode.Unimplemented, "Provider not configured") );
	}

	public Task<RoomChargeVoidResponse>
	RoomChargeRefundVoidAsync( RoomChargeRefundVoidRequest request, HotelDefinition hotel )
	{
		_log.Error("RoomChargeRefundVoid Request received from client, but Provider is not correctly configured, so rejecting as Unimplemented.");
		throw new RpcException( new Status(StatusCode.Unimplemented, "Provider not configured") );
	}

	public Task<SendTransactionDetailsResponse>
	SendTransactionDetailsAsync( SendTransactionDetailsRequest request, HotelDefinition hotel )
	{
		_log.Error("SendTransactionDetails Request received from client, but Provider is not correctly configured, so rejecting as Unimplemented.");
		throw new RpcException( new Status(StatusCode.Unimplemented, "Provider not configured") );
	}
}
