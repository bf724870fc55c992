/*
 * Reports whether GPS is reachable by sending a GET to its health endpoint through the shared
 * GpsClient. Any success status maps to Ok, while any other status or any exception maps to
 * Failure, tagged with the provider name "Gps".
 */
namespace Norrotix.OnSitePayments.Providers.Gps;

using Norrotix.OnSitePayments.Common.Interfaces;
using Norrotix.OnSitePayments.Contracts.Status;
using Norrotix.OnSitePayments.Providers.Gps.Communications;
using NLog;
using System.Net.Http;
using System.Threading.Tasks;

public class GpsStatusProvider : IStatusProvider
{
    private readonly GpsClient _gpsClient;
    private static readonly Logger _log = LogManager.GetCurrentClassLogger();

    public GpsStatusProvider(GpsClient gpsClient)
    {
        _gpsClient = gpsClient;
    }

    public async Task<PingResponse> PingAsync(PingRequest request)
    {
        try
        {
            _log.Debug("GPS Ping request received");
            var response = await _gpsClient.GetAsync("/health");

            // IsSuccessStatusCode counts any 2xx status as healthy.
            return new PingResponse
            {
                Provider = "Gps",
                Result = response.IsSuccessStatusCode ? PingResult.Ok : PingResult.Failure,
            };
        }
        catch (System.Exception ex)
        {
            // Failures are logged at Info level and turned into a Failure result, so a ping never
            // throws to its caller.
            _log.Info(ex, "Failed to ping GPS");
            return new PingResponse
            {
                Provider = "Gps",
                Result = PingResult.Failure,
            };
        }
    }
}
