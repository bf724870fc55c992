using System;
using System.Security.Cryptography.X509Certificates;
using System.Text;

using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Contracts.Status;

using Google.Protobuf.WellKnownTypes;

using Grpc.Core;

namespace Director.Services
{    
    /// <summary>
    /// Configuration service for the OPS_V2 Configuration.GetAsync operation.
    /// This class only addresses the APIs that are GET operations and are directly related to the
    /// payment provider
    /// </summary>
    public class OpsV2ConfigService
    {
        /// <summary>
        /// Fixed port; the shared channel always targets localhost on it.
        /// </summary>
        const string OpsV2Port = "5201";

        /// <summary>User-facing strings for non-operational ping states.</summary>
        public const string MsgRunningNoProvider  = "OPS V2 is running but no payment provider is configured.";
        public const string MsgRunningBadConfig   = "OPS V2 is running but could not contact the payment terminal.";

        /// <summary>
        /// One lazily created TLS channel, shared by every instance and client for the life of the
        /// process and never shut down here. Lazy's default mode makes the first creation
        /// thread-safe.
        /// </summary>
        private static readonly Lazy<Channel> _channel =
            new Lazy<Channel>(() => new Channel("localhost:" + OpsV2Port, new SslCredentials()));

        private ConfigurationContract.ConfigurationContractClient GetConfigClient()
        {
            return new ConfigurationContract.ConfigurationContractClient(_channel.Value);
        }

        private StatusContract.StatusContractClient GetStatusClient()
        {
            return new StatusContract.StatusContractClient(_channel.Value);
        }

        /// <summary>
        /// Built fresh for each call because the credentials embed the current time, so cached
        /// options would go stale. Example: machine PC1 at Unix second 100 sends "Basic " plus
        /// base64 of "PC1:100".
        /// </summary>
        private static CallOptions GetCallOptions()
        {
            string directorDisplayName = System.Environment.MachineName;
            // Unix seconds do not depend on the local time zone, so DateTimeOffset.Now gives the
            // same value as UtcNow here.
            string utcNow = DateTimeOffset.Now.ToUnixTimeSeconds().ToString();
            string authHeader = Convert.ToBase64String(Encoding.ASCII.GetBytes($"{directorDisplayName}:{utcNow}"));
            var metadata = new Metadata { { "Authorization", "Basic " + authHeader } };
            return new CallOptions(metadata);
        }

        /// <summary>
        /// Logs and rethrows. GetConfigRaw makes the same call but throws without logging.
        /// </summary>
        public object GetConfig()
        {
            try
            {
                var client = GetConfigClient();
                var request = new Empty();
                var reply = client.GetAsync(request, GetCallOptions());
                return reply.GetAwaiter().GetResult();
            }
            catch (Exception ex)
            {
                Logger.Error("OPS V2 GetConfig failed: " + ex.Message, ex);
                throw;
            }
        }

        /// <summary>
        /// Returns the raw GetResponse from OPS V2 — callers inspect device_info, provider_info, etc.
        /// </summary>
        public Norrotix.OnSitePayments.Contracts.Configuration.GetResponse GetConfigRaw()
        {
            var client = GetConfigClient();
            return client.GetAsync(new Empty(), GetCallOptions()).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Only IsRestarting is returned to the caller; the rest of the reply is dropped.
        /// </summary>
        public object SetConfig(Norrotix.OnSitePayments.Contracts.Configuration.SetRequest setRequest)
        {
            try
            {
                var client = GetConfigClient();
                var reply  = client.SetAsync(setRequest, GetCallOptions()).GetAwaiter().GetResult();
                return new { IsRestarting = reply.IsRestarting };
            }
            catch (Exception ex)
            {
                Logger.Error("OPS V2 SetConfig failed: " + ex.Message, ex);
                throw;
            }
        }

        /// <summary>
        /// Makes a single gRPC Ping call with a 10s deadline and returns the response.
        /// Throws on transport failure, timeout, or authentication error.
        /// </summary>
        public object Ping()
        {
            try
            {
                var client   = GetStatusClient();
                var request  = new PingRequest();
                var options  = GetCallOptions().WithDeadline(DateTime.UtcNow.AddSeconds(10));
                var response = client.PingAsync(request, options).GetAwaiter().GetResult();
                return response;
            }
            catch (Exception ex)
            {
                Logger.Error("OPS V2 Ping failed: " + ex.Message, ex);
                throw;
            }
        }

        /// <summary>
        /// Attempts the gRPC Ping up to <paramref name="maxAttempts"/> times with a short delay
        /// between attempts (default 3 attempts, 1s apart).
        ///
        /// Returns null when the service is fully operational (PED is reachable).
        /// Returns a non-null description when:
        ///   - The service is running but no payment provider is configured, OR
        ///   - The provider is configured but the PED could not be contacted (bad address/port).
        /// In both cases the service IS running — the caller should not treat this as a crash.
        /// Returns an error string for real transport failures (not running, auth error, etc.).
        /// </summary>
        public string TryPingStatus(int timeoutSeconds = 3, int maxAttempts = 3, int retryDelayMs = 1000)
        {
            for (int attempt = 1; attempt <= maxAttempts; attempt++)
            {
                try
                {
                    var client   = GetStatusClient();
                    // The deadline applies to each attempt, and a deadline hit ends the method at
                    // once. So only other failures are retried, and with the defaults the retries
                    // add at most 2 × 1000 ms of sleep.
                    var options  = GetCallOptions().WithDeadline(DateTime.UtcNow.AddSeconds(timeoutSeconds));
                    var response = client.PingAsync(new Norrotix.OnSitePayments.Contracts.Status.PingRequest(), options).GetAwaiter().GetResult();

                    if (response.Result == PingResult.FailedDeviceError)
                    {
                        // PED responded but reported an error — service IS running, PED is degraded.
                        Logger.Warn("OPS V2 health ping returned FailedDeviceError — PED responded but reported an error.");
                        return MsgRunningBadConfig;
                    }

                    return null; // success — service and PED are both ready
                }
                catch (Grpc.Core.RpcException ex) when (
                    ex.StatusCode == StatusCode.Unimplemented &&
                    ex.Status.Detail.Contains("Provider not configured"))
                {
                    // Service IS running — it just has no payment provider compiled in.
                    // Do not retry; this is a definitive answer.
                    Logger.Info("OPS V2 gRPC ping: service is running (no payment provider configured).");
                    return MsgRunningNoProvider;
                }
                catch (Grpc.Core.RpcException ex) when (ex.StatusCode == StatusCode.DeadlineExceeded)
                {
                    // Provider configured but PED could not be reached before deadline.
                    // Do not retry; this is almost certain a config or network problem, not a startup race.
                    Logger.Warn($"OPS V2 health ping timed out (DeadlineExceeded) — likely bad PED address/port config. Attempt {attempt}/{maxAttempts}.");
                    return MsgRunningBadConfig;
                }
                catch (Grpc.Core.RpcException ex)
                {
                    // Computed on every failed attempt but returned only after the last one.
                    string friendly = FriendlyGrpcError(ex);
                    Logger.Warn($"OPS V2 health ping attempt {attempt}/{maxAttempts}: {ex.Message}");
                    // Sleeps only between attempts, never after the final one.
                    if (attempt < maxAttempts)
                        System.Threading.Thread.Sleep(retryDelayMs);
                    else
                        return friendly;
                }
                catch (Exception ex)
                {
                    Logger.Warn($"OPS V2 health ping attempt {attempt}/{maxAttempts} failed: {ex.Message}");
                    if (attempt < maxAttempts)
                        System.Threading.Thread.Sleep(retryDelayMs);
                    else
                        return "Not responding — " + ex.Message;
                }
            }

            // Reached only when maxAttempts is below 1; otherwise every attempt either returns or
            // goes on to the next.
            return "Not responding.";
        }

        /// <summary>
        /// Convenience wrapper around TryPingStatus. Returns true only if the service and PED
        /// are fully operational.
        /// </summary>
        [Obsolete("Use TryPingStatus instead.")]
        public bool TryPing(int timeoutSeconds = 3, int maxAttempts = 3, int retryDelayMs = 1000)
        {
            // The no-provider and PED-error states count as false here even though the service is
            // running.
            return TryPingStatus(timeoutSeconds, maxAttempts, retryDelayMs) == null;
        }

        /// <summary>
        /// Maps status codes to operator-facing text; unmapped codes include the raw status detail.
        /// </summary>
        private static string FriendlyGrpcError(Grpc.Core.RpcException ex)
        {
            switch (ex.StatusCode)
            {
                case StatusCode.DeadlineExceeded:
                    return "Service is reachable but not responding — it may still be initializing.";
                case StatusCode.Unavailable:
                    return "Service is unreachable — verify Accesso.OnSitePaymentsV2 is running.";
                case StatusCode.Unauthenticated:
                    return "Authentication failed — check system clock and Director credentials.";
                case StatusCode.PermissionDenied:
                    return "Access denied by OPS V2 service.";
                default:
                    return $"gRPC error ({ex.StatusCode}): {ex.Status.Detail}";
            }
        }

        private static readonly ChannelOption[] SslOptions = new ChannelOption[0];

        /// <summary>
        /// Returns the OPS CA Root certificates from the LocalMachine Root store as a PEM string.
        /// </summary>
        internal static string GetOpsV2CaCertPem()
        {
            var store = new X509Store(StoreName.Root, StoreLocation.LocalMachine);
            store.Open(OpenFlags.ReadOnly);
            try
            {
                var sb = new StringBuilder();
                foreach (var cert in store.Certificates)
                {
                    // A subject matching either name is taken, and all matches are concatenated
                    // into one PEM bundle.
                    if (!cert.Subject.Contains("OPS CA Root") && !cert.Subject.Contains("OnSitePayments"))
                        continue;

                    // The PEM body wraps base64 at 64 characters per line. For example, 1000
                    // characters give 15 full lines and a last line of 40.
                    string b64 = Convert.ToBase64String(cert.RawData, Base64FormattingOptions.None);
                    sb.Append("-----BEGIN CERTIFICATE-----\n");
                    for (int i = 0; i < b64.Length; i += 64)
                        sb.Append(b64, i, Math.Min(64, b64.Length - i)).Append('\n');
                    sb.Append("-----END CERTIFICATE-----\n");
                }
                // Empty only when no certificate matched, since each match appends header text.
                if (sb.Length == 0)
                    throw new InvalidOperationException("OPS CA Root certificate not found in LocalMachine\\Root store. Run the OPS V2 installer to provision certificates.");
                return sb.ToString();
            }
            finally
            {
                // Closed in finally so the store is released even when the not-found exception is
                // thrown.
                store.Close();
            }
        }
    }
}
