/*
 * Reads a card through an Adyen payment terminal and cancels terminal work in progress, behind the
 * media provider interface. A read sends a card-read request, then a completion request to end the
 * reader, and maps only the first response using the injected language resources.
 */
using System.Threading.Tasks;
using Norrotix.OnSitePayments.Common.Helpers;
using Norrotix.OnSitePayments.Common.Interfaces;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Contracts.Media;
using Norrotix.OnSitePayments.Providers.Adyen.Communications;
using Norrotix.OnSitePayments.Providers.Adyen.Helpers;
using Microsoft.Extensions.Options;

namespace Norrotix.OnSitePayments.Providers.Adyen;

public class AdyenMediaProvider : IMediaProvider
{
    private readonly PaymentConfiguration _paymentConfig;
    private LanguageResourceContainer _languageResourceContainer;
    private AdyenClient _adyenClient;

    /// <summary>
    /// The options value is captured once here and reused by every read to build terminal requests.
    /// </summary>
    public AdyenMediaProvider(IOptions<PaymentConfiguration> configOptions, LanguageResourceContainer languageResourceContainer, AdyenClient adyenClient)
    {
        _languageResourceContainer = languageResourceContainer;
        _adyenClient = adyenClient;
        _paymentConfig = configOptions.Value;
    }

    /// <summary>
    /// Each terminal message gets its own new sequence id; the completion's response is discarded,
    /// and if the first exchange throws, no completion is sent.
    /// </summary>
    public async Task<ReadResponse> ReadAsync(ReadRequest request)
    {
        // create the POI request
        var cardReadRequest = RequestHelper.BuildCardReadRequest(Common.Helpers.SequenceIdHelper.GenerateOpsSequenceId(), _paymentConfig);

        // send and receive data with terminal
        var adyenResponse = await _adyenClient.SendAndReceiveAsync(cardReadRequest);

        // end card reader
        var cardReadCompletionRequest = RequestHelper.BuildCardReadCompletionRequest(Common.Helpers.SequenceIdHelper.GenerateOpsSequenceId(), _paymentConfig);
        // send and receive data with terminal
        await _adyenClient.SendAndReceiveAsync(cardReadCompletionRequest);

        // map existing properties to new response
        return ResponseHelper.MapAdyenResponseToCardReadResponse(adyenResponse, _languageResourceContainer);
    }

    /// <summary>
    /// The returned response is built fresh and carries nothing from the client call; a client
    /// failure surfaces as an exception.
    /// </summary>
    public async Task<CancelResponse> CancelAsync(CancelRequest request)
    {
        await _adyenClient.CancelInProgressAsync();

        return new CancelResponse();
    }
}
