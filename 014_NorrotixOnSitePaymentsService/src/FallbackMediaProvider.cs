/*
 * Implements the media provider interface by refusing both read and cancel. Each method logs an
 * Error naming the operation and throws an RpcException with StatusCode.Unimplemented and
 * "Provider not configured" during the call, before any Task exists.
 */
using Norrotix.OnSitePayments.Common.Interfaces;
using Norrotix.OnSitePayments.Contracts.Media;
using Grpc.AspNetCore.Server;
using Grpc.Core;
using NLog;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace Norrotix.OnSitePayments.Service;

public class FallbackMediaProvider : IMediaProvider
{
	/// <summary>
	/// Static logger shared by every instance.
	/// </summary>
	private static readonly Logger	_log	= LogManager.GetCurrentClassLogger();

	public Task<ReadResponse>
	ReadAsync( ReadRequest request )
	{
		_log.Error("Read Request received from client, but Provider is not correctly configured, so rejecting as Unimplemented.");
		throw new RpcException( new Status(StatusCode.Unimplemented, "Provider not configured") );
	}

	public Task<CancelResponse>
	CancelAsync( CancelRequest request )
	{
		_log.Error("Cancel Request received from client, but Provider is not correctly configured, so rejecting as Unimplemented.");
		throw new RpcException( new Status(StatusCode.Unimplemented, "Provider not configured") );
	}
}
