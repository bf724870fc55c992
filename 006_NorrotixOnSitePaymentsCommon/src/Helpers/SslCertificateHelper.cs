using System.Security.Cryptography.X509Certificates;

using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Server.Kestrel.Core;

using NLog;

namespace Norrotix.OnSitePayments.Common.Helpers;

/// <summary>
/// Provides helper methods for working with SSL certificates.
/// </summary>
public static class SslCertificateHelper
{
    private static readonly Logger _log = LogManager.GetCurrentClassLogger();

    /// <summary>
    /// Sets the SSL certificate for the specified Kestrel server options.
    /// </summary>
    /// <param name="options">The Kestrel server options.</param>
    /// <param name="port">The port number for SSL.</param>
    /// <param name="isLocalhost">Indicates whether the server is running on localhost.</param>
    public static void SetCertificate(KestrelServerOptions options, int port, bool isLocalhost)
    {
        // The endpoint is bound on all network interfaces, not only loopback.
        options.ListenAnyIP(port, o =>
        {
            // Even if SslPath is not configured, still listen to the default Https port.
            // Http/2 allows to receive multiple gRPC requests over the same HTTP/2 connection. To break this assumption, set Protocols to HttpProtocols. Http1AndHttp2
            o.Protocols = HttpProtocols.Http1AndHttp2;
            // The local case uses the default ASP.NET Core development certificate, which must be
            // installed on the machine.
            if (isLocalhost)
            {
                _log.Info("Http: No SSL certificate path specified. Using default.");
                o.UseHttps();
            }
            else
            {
                _log.Info("Grpc: Using cert from store LocalMachine\\Personal subject=OnSitePayments.");
                // Loads the certificate by subject from LocalMachine\My; false also accepts
                // certificates that fail validation, such as self-signed ones.
                o.UseHttps(
                    StoreName.My,
                    "OnSitePayments",
                    false,
                    StoreLocation.LocalMachine
                );
            }
        });
    }
}
