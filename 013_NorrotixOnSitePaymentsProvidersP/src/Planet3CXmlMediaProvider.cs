/*
 * Reads and cancels card reads for the Planet3CXml device through IMediaProvider. ReadAsync builds
 * a card-read request from the provider and payment settings, runs the exchange through
 * Planet3CXmlClient with the status broadcaster and language resources, and maps the reply to a
 * ReadResponse using the same language resources. CancelAsync goes through that same client. The
 * provider holds only what it was given at construction, so calls share no state here beyond the
 * client.
 */
using System.Threading.Tasks;
using Norrotix.OnSitePayments.Common.Broadcasters;
using Norrotix.OnSitePayments.Common.Helpers;
using Norrotix.OnSitePayments.Common.Interfaces;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Contracts.Media;
using Norrotix.OnSitePayments.Providers.Planet3CXml.Communications;
using Norrotix.OnSitePayments.Providers.Planet3CXml.Extensions;
using Norrotix.OnSitePayments.Providers.Planet3CXml.Models;
using Microsoft.Extensions.Options;

namespace Norrotix.OnSitePayments.Providers.Planet3CXml
{
    /// <summary>
    /// Reads a card at the PED with a CardCheckEmv request, and cancels the request in progress.
    /// </summary>
    public class Planet3CXmlMediaProvider : IMediaProvider
    {
        private readonly Contracts.Configuration.Planet3CXmlConfiguration _providerConfig;
        private readonly PaymentConfiguration _paymentConfig;
        private readonly StatusEventBroadcaster _statusEventBroadcaster;
        private readonly LanguageResourceContainer _languageResourceContainer;

        public Planet3CXmlMediaProvider(
            IOptions<Contracts.Configuration.Planet3CXmlConfiguration> configOptions,
            StatusEventBroadcaster statusEventBroadcaster,
            IOptions<PaymentConfiguration> paymentConfigOptions,
            LanguageResourceContainer languageResourceContainer)
        {
            // IOptions values stay fixed for the application's lifetime, so copying them once here
            // loses nothing.
            _providerConfig = configOptions.Value;
            _paymentConfig = paymentConfigOptions.Value;
            _statusEventBroadcaster = statusEventBroadcaster;
            _languageResourceContainer = languageResourceContainer;
        }

        public async Task<ReadResponse> ReadAsync(ReadRequest request)
        {
            var cardReadRequest = new Planet3CXmlCardReadRequest(_providerConfig, _paymentConfig);
            // A fresh card-read request is built on every call, and the exchange runs on
            // Planet3CXmlClient itself rather than on an instance this provider owns, which is
            // also the place CancelAsync directs its cancel to.
            var planetResponse = await Planet3CXmlClient.SendAndReceiveAsync(cardReadRequest, _providerConfig, _languageResourceContainer,
                _statusEventBroadcaster);
            return planetResponse.ToReadResponse(_languageResourceContainer);
        }

        public async Task<CancelResponse> CancelAsync(CancelRequest request)
        {
            await Planet3CXmlClient.CancelInProgressRequestAsync();
            return new CancelResponse();
        }
    }
}
