/*
 * Implements the payment provider interface with two behaviours. Every request operation,
 * including sale, refund, authorization with its capture, re-auth and reversals, transaction
 * inquiry and cancelling in-progress work, logs an Error naming the operation and throws an
 * RpcException with StatusCode.Unimplemented and "Provider not configured". The three
 * post-processing hooks instead only log a Warning and return normally, so a caller that reaches
 * them does not fail. SupportsProvisionalApprovalFlow reports false. No state is kept beyond the
 * static logger, and neither requests nor sequence ids are read.
 */
using Norrotix.OnSitePayments.Common.Interfaces;
using Norrotix.OnSitePayments.Common.Models;
using Norrotix.OnSitePayments.Contracts.Payment;
using Grpc.AspNetCore.Server;
using Grpc.Core;
using NLog;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace Norrotix.OnSitePayments.Service;

public class FallbackPaymentProvider : IPaymentProvider
{
	/// <summary>
	/// Fixed at false, so callers that branch on it see the provisional approval flow as
	/// unavailable for this provider.
	/// </summary>
	public bool
	SupportsProvisionalApprovalFlow	=> false;

	/// <summary>
	/// Static logger shared by every instance of this class.
	/// </summary>
	private static readonly Logger	_log	= LogManager.GetCurrentClassLogger();

	/// <summary>
	/// Not async, so the RpcException is raised during the call, before any Task is produced.
	/// sequenceId is ignored, so no sequence-dependent state is touched.
	/// </summary>
	public Task<ProviderSaleResponse>							SaleAsync( SaleRequest request, string sequenceId )
	{
		_log.Error("Sale Request received from client, but Provider is not correctly configured, so rejecting as Unimplemented.");
		throw new RpcException( new Status(StatusCode.Unimplemented, "Provider not configured") );
	}

	public Task<RefundResponse>									RefundAsync( RefundRequest request, string sequenceId )
	{
		_log.Error("Refund Request received from client, but Provider is not correctly configured, so rejecting as Unimplemented.");
		throw new RpcException( new Status(StatusCode.Unimplemented, "Provider not configured") );
	}

	public Task<ReversalResponse>								SaleReversalAsync( SaleReversalRequest request, string sequenceId )
	{
		_log.Error("SaleReversal Request received from client, but Provider is not correctly configured, so rejecting as Unimplemented.");
		throw new RpcException( new Status(StatusCode.Unimplemented, "Provider not configured") );
	}

	public Task<ReversalResponse>								RefundReversalAsync( RefundReversalRequest request, string sequenceId )
	{
		_log.Error("RefundReversal Request received from client, but Provider is not correctly configured, so rejecting as Unimplemented.");
		throw new RpcException( new Status(StatusCode.Unimplemented, "Provider not configured") );
	}

	/// <summary>
	/// Authorization and sale return provider-specific response wrappers, while the follow-up
	/// operations return the plain contract types; this fallback refuses both kinds identically.
	/// </summary>
	public Task<ProviderAuthorizationResponse>					AuthorizationAsync( AuthorizationRequest request, string sequenceId )
	{
		_log.Error("Authorization Request received from client, but Provider is not correctly configured, so rejecting as Unimplemented.");
		throw new RpcException( new Status(StatusCode.Unimplemented, "Provider not configured") );
	}

	public Task<AuthorizationResponse>							AuthorizationCaptureAsync( AuthorizationCaptureRequest request, string sequenceId )
	{
		_log.Error("AuthorizationCapture Request received from client, but Provider is not correctly configured, so rejecting as Unimplemented.");
		throw new RpcException( new Status(StatusCode.Unimplemented, "Provider not configured") );
	}

	public Task<AuthorizationResponse>							AuthorizationReAuthAsync( AuthorizationReAuthRequest request, string sequenceId )
	{
		_log.Error("AuthorizationReAuth Request received from client, but Provider is not correctly configured, so rejecting as Unimplemented.");
		throw new RpcException( new Status(StatusCode.Unimplemented, "Provider not configured") );
	}

	public Task<ReversalResponse>								AuthorizationReversalAsync( AuthorizationReversalRequest request, string sequenceId )
	{
		_log.Error("AuthorizationReversal Request received from client, but Provider is not correctly configured, so rejecting as Unimplemented.");
		throw new RpcException( new Status(StatusCode.Unimplemented, "Provider not configured") );
	}

	public Task<ReversalResponse>								AuthorizationCaptureReversalAsync( AuthorizationCaptureReversalRequest request, string sequenceId )
	{
		_log.Error("AuthorizationCaptureReversal Request received from client, but Provider is not correctly configured, so rejecting as Unimplemented.");
		throw new RpcException( new Status(StatusCode.Unimplemented, "Provider not configured") );
	}

	public Task<ReversalResponse>								AuthorizationReAuthReversalAsync( AuthorizationReversalRequest request, string sequenceId )
	{
		_log.Error("AuthorizationReAuthReversal Request received from client, but Provider is not correctly configured, so rejecting as Unimplemented.");
		throw new RpcException( new Status(StatusCode.Unimplemented, "Provider not configured") );
	}

	public Task<ProviderTransactionInquiryResponse>				TransactionInquiryAsync( TransactionInquiryRequest request, string sequenceId )
	{
		_log.Error("TransactionInquiry Request received from client, but Provider is not correctly configured, so rejecting as Unimplemented.");
		throw new RpcException( new Status(StatusCode.Unimplemented, "Provider not configured") );
	}

	/// <summary>
	/// Unlike the other operations this takes no sequence id, but it is refused in the same way.
	/// </summary>
	public Task<CancelInProgressResponse>						CancelInProgressAsync( CancelInProgressRequest request )
	{
		_log.Error("CancelInProgress Request received from client, but Provider is not correctly configured, so rejecting as Unimplemented.");
		throw new RpcException( new Status(StatusCode.Unimplemented, "Provider not configured") );
	}

	/// <summary>
	/// The three Post...GpsProcessing hooks return void and do not throw. They only log at Warn
	/// level and leave request and response unchanged, so a call here neither fails the flow nor
	/// alters its result.
	/// </summary>
	public void PostSaleGpsProcessing( SaleRequest request, ProviderSaleResponse response )
	{
		_log.Warn("PostSaleGpsProcessing was invoked on FallbackPaymentProvider. This should never occur.");
	}

	/// <summary>
	/// Ignores gpsTransactionDetails along with request and response; the only effect is the Warn
	/// entry.
	/// </summary>
	public void PostAuthorizationGpsProcessing( AuthorizationRequest request, ProviderAuthorizationResponse response, GpsPaymentTransactionDetails gpsTransactionDetails )
	{
		_log.Warn("PostAuthorizationGpsProcessing was invoked on FallbackPaymentProvider. This should never occur.");
	}

	public void PostTransactionInquiryGpsProcessing( TransactionInquiryRequest request, ProviderTransactionInquiryResponse response )
	{
		_log.Warn("PostTransactionInquiryGpsProcessing was invoked on FallbackPaymentProvider. This should never occur.");
	}
}
