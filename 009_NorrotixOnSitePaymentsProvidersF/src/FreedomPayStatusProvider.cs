/*
 * Answers health pings in two stages. First a ping request goes through the shared client, and its
 * reply becomes the PingResponse. Then an HTTP GET against the Freeway health-check page sets the
 * online status. A configured port of 0 short-circuits to an Ok result with no online check at
 * all. Ping failures are logged and turned into a Failure result. The HTTP check catches its own
 * errors and reports Offline, so it never makes the ping itself fail.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Norrotix.OnSitePayments.Common.Helpers;
using Norrotix.OnSitePayments.Common.Interfaces;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Contracts.Status;
using Norrotix.OnSitePayments.Providers.FreedomPay.Communications;
using Norrotix.OnSitePayments.Providers.FreedomPay.Extensions;
using Norrotix.OnSitePayments.Providers.FreedomPay.Models;
using Microsoft.Extensions.Options;
using NLog;

namespace Norrotix.OnSitePayments.Providers.FreedomPay
{
    public class FreedomPayStatusProvider : IStatusProvider
    {
        private static readonly Logger _log = LogManager.GetCurrentClassLogger();
        private readonly LanguageResourceContainer _languageResourceContainer;
        private readonly FreedomPayClient _freedomPayClient;
        private readonly HttpClient _httpClient;
        private readonly FreedomPayConfiguration _providerConfig;
        /// <summary>
        /// Relative path resolved against the configured Freeway server URL.
        /// </summary>
        private const string StatusUri = "Freeway/HealthCheck.ashx";
        /// <summary>
        /// Limit for the health-check request; when HttpClient exceeds its Timeout it throws, and
        /// the catch in GetOnlineStatusAsync turns that into Offline.
        /// </summary>
        private const int StatusTimeoutSeconds = 5;
        
        public FreedomPayStatusProvider(IOptions<FreedomPayConfiguration> configOptions, LanguageResourceContainer languageResourceContainer, FreedomPayClient freedomPayClient, HttpClient httpClientApi)
        {
            _languageResourceContainer = languageResourceContainer;
            _freedomPayClient = freedomPayClient;
            _httpClient = httpClientApi;
            _providerConfig = configOptions.Value;
        }

        public async Task<PingResponse> PingAsync(PingRequest request)
        {
            // A port of 0 is not pinged
            if (_providerConfig.FccConfiguration.FccServer.Port == 0)
            {
                // We can return a good ping
                return await Task.FromResult(new PingResponse
                {
                    Provider = "FreedomPay",
                    Result = PingResult.Ok
                });
            }
            
            // A failure in either the ping or the online check is caught below and reported as a
            // Failure ping.
            var providerRequest = new FreedomPayPingRequest(_providerConfig);
            
            // Besides the ping itself, check the online status against the health-check URI on the Freeway server.
            try
            {
                var pingResponse = (await _freedomPayClient.SendAndReceiveAsync(providerRequest, _languageResourceContainer)).ToPingResponse();
                // Runs only after the ping succeeded. Since GetOnlineStatusAsync catches its own
                // exceptions, only the ping send or its conversion can reach the catch below.
                pingResponse.OnlineStatusCheckResult = await GetOnlineStatusAsync();
                return pingResponse;
            }
            catch (Exception ex)
            {
                _log.Warn(ex, "Failed to ping FreedomPay");
                // A failed ping carries no online status.
                return new PingResponse
                {
                    Provider = "FreedomPay",
                    Result = PingResult.Failure
                };
            }
        }

        /// <summary>
        /// Any status code outside the success range gives Offline, as does any exception,
        /// including a UriFormatException from an unparsable server URL.
        /// </summary>
        private async Task<PingResponse.Types.OnlineStatus> GetOnlineStatusAsync()
        {
            try
            {
                _httpClient.Timeout = TimeSpan.FromSeconds(StatusTimeoutSeconds);

                var freewayServerUrl = _providerConfig.FccConfiguration.FccServer.FreewayServerUrl;
                // The shared HttpClient's base address is set from configuration on each call,
                // just before the request.
                _httpClient.BaseAddress = new Uri(freewayServerUrl);

                // StatusUri is resolved against BaseAddress by standard relative-URI rules, so a
                // base path without a trailing slash loses its last segment.
                var request = new HttpRequestMessage(HttpMethod.Get, StatusUri);
                var response = await _httpClient.SendAsync(request);

                // Return whether we got a successful response
                if (response.IsSuccessStatusCode)
                {
                    return PingResponse.Types.OnlineStatus.Online;
                }
                
                _log.Warn($"FreedomPay server returned an unsuccessful status code: {response.StatusCode}. Setting online status to Offline.");
                return PingResponse.Types.OnlineStatus.Offline;
            }
            catch (Exception ex)
            {
                // Any exception - device probably can't reach FreedomPay
                _log.Error(ex, "Failed to get online status from FreedomPay. Setting online status to Offline.");
                return PingResponse.Types.OnlineStatus.Offline;
            }
        }
    }
}
