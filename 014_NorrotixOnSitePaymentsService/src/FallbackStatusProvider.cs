/*
 * Implements the status provider interface so that a ping is refused: PingAsync logs a generic
 * Error and throws an RpcException with StatusCode.Unimplemented and "Provider not configured".
 */
using Norrotix.OnSitePayments.Common.Interfaces;
using Norrotix.OnSitePayments.Contracts.Status;
using NLog;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using Grpc.Core;

namespace Norrotix.OnSitePayments.Service;

public class FallbackStatusProvider : IStatusProvider
{
	private static readonly Logger _log = LogManager.GetCurrentClassLogger();

	public Task<PingResponse> PingAsync( PingRequest request )
	{
		_log.Error("Request received from client, but Provider is not correctly configured, so rejecting as Unimplemented.");
		throw new RpcException( new Status(StatusCode.Unimplemented, "Provider not configured") );
	}
}
