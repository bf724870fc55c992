/*
 * Reports whether the Planet 3C XML PED answers and whether it can reach its host, for the
 * IStatusProvider contract. PingAsync first requires a configured PED address and port, then pings
 * with the online-to-host check on. Only if that fails does it ping again with the check off.
 * PingDeviceAsync builds each ping request, sends it through the shared Planet3CXmlClient, and
 * turns any exception from the send into a Failure result.
 */
using System;
using System.Threading.Tasks;
using Norrotix.OnSitePayments.Common.Helpers;
using Norrotix.OnSitePayments.Common.Interfaces;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Contracts.Status;
using Norrotix.OnSitePayments.Providers.Planet3CXml.Communications;
using Norrotix.OnSitePayments.Providers.Planet3CXml.Extensions;
using Norrotix.OnSitePayments.Providers.Planet3CXml.Models;
using Microsoft.Extensions.Options;
using NLog;

namespace Norrotix.OnSitePayments.Providers.Planet3CXml
{
    public class Planet3CXmlStatusProvider : IStatusProvider
    {
        private LanguageResourceContainer _languageResourceContainer;
        private static readonly Logger _log = LogManager.GetCurrentClassLogger();
        private readonly Contracts.Configuration.Planet3CXmlConfiguration _providerConfig;
        private readonly PaymentConfiguration _paymentConfig;

        public Planet3CXmlStatusProvider(
            IOptions<Contracts.Configuration.Planet3CXmlConfiguration> configOptions,
            IOptions<PaymentConfiguration> paymentConfigOptions,
            LanguageResourceContainer languageResourceContainer)
        {
            _languageResourceContainer = languageResourceContainer;
            _providerConfig = configOptions.Value;
            _paymentConfig = paymentConfigOptions.Value;
        }

        public async Task<PingResponse> PingAsync(PingRequest request)
        {
            // Ping in this case is checking the connection to our y50 or similiar POS device, not to a user configured external provider
            if(string.IsNullOrWhiteSpace(_providerConfig.PedAddress) || _providerConfig.PedPort == 0)
            {
                // Returns without contacting the device when the address is blank or the port is
                // 0.
                return await Task.FromResult(new PingResponse
                {
                    Provider = "Planet3CXml",
                    Result = PingResult.NotConfigured
                });
            }
            // Success on this first attempt means the PED is reachable and online to its host, so
            // the status is marked Online.
            var pingResponse = await PingDeviceAsync(isPedOnlineToHostCheck: true);

            if (pingResponse.Result == PingResult.Ok)
            {
                pingResponse.OnlineStatusCheckResult = PingResponse.Types.OnlineStatus.Online;
                return pingResponse;
            }

            _log.Warn("Ping to Planet3CXml with isPedOnlineToHostCheck set to true failed. " +
                "Retrying with isPedOnlineToHostCheck set to false.");

            // The second attempt separates the two failure cases. Success now means the PED
            // answers but the host check failed, and that is reported as OfflineHost. If it fails
            // too, its Failure response is returned, and this code sets no online status on it.
            pingResponse = await PingDeviceAsync(isPedOnlineToHostCheck: false);

            if (pingResponse.Result == PingResult.Ok)
            {
                _log.Warn("Ping to Planet3CXml with isPedOnlineToHostCheck set to false succeeded after initial failure. " +
                    "This may indicate that the PED is online but not connected to the host.");
                pingResponse.OnlineStatusCheckResult = PingResponse.Types.OnlineStatus.OfflineHost;
            }

            return pingResponse;
        }

        /// <summary>
        /// Exceptions from the send or the mapping are logged and become a Failure response, so
        /// PingAsync can retry instead of failing outright. Building the request sits outside the
        /// try. No status broadcaster is passed.
        /// </summary>
        private async Task<PingResponse> PingDeviceAsync(bool isPedOnlineToHostCheck)
        {
            var planetRequest = new Planet3CXmlPingRequest(_providerConfig, _paymentConfig, isPedOnlineToHostCheck);

            try
            {
                var planetResponse = await Planet3CXmlClient.SendAndReceiveAsync(planetRequest, _providerConfig,
                    _languageResourceContainer, null);
                return planetResponse.ToPingResponse();
            }
            catch (Exception e)
            {
                _log.Warn(e, "Failed to ping Planet3CXml");
                return new PingResponse { Provider = "Planet3CXml", Result = PingResult.Failure };
            }
        }
    }
}
