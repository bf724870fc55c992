/*
 * Answers a status ping by sending a ping request built from the payment configuration through the
 * shared Adyen client and mapping the reply into a ping response. Failures while sending, logging
 * or mapping are logged as a warning and reported as an unreachable result instead of being
 * thrown.
 */
using Adyen.Model.TerminalApi;
using Norrotix.OnSitePayments.Common.Interfaces;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Contracts.Status;
using Norrotix.OnSitePayments.Providers.Adyen.Communications;
using Norrotix.OnSitePayments.Providers.Adyen.Helpers;
using Microsoft.Extensions.Options;
using NLog;

namespace Norrotix.OnSitePayments.Providers.Adyen;

public class AdyenStatusProvider : IStatusProvider
{
    private readonly AdyenClient _adyenClient;
    private static readonly Logger _log = LogManager.GetCurrentClassLogger();
    private readonly PaymentConfiguration _paymentConfig;

    public AdyenStatusProvider(IOptions<PaymentConfiguration> paymentConfigOptions, AdyenClient adyenClient)
    {
        _adyenClient = adyenClient;
        // The configuration value captured here is reused for every ping.
        _paymentConfig = paymentConfigOptions.Value;
    }

    public async Task<PingResponse> PingAsync(PingRequest request)
    {
        // Built outside the try block, so a failure while building the request reaches the caller.
        var pingRequest = RequestHelper.BuildPingRequest(_paymentConfig);

        try
        {
            var response = await _adyenClient.SendAndReceiveAsync(pingRequest);
            _log.Info($"Adyen ping response: {response}");
            return ResponseHelper.MapAdyenResponseToPingResponse(response);
        }
        catch (Exception exception)
        {
            // Callers get an Adyen result marked unreachable here, not an exception.
            _log.Warn(exception, "Failed to ping Adyen");
            return new PingResponse {Provider = "Adyen", Result = PingResult.Unreachable};
        }
    }
}
