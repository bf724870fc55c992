/*
 * Sends JSON requests to the GPS API over an injected HttpClient and logs each request and
 * response body through a sanitizing helper. Every public call first runs InitializeAsync. On its
 * first successful pass, that method sets default headers, the API base address and a bearer token
 * taken from TokenManagerService. After that, the instance keeps using the same token header.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Norrotix.OnSitePayments.Providers.Gps.Authentication;
using Microsoft.Extensions.Options;
using NLog;
using Norrotix.OnSitePayments.Contracts.Configuration;

namespace Norrotix.OnSitePayments.Providers.Gps.Communications
{
    public class GpsClient
    {
        private static readonly NLog.Logger _log = LogManager.GetCurrentClassLogger();

        private HttpClient _httpClient;
        private IOptions<GpsConfiguration> _configOptions;
        private TokenManagerService _tokenManagerService;
        /// <summary>
        /// Set only after the token is applied, so a failed token request leaves it false and the
        /// next call runs initialization again.
        /// </summary>
        private bool _isInitialized;

        public GpsClient(HttpClient httpClient, IOptions<GpsConfiguration> configOptions, TokenManagerService tokenManagerService)
        {
            _httpClient = httpClient;
            _configOptions = configOptions;
            _tokenManagerService = tokenManagerService;
        }

        private async Task InitializeAsync()
        {
            if (!_isInitialized)
            {
                // Default headers are sent with every later request made through this HttpClient,
                // including the client header value from configuration.
                _httpClient.DefaultRequestHeaders.Add("com-norrotixpassport-client", _configOptions.Value.PassportClient);
                _httpClient.DefaultRequestHeaders.Add("accept", "application/json");

                // Replaces any base address already on the client; the requestUri values passed to
                // the public methods resolve against it.
                _httpClient.BaseAddress = new Uri(_configOptions.Value.ApiServer);


                // Reuses a cached token when one is present; if the token request fails, the
                // exception leaves the public method before any API request is sent.
                var tokenResponse = await _tokenManagerService.GetTokenAsync();
                _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", tokenResponse);

                _isInitialized = true;
            }

        }

        public async Task<HttpResponseMessage> PostAsync(string requestUri, string serializedContent)
        {
            await InitializeAsync();

            var data = new StringContent(serializedContent, Encoding.UTF8, "application/json");
            _log.Debug($"Sending request to GPS Post ({requestUri}): {Helpers.SanitizeHelper.SanitizeJsonStringForLogging(serializedContent)}");
            var response = await _httpClient.PostAsync(requestUri, data);
            // Reading the body for logging does not use it up for the caller, because HttpClient
            // buffers the full response content by default for these calls.
            _log.Debug(
                $"Received from GPS Post ({requestUri}): {response.StatusCode} {Helpers.SanitizeHelper.SanitizeJsonStringForLogging(await response.Content.ReadAsStringAsync())}");

            return response;
        }

        public async Task<HttpResponseMessage> GetAsync(string requestUri)
        {
            await InitializeAsync();

            var response = await _httpClient.GetAsync(requestUri);
            _log.Debug(
                $"Received from GPS Get ({requestUri}): {response.StatusCode} {Helpers.SanitizeHelper.SanitizeJsonStringForLogging(await response.Content.ReadAsStringAsync())}");

            return response;
        }

        public async Task<HttpResponseMessage> PatchAsync(string requestUri, string serializedContent)
        {
            await InitializeAsync();

            var data = new StringContent(serializedContent, Encoding.UTF8, "application/json");
            _log.Debug($"Sending request to GPS Patch ({requestUri}): {Helpers.SanitizeHelper.SanitizeJsonStringForLogging(serializedContent)}");
            var response = await _httpClient.PatchAsync(requestUri, data);
            _log.Debug(
                $"Received from GPS Patch ({requestUri}): {response.StatusCode} {Helpers.SanitizeHelper.SanitizeJsonStringForLogging(await response.Content.ReadAsStringAsync())}");

            return response;
        }
    }
}
