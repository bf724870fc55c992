/*
 * Runs a separate web server that receives encrypted display notifications from the terminal and
 * rebroadcasts the status text they carry. ExecuteAsync starts a Kestrel app on the configured
 * StatusListenerPort or 8443. The app uses plain HTTP when UseSimulator is set and otherwise a
 * certificate from SslCertificateHelper, and ExecuteAsync returns at once because the app is run
 * without being awaited. Each POST to /DisplayNotifications/TerminalNotification is decrypted and
 * parsed down to the first display output's ReferenceID. The URL-unescaped value of its "event="
 * section is sent to StatusEventBroadcaster as a StatusUpdateEvent, and notifications without such
 * a section broadcast nothing.
 */
using System.IO;
using System.Linq;
using System.Net.Http;
using Norrotix.OnSitePayments.Common.Broadcasters;
using Norrotix.OnSitePayments.Common.Helpers;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Contracts.Payment;
using Norrotix.OnSitePayments.Providers.Adyen.Helpers;
using Adyen.Model.TerminalApi;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using NLog;
using AdyenEncryptedRequest = Norrotix.OnSitePayments.Providers.Adyen.Models.AdyenEncryptedRequest;
using AdyenDisplayRequestWrapper = Norrotix.OnSitePayments.Providers.Adyen.Models.AdyenDisplayRequestWrapper;

namespace Norrotix.OnSitePayments.Providers.Adyen.Communications;

/// <summary>
/// Class for creating an Adyen status listener to handle only terminal notification requests.
/// </summary>
public class AdyenStatusListener : BackgroundService
{
    private readonly AdyenConfiguration _providerConfig;
    private readonly IConfiguration _configuration;
    private readonly StatusEventBroadcaster _statusEventBroadcaster;
    private const int DefaultListenerPort = 8443;
    /// <summary>
    /// Prefix that marks the section of a ReferenceID holding the status text.
    /// </summary>
    private const string ReferenceIdSectionHeaderEvent = "event=";

    /// <summary>
    /// Create a new instance of the AdyenStatusListener.
    /// </summary>
    /// <param name="configOptions">Adyen configuration.</param>
    /// <param name="configuration">App configuration.</param>
    /// <param name="statusEventBroadcaster">Broadcaster for status events.</param>
    public AdyenStatusListener(
        IOptions<AdyenConfiguration> configOptions,
        IConfiguration configuration,
        StatusEventBroadcaster statusEventBroadcaster)
    {
        _configuration = configuration;
        _statusEventBroadcaster = statusEventBroadcaster;
        _providerConfig = configOptions.Value;
    }

    /// <summary>
    /// Start the status listener as a background service.
    /// </summary>
    /// <param name="stoppingToken">Cancellation token for stopping.</param>
    /// <returns>Task to await.</returns>
    protected override Task ExecuteAsync(CancellationToken stoppingToken)
    {
        try
        {
            _log.Info("AdyenStatusListener is starting.");

            // A null StatusListenerPort falls back to 8443.
            var port = _providerConfig.StatusListenerPort ?? DefaultListenerPort;
            Start(port);

            // Start only launches the server, so the background service completes immediately
            // while the server keeps running.
            return Task.CompletedTask;
        }
        catch (Exception ex)
        {
            _log.Error(ex, "Failed to start AdyenStatusListener.");
            throw;
        }
    }

    /// <summary>
    /// Stops the status listener service and performs cleanup.
    /// </summary>
    /// <param name="cancellationToken">Cancellation token for stopping.</param>
    /// <returns>Task to await.</returns>
    public override async Task StopAsync(CancellationToken cancellationToken)
    {
        _log.Info("AdyenStatusListener is stopping.");
        await base.StopAsync(cancellationToken);
    }

    private void Start(int port)
    {
        try
        {
            _log.Info($"Starting Adyen status listener on port {port}...");
            var builder = WebApplication.CreateBuilder();
            var isLocalhost = _configuration.GetValue("localhost", false);
            var useSimulator = _configuration.GetValue<bool>("UseSimulator", false);

            _log.Debug($"isLocalhost: {isLocalhost}, useSimulator: {useSimulator}");

            builder.WebHost.ConfigureKestrel(options =>
            {
                // In simulator mode Kestrel listens on every interface over HTTP/1.1 and HTTP/2
                // without TLS.
                if (useSimulator)
                {
                    _log.Info("Simulator is in use, using http rather then https.");
                    options.ListenAnyIP(port, o => { o.Protocols = HttpProtocols.Http1AndHttp2; });
                }
                else
                {
                    SslCertificateHelper.SetCertificate(options, port, isLocalhost);
                }
            });

            var app = builder.Build();
            app.MapPost("/DisplayNotifications/TerminalNotification", async (HttpContext context) =>
            {
                using var reader = new StreamReader(context.Request.Body, System.Text.Encoding.UTF8);

                // Read the whole body.
                var body = await reader.ReadToEndAsync();
                // "OK" is returned only after the notification is handled; an exception while
                // decrypting or parsing escapes the handler, so no "OK" is written.
                await HandleStatusMessageAsync(body);

                return "OK";
            });

            // RunAsync is not awaited, so only failures thrown while building or starting the app
            // reach the catch blocks below.
            _ = app.RunAsync(); // fire-and-forget
        }
        catch (TaskCanceledException)
        {
            _log.Info("Adyen status listener cancelled.");
        }
        catch (Exception ex)
        {
            _log.Error(ex, "Adyen status listener failed.");
        }
    }

    private async Task HandleStatusMessageAsync(string encryptedJson)
    {
        _log.Debug("Received terminal notification (encrypted): " + encryptedJson);
        // Uses the same credential details as AdyenClient to decrypt the notification body.
        var keyDetails = Helpers.EncryptionHelper.GetEncryptionCredentialDetails(_providerConfig);
        var request = JsonConvert.DeserializeObject<AdyenEncryptedRequest>(encryptedJson);
        var decryptedStatusRequest = Helpers.EncryptionHelper.DecryptAdyenRequest(request!, keyDetails);
        _log.Info("Received terminal notification (decrypted): " + decryptedStatusRequest);

        var statusMessage = ExtractStatusMessage(decryptedStatusRequest);
        // Null or empty means no event section was found, and nothing is broadcast.
        if (!string.IsNullOrEmpty(statusMessage))
        {
            _log.Info("Adyen status message received: " + statusMessage);
            await _statusEventBroadcaster.BroadcastAsync(new StatusUpdateEvent { StatusMessage = statusMessage });
        }
    }

    private static string ExtractStatusMessage(string decryptedStatusRequest)
    {
        // A missing link anywhere in the chain, from the wrapper down to the ReferenceID, yields
        // null; only the first DisplayOutput is read.
        var displayRequest = JsonConvert.DeserializeObject<AdyenDisplayRequestWrapper>(decryptedStatusRequest)
                    ?.SaleToPoiRequest?.DisplayRequest;

        var referenceId = displayRequest?.DisplayOutput
            ?.FirstOrDefault()?.OutputContent?.PredefinedContent?.ReferenceID;

        return GetStatusMessageFromReferenceId(referenceId);
    }

    internal static string GetStatusMessageFromReferenceId(string referenceId)
    {
        if (string.IsNullOrEmpty(referenceId))
        {
            return null;
        }

        // Sections are split on '&', and the first one starting with "event=" wins, with its
        // remainder URL-unescaped. Example: "a=1&event=Card%20read&b=2" returns "Card read", while
        // "a=1" returns null.
        foreach (var statusMessage in referenceId.Split('&'))
        {
            if (statusMessage.StartsWith(ReferenceIdSectionHeaderEvent))
            {
                return Uri.UnescapeDataString(statusMessage[ReferenceIdSectionHeaderEvent.Length..]);
            }
        }

        return null;
    }

    private static readonly NLog.Logger _log = LogManager.GetCurrentClassLogger();
}
