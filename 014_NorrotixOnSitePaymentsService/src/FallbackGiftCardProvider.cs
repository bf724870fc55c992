/*
 * Implements the gift card provider interface so that every operation, including activation,
 * balance inquiry, reload, sale, refund and their reversals, is refused. Each method writes an
 * Error log entry naming the operation, then throws an RpcException carrying
 * StatusCode.Unimplemented and the detail "Provider not configured". None of the methods reads its
 * request or returns a Task, so no partial work is done. The only state is the static logger.
 */
using Norrotix.OnSitePayments.Common.Interfaces;
using Norrotix.OnSitePayments.Contracts.GiftCard;
using Grpc.AspNetCore.Server;
using Grpc.Core;
using NLog;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace Norrotix.OnSitePayments.Service;

public class FallbackGiftCardProvider : IGiftCardProvider
{
	/// <summary>
	/// Static and shared by every instance; GetCurrentClassLogger names it after this class.
	/// </summary>
	private static readonly Logger	_log	= LogManager.GetCurrentClassLogger();

	/// <summary>
	/// These methods are not marked async, so the exception leaves the call itself rather than
	/// being stored in a returned Task. A caller that invokes one without awaiting still sees the
	/// error immediately.
	/// </summary>
	public Task<ActivateResponse>
	ActivateAsync( ActivateRequest request )
	{
		_log.Error("Activate Request received from client, but Provider is not correctly configured, so rejecting as Unimplemented.");
		throw new RpcException( new Status(StatusCode.Unimplemented, "Provider not configured") );
	}

	public Task<BalanceInquiryResponse>
	BalanceInquiryAsync( BalanceInquiryRequest request )
	{
		_log.Error("BalanceInquiry Request received from client, but Provider is not correctly configured, so rejecting as Unimplemented.");
		throw new RpcException( new Status(StatusCode.Unimplemented, "Provider not configured") );
	}

	public Task<ReloadResponse>
	ReloadAsync( ReloadRequest request )
	{
		_log.Error("Reload Request received from client, but Provider is not correctly configured, so rejecting as Unimplemented.");
		throw new RpcException( new Status(StatusCode.Unimplemented, "Provider not configured") );
	}

	public Task<SaleResponse>
	SaleAsync( SaleRequest request )
	{
		_log.Error("Sale Request received from client, but Provider is not correctly configured, so rejecting as Unimplemented.");
		throw new RpcException( new Status(StatusCode.Unimplemented, "Provider not configured") );
	}

	public Task<SaleReversalResponse>
	SaleReversalAsync( SaleReversalRequest request )
	{
		_log.Error("SaleReversal Request received from client, but Provider is not correctly configured, so rejecting as Unimplemented.");
		throw new RpcException( new Status(StatusCode.Unimplemented, "Provider not configured") );
	}

	public Task<RefundResponse>
	RefundAsync( RefundRequest request )
	{
		_log.Error("Refund Request received from client, but Provider is not correctly configured, so rejecting as Unimplemented.");
		throw new RpcException( new Status(StatusCode.Unimplemented, "Provider not configured") );
	}

	public Task<RefundReversalResponse>
	RefundReversalAsync( RefundReversalRequest request )
	{
		_log.Error("RefundReversal Request received from client, but Provider is not correctly configured, so rejecting as Unimplemented.");
		throw new RpcException( new Status(StatusCode.Unimplemented, "Provider not configured") );
	}
}
