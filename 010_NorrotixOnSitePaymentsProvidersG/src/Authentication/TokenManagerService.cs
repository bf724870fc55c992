/*
 * Obtains an OAuth2 client-credentials access token from the configured token server and caches it
 * in the injected memory cache under one fixed key. GetTokenAsync checks the cache first. On a
 * miss it decrypts the client credentials and requests a new token. On failure it logs, reports to
 * Bugsnag through a scoped service and throws. A successful token is cached for slightly less than
 * its lifetime, so later calls reuse it until that cache entry expires.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Norrotix.OnSitePayments.Common.Interfaces;
using Duende.IdentityModel.Client;
using Microsoft.Extensions.Caching.Memory;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.DependencyInjection;
using NLog;
using Norrotix.OnSitePayments.Providers.Gps.Extensions;
using Norrotix.OnSitePayments.Contracts.Configuration;

namespace Norrotix.OnSitePayments.Providers.Gps.Authentication
{


    public class TokenManagerService
    {
        private static readonly NLog.Logger _log = LogManager.GetCurrentClassLogger();

        private readonly IOptions<GpsConfiguration> _gpsConfigOptions;
        private readonly IMemoryCache _memoryCache;
        private readonly HttpClient _httpClient;
        private readonly IServiceProvider _serviceProvider;

        private GpsConfiguration GpsConfiguration => _gpsConfigOptions.Value;

        public TokenManagerService(IOptions<GpsConfiguration> gpsConfigOptions, IMemoryCache memoryCache, HttpClient httpClient, IServiceProvider serviceProvider)
        {
            _gpsConfigOptions = gpsConfigOptions;
            _memoryCache = memoryCache;
            _httpClient = httpClient;
            _serviceProvider = serviceProvider;

            // The token request's Address is relative, so it resolves against this base;
            // TokenServer must be an absolute URI, otherwise the Uri constructor throws.
            _httpClient.BaseAddress = new Uri(GpsConfiguration.TokenServer);
        }

        public async Task<string?> GetTokenAsync()
        {
            // The key lives in the injected cache, so any instance sharing the same IMemoryCache
            // reuses the token; a cached null entry yields a null result rather than a new
            // request.
            var tokenResponseFound =
                _memoryCache.TryGetValue("GPSAccessToken", out TokenResponse tokenResponse);

            {
                if (tokenResponseFound)
                {
                    _log.Debug($"Using identity access token from in-memory cache for {_httpClient.BaseAddress}.");
                    return tokenResponse?.AccessToken;
                }
            }

            // Credentials are decrypted only on a cache miss, just before the request needs them.
            GpsConfiguration.DecryptCredentials(out string clientId, out string clientSecret);

            _log.Debug($"No identity access token present in the in-memory cache for {_httpClient.BaseAddress}.");
            var tokenRequest = new ClientCredentialsTokenRequest
            {
                Address = "/oauth2/token", ClientId = clientId, ClientSecret = clientSecret
            };

            // Uses the IdentityModel extension on HttpClient, which reports failures through
            // IsError, Error and Exception on the response instead of throwing.
            tokenResponse = await _httpClient.RequestClientCredentialsTokenAsync(tokenRequest);

            if (tokenResponse.IsError)
            {
                var error = $"Unable to get an identity access token for {_httpClient.BaseAddress}. Error: {tokenResponse.Error}.";
                _log.Error(tokenResponse.Exception, error);

                // Scope required for CS to inject a IBugsnagErrorReporter
                using var scope = _serviceProvider.CreateScope();

                // The report's metadata lists the request headers with Authorization filtered out,
                // since the client credentials may travel in that header; the scope is disposed
                // when the exception below leaves this block.
                var bugSnag = scope.ServiceProvider.GetRequiredService<IBugsnagErrorReporter>();

                // Notify BugSnag that the request failed
                bugSnag.Notify(
                    (tokenResponse.Exception ?? new Exception(tokenResponse.Error ?? "Token request error")),
                    "GPS",
                    new Dictionary<string, string>
                    {
                        {
                            "address", tokenRequest.Address
                        },
                        {
                            "RequestHeaders",
                            string.Join(
                                ", ",
                                tokenRequest.Headers
                                    .Where(header => !string.Equals(header.Key, "Authorization", StringComparison.OrdinalIgnoreCase))
                                    .Select(
                                    header => $"{header.Key}: {string.Join("; ", header.Value)}"
                                )
                            )
                        },
                        {
                            "Request", $"{tokenRequest.Method} {tokenRequest.RequestUri}"
                        },
                        {
                            "error", tokenResponse.Error ?? "Unknown"
                        },
                        {
                            "errorDescription", error
                        }
                    },
                    true
                );

                // Callers see the failure as an UnauthorizedAccessException carrying the same
                // message that was logged and reported.
                throw new UnauthorizedAccessException(error);
            }

            // Example: an ExpiresIn of 3600 gives a cache lifetime of 3570 seconds.
            var expiryTimeSpan = TimeSpan.FromSeconds(tokenResponse.ExpiresIn - 30); //Subtract 30 seconds as there is a time dependent race condition
            _log.Debug($"Adding identity access token to the in-memory cache for {expiryTimeSpan.TotalSeconds}s.");
            // Stores the whole TokenResponse rather than just the access string, which is why the
            // lookup above reads it back as a TokenResponse.
            _memoryCache.Set("GPSAccessToken", tokenResponse, expiryTimeSpan);


            return tokenResponse.AccessToken;
        }
    }


}
