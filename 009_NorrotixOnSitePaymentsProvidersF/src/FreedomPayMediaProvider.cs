/*
 * Adapts card reading and cancellation to the shared media interface. Each method builds a
 * provider request from the injected configuration alone and sends it through the shared client.
 * ReadAsync converts the reply with an extension method. CancelAsync discards the reply and
 * returns an empty CancelResponse once the send completes.
 */
using System.Threading.Tasks;
using NLog;
using Norrotix.OnSitePayments.Common.Helpers;
using Norrotix.OnSitePayments.Common.Interfaces;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Contracts.Media;
using Norrotix.OnSitePayments.Providers.FreedomPay.Communications;
using Norrotix.OnSitePayments.Providers.FreedomPay.Extensions;
using Norrotix.OnSitePayments.Providers.FreedomPay.Models;
using Microsoft.Extensions.Options;

namespace Norrotix.OnSitePayments.Providers.FreedomPay
{
    public class FreedomPayMediaProvider : IMediaProvider
    {
        private readonly LanguageResourceContainer _languageResourceContainer;
        private readonly FreedomPayClient _freedomPayClient;
        private readonly FreedomPayConfiguration _providerConfig;
        
        public FreedomPayMediaProvider(IOptions<FreedomPayConfiguration> configOptions, LanguageResourceContainer languageResourceContainer, FreedomPayClient freedomPayClient)
        {
            _languageResourceContainer = languageResourceContainer;
            _freedomPayClient = freedomPayClient;
            _providerConfig = configOptions.Value;
        }

        public async Task<ReadResponse> ReadAsync(ReadRequest request)
        {
            // The incoming ReadRequest is not consulted; the card-read request carries only the
            // lane setting derived from configuration.
            var providerRequest = new FreedomPayCardReadRequest(_providerConfig);
            var providerResponse = await _freedomPayClient.SendAndReceiveAsync(providerRequest, _languageResourceContainer);

            // The conversion to the shared ReadResponse is done entirely by the extension method
            // on the client's reply.
            return providerResponse.ToReadResponse();
        }

        public async Task<CancelResponse> CancelAsync(CancelRequest request)
        {
            // The CancelRequest argument is unused, and any exception from the send reaches the
            // caller instead of producing a CancelResponse.
            var providerRequest = new FreedomPayRequest(_providerConfig);
            await _freedomPayClient.SendAndReceiveAsync(providerRequest, _languageResourceContainer);
    
            return new CancelResponse();
        }
    }
}
