/*
 * Answers gRPC status queries about the service and its optional GPS integration. Ping merges the
 * main IStatusProvider's reply with the state of a keyed "Gps" IStatusProvider and attaches the
 * injected ServiceInfo. GetOfflineGpsTransactionCount returns the count of stored offline GPS
 * records for the "SaveToGpsFailed" key. Both GPS dependencies are looked up from the
 * IServiceProvider on each access and are treated as not configured when unregistered.
 */
using Norrotix.OnSitePayments.Common.Interfaces;
using Norrotix.OnSitePayments.Service.Attributes;
using Norrotix.OnSitePayments.Service.Authorization;
using LogManager = NLog.LogManager;
using RpcStatus = Grpc.Core.Status;
using StatusContract = Norrotix.OnSitePayments.Contracts.Status.StatusContract;

namespace Norrotix.OnSitePayments.Service.GrpcServices
{
    [GrpcService]
    [BasicAuthorization]
    public class StatusService : StatusContract.StatusContractBase
    {
        private const string GetOfflineGpsTransactionCountMessage = "Failed to get offline GPS transaction count";

        private static readonly NLog.Logger _log = LogManager.GetCurrentClassLogger();

        private readonly IServiceProvider _serviceProvider;
        private readonly IStatusProvider _statusProvider;
        private readonly Contracts.Status.ServiceInfo _serviceInfo;

        public StatusService(
            IServiceProvider serviceProvider,
            IStatusProvider statusProvider,
            Contracts.Status.ServiceInfo serviceInfo)
        {
            _serviceProvider = serviceProvider;
            _statusProvider = statusProvider;
            _serviceInfo = serviceInfo;
        }

        /// <summary>
        /// Resolved on every read rather than injected, because the GPS services are optional.
        /// GetKeyedService returns null when nothing is registered under the key.
        /// </summary>
        private IStatusProvider? GlobalPaymentsStatusProvider => _serviceProvider.GetKeyedService<IStatusProvider>("Gps");
        private TransactionSync.GpsOfflineTransactionDbAccess? GpsOfflineTransactionDatabase => _serviceProvider.GetService<TransactionSync.GpsOfflineTransactionDbAccess>();

        public override async Task<Contracts.Status.PingResponse> Ping(
            Contracts.Status.PingRequest request,
            Grpc.Core.ServerCallContext context)
        {
            // The main ping is started but not awaited, so it runs while the GPS ping is awaited.
            // gpsStatus stays NotConfigured when no GPS provider is registered.
            var providerPingTask = _statusProvider.PingAsync(request);
            var gpsStatus = Contracts.Status.GpsConnectionResult.NotConfigured;

            if (GlobalPaymentsStatusProvider is not null)
            {
                var gpsResponse = await GlobalPaymentsStatusProvider.PingAsync(request);
                gpsStatus = MapPingResultToGpsConnectionResult(gpsResponse.Result);
            }

            var response = await providerPingTask;

            // The main provider's response object is returned with the GPS result and service info
            // set on it.
            response.GpsResult = gpsStatus;
            response.ServiceInfo = _serviceInfo;

            return response;
        }

        public override async Task<Contracts.Status.GetOfflineGpsTransactionCountResponse> GetOfflineGpsTransactionCount(Contracts.Status.GetOfflineGpsTransactionCountRequest request, Grpc.Core.ServerCallContext context)
        {
            if (GpsOfflineTransactionDatabase is null)
            {
                _log.Info("GPS is not configured.");
                // Thrown before the try block, so the client sees Unimplemented rather than the
                // Unavailable status used for query failures.
                throw new Grpc.Core.RpcException(new RpcStatus(Grpc.Core.StatusCode.Unimplemented, "GPS not configured"));
            }

            try
            {
                var count = await GpsOfflineTransactionDatabase.GetDataCountAsync("SaveToGpsFailed");
                return new Contracts.Status.GetOfflineGpsTransactionCountResponse { Count = count };
            }
            catch (Exception ex)
            {
                _log.Error(ex, GetOfflineGpsTransactionCountMessage);
                throw new Grpc.Core.RpcException(new RpcStatus(Grpc.Core.StatusCode.Unavailable, GetOfflineGpsTransactionCountMessage));
            }
        }

        /// <summary>
        /// Only PingResult.Ok maps to Ok; every other result value becomes Error.
        /// </summary>
        private static Contracts.Status.GpsConnectionResult MapPingResultToGpsConnectionResult(Contracts.Status.PingResult pingResult)
        {
            return pingResult == Contracts.Status.PingResult.Ok ? Contracts.Status.GpsConnectionResult.Ok : Contracts.Status.GpsConnectionResult.Error;
        }
    }
}
