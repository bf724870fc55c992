/*
 * Configures the Nancy web host for Director. At startup it registers the shared config and
 * chooses the V1 or V2 on-site payment service from the OpsVersion app setting. For V2 it checks
 * the Windows service, writes a CA file for gRPC and pings the service, then falls back to a
 * background poll if the ping fails. A before-request hook lets OPTIONS through and runs header
 * authentication on every other request, while per-request after-hooks turn 401s into JSON 200
 * replies and add CORS headers. Status text reaches the UI through LogToUi, which buffers into
 * PendingUiLogs until the form named MainForm is open.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.ServiceProcess;
using System.Text;
using System.Threading.Tasks;
using Director.Services;
using log4net.Config;
using log4net.Repository.Hierarchy;
using Nancy;
using Nancy.Responses;
using Nancy.Bootstrapper;
using Nancy.Conventions;
using Nancy.TinyIoc;
using Nancy.ViewEngines;
using System.Windows.Forms;

namespace Director
{
    public class Bootstrapper : DefaultNancyBootstrapper 
    {
        // Pending UI log messages — accumulated before the form exists
        public static readonly List<string> PendingUiLogs = new List<string>();

        // Shared temp file used to transfer one-shot messages across Director restarts
        private static readonly string RestartMessageFile = Path.Combine(Path.GetTempPath(), "director_restart_msg.txt");

        /// <summary>Write a message that will be shown once after the next Director restart.</summary>
        public static void WriteRestartMessage(string message)
        {
            // Overwrites any earlier undrained message, so only the last one written survives; a
            // failed write is logged and swallowed, so callers get no signal.
            try { File.WriteAllText(RestartMessageFile, message, Encoding.UTF8); }
            catch (Exception ex) { Logger.Warn($"WriteRestartMessage failed: {ex.Message}"); }
        }

        /// <summary>Returns true when Director is running with administrator privileges.</summary>
        public static bool IsRunningAsAdmin()
        {
            // Any failure while reading the identity counts as not admin, so callers take the
            // non-admin path.
            try
            {
                var identity = System.Security.Principal.WindowsIdentity.GetCurrent();
                var principal = new System.Security.Principal.WindowsPrincipal(identity);
                return principal.IsInRole(System.Security.Principal.WindowsBuiltInRole.Administrator);
            }
            catch { return false; }
        }

        /// <summary>Read and delete the restart-message file. Returns null if none.</summary>
        public static string DrainRestartMessage()
        {
            try
            {
                // Deleting after reading makes the message one-shot. If the delete throws, the
                // catch returns null and the file stays, so the message is not shown now but
                // remains for a later drain.
                if (!File.Exists(RestartMessageFile)) return null;
                var msg = File.ReadAllText(RestartMessageFile, Encoding.UTF8);
                File.Delete(RestartMessageFile);
                return msg;
            }
            catch (Exception ex)
            {
                Logger.Warn($"DrainRestartMessage failed: {ex.Message}");
                return null;
            }
        }

        protected override void ApplicationStartup(TinyIoCContainer container, IPipelines pipelines)
        {

            base.ApplicationStartup(container, pipelines);

            var directorConfig = DirectorConfig.Instance;

            Logger.Info("Director started at " + DateTime.Now);

            // Registers the existing singleton instance, so anything resolved from the container
            // shares the same object as DirectorConfig.Instance and the authentication hook below.
            container.Register(directorConfig);

            container.Register<OpsV2ConfigService>();

            // A missing setting defaults to V1, and the match ignores case. For example, "v2"
            // selects V2, while any other value, such as "V3", falls through to V1.
            var opsVersion = (ConfigurationManager.AppSettings["OpsVersion"] ?? "V1");
            if (opsVersion.Equals("V2", StringComparison.OrdinalIgnoreCase))
            {
                Logger.Info("OPS version: V2");
                container.Register<IOnsitePaymentService, OpsV2PaymentService>();
                // Runs synchronously inside startup, so the initial pings and any service start
                // attempt (which waits up to 15 seconds) delay the host coming up.
                CheckOpsV2Health();
            }
            else
            {
                Logger.Info("OPS version: V1");
                container.Register<IOnsitePaymentService, OpsV1PaymentService>();
                LogToUi("[OPS V1] Legacy payment service active.");
            }

            var coreVersion = Assembly.GetExecutingAssembly().GetName().Version;
            LogToUi($"Director v{coreVersion} ready.");

            // This hook is registered once for the application and runs before routing on every
            // request; returning a non-null Response ends the request without reaching a module.
            pipelines.BeforeRequest += (ctx) =>
            {
                // Allow CORS preflight through without auth — 501 here causes browser to cancel actual request
                if (string.Equals(ctx.Request.Method, "OPTIONS", StringComparison.OrdinalIgnoreCase))
                {
                    return new Response { StatusCode = HttpStatusCode.OK };
                }

                DirectorAuthentication auth = new DirectorAuthentication(directorConfig, ctx);

                // Authenticate returns null, so the request continues to its route even when the
                // user header is missing; the missing-header text is left in ctx.Items for the
                // after-hook.
                var authResult = auth.Authenticate();

                return authResult;

            };

        }

        /// <summary>
        /// Unlike the application-level hook, these hooks are attached to each request's own
        /// pipelines.
        /// </summary>
        protected override void RequestStartup(TinyIoCContainer container, IPipelines pipelines, NancyContext context)
        {

            base.RequestStartup(container, pipelines, context);

            // Covert 401 response to a 200 so you get to see your response body.
            pipelines.AfterRequest += (ctx) =>
            {
                // Only 401 responses are rewritten. The item under ContextItemKeys.AuthError is
                // read directly, so it needs to be present whenever a 401 reaches here.
                if (ctx.Response.StatusCode == HttpStatusCode.Unauthorized)
                {
                    var serializer = new DefaultJsonSerializer();
                    
                    var apiResponse = new DirectorResponse() { isSuccessful = false, message = ctx.Items[ContextItemKeys.AuthError].ToString() };

                    ctx.Response = new JsonResponse(apiResponse, serializer)
                    { StatusCode = HttpStatusCode.OK };
                }
            };

            //handle cors
            pipelines.AfterRequest +=
                (ctx) =>
                {
                    // Added after the 401 rewrite, so the CORS headers land on the final, possibly
                    // replaced, response.
                    CorsHandler.HandleCors(ctx);
                };

            // Error responses also get CORS headers; returning null supplies no response of its
            // own.
            pipelines.OnError.AddItemToEndOfPipeline((ctx, ex) =>
            {
                CorsHandler.HandleCors(ctx);
                return null;
            });

        }

        /// <summary>
        /// Checks OPS V2 health in three steps: the Windows service state (starting the service
        /// when running as admin), CA file provisioning, then a ping. A service that is not
        /// installed ends the check after the first step.
        /// </summary>
        static void CheckOpsV2Health()
        {
            string warning = null;

            // Check if the Norrotix.OnSitePaymentsV2 Windows service is running.
            // If the user is an admin, attempt to start it and report the outcome.
            try
            {
                // Reading Status throws InvalidOperationException when no service of that name
                // exists; the outer catch treats that as not installed.
                using (var svc = new ServiceController("Norrotix.OnSitePaymentsV2"))
                {
                    var status = svc.Status;
                    if (status == ServiceControllerStatus.Running)
                    {
                        Logger.Info("Norrotix.OnSitePaymentsV2 Windows service is running.");
                    }
                    else
                    {
                        warning = $"Norrotix.OnSitePaymentsV2 Windows service is installed but not running (status: {status}). " +
                                  "OPS V2 payments will fail until the service is started.";
                        Logger.Warn(warning);
                        LogToUi("[OPS V2] " + warning);

                        // If Director is running as administrator, try to start the service.
                        if (IsRunningAsAdmin())
                        {
                            try
                            {
                                Logger.Info("Director is running as admin — attempting to start Norrotix.OnSitePaymentsV2...");
                                LogToUi("[OPS V2] Attempting to start service...");
                                // Start failures and a WaitForStatus timeout after 15 seconds are
                                // both caught here, so the check goes on to the cert and ping
                                // steps either way.
                                svc.Start();
                                svc.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(15));
                                warning = "Norrotix.OnSitePaymentsV2 started successfully.";
                                Logger.Info(warning);
                                LogToUi("[OPS V2] " + warning);
                            }
                            catch (Exception startEx)
                            {
                                warning = $"Failed to start Norrotix.OnSitePaymentsV2: {startEx.Message}";
                                Logger.Warn(warning);
                                LogToUi("[OPS V2] " + warning);
                            }
                        }
                        else
                        {
                            var adminHint = "Director is not running as admin — cannot start Norrotix.OnSitePaymentsV2 automatically.";
                            Logger.Warn(adminHint);
                            LogToUi("[OPS V2] " + adminHint);
                        }
                    }
                }
            }
            catch (InvalidOperationException)
            {
                var msg = "Service not found on this machine — verify Norrotix.OnSitePaymentsV2 is installed.";
                Logger.Warn("[OPS V2] " + msg);
                LogToUi("[OPS V2] " + msg);
                // Returning here skips the cert file and the ping, so no background poll starts
                // for a missing service.
                return;
            }
            catch (Exception wmiEx)
            {
                // Other query errors go only to the file log, not the UI, and the check still
                // continues.
                warning = $"Failed to query Norrotix.OnSitePaymentsV2 Windows service: {wmiEx.Message}";
                Logger.Warn(warning);
            }

            // Write the embedded CA cert to a file so the gRPC client can trust the server's TLS cert.
            // GRPC_DEFAULT_SSL_ROOTS_FILE_PATH is read by C Core at channel creation time.
            try
            {
                // The file sits beside the executable and is overwritten on each V2 startup; the
                // variable is set for this process only.
                var caFilePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ops_ca.pem");
                var pem = OpsV2ConfigService.GetOpsV2CaCertPem();
                File.WriteAllText(caFilePath, pem, Encoding.ASCII);
                Environment.SetEnvironmentVariable("GRPC_DEFAULT_SSL_ROOTS_FILE_PATH", caFilePath);
                Logger.Info($"OPS V2 CA cert written to {caFilePath} ({pem.Length} chars)");
            }
            catch (Exception certEx)
            {
                Logger.Warn($"Failed to provision OPS V2 CA cert file: {certEx.Message}");
            }

            var opsService = new OpsV2ConfigService();
            // Up to 3 attempts, 1 second apart, with a 3-second timeout each. Null means healthy;
            // otherwise the text describes the failure.
            var pingError = opsService.TryPingStatus(maxAttempts: 3, retryDelayMs: 1000, timeoutSeconds: 3);
            var logMessage = pingError ?? $"OPS V2 is running.";
            // These branches match by exact text, so they fire only when TryPingStatus returns
            // this literal. The no-provider case is logged as info and does not start polling.
            if (pingError == "OPS V2 is running but no payment provider is configured.")
                Logger.Info(pingError);
            else if (pingError != null)
                Logger.Warn(pingError);

            LogToUi("[OPS V2] " + logMessage);

            // If the ping failed but we know why (service down), keep polling in the background
            // so that when the user fixes the cause, Director automatically detects it without restart.
            if (pingError != null && pingError != "OPS V2 is running but no payment provider is configured.")
            {
                LogToUi("[OPS V2] Polling in background — will confirm when service is ready.");
                // With these values the poll waits 5 s, then checks up to 20 times with 5 s
                // between failed checks. That is at most 5 + 19 × 5 = 100 s of sleeping, plus the
                // time each ping takes.
                PollOpsV2ServiceUp(opsService, maxAttempts: 20, initialDelayMs: 5000, retryDelayMs: 5000);
            }
        }

        /// <summary>
        /// Returns at once, and the task is not returned, so callers cannot await it. The loop
        /// blocks a thread-pool thread with Thread.Sleep and stops on success, a missing service,
        /// either known configuration failure, or after maxAttempts checks.
        /// </summary>
        public static void PollOpsV2ServiceUp(OpsV2ConfigService service, int maxAttempts = 10, int initialDelayMs = 3000, int retryDelayMs = 3000)
        {
            System.Threading.Tasks.Task.Run(() =>
            {
                System.Threading.Thread.Sleep(initialDelayMs);

                for (int attempt = 1; attempt <= maxAttempts; attempt++)
                {
                    // Checked at the top of every attempt, so a service that disappears mid-poll
                    // ends the loop with the not-found message.
                    var winStatus = GetOpsV2WindowsServiceStatus();
                    if (winStatus == null) // service not found on machine
                    {
                        LogToUi("[OPS V2] Service not found on this machine — verify Norrotix.OnSitePaymentsV2 is installed.");
                        break;
                    }

                    // One attempt with a 5-second timeout per pass; the surrounding loop provides
                    // the retries.
                    var pingResult = service.TryPingStatus(maxAttempts: 1, retryDelayMs: 0, timeoutSeconds: 5);
                    if (pingResult == null) // fully online
                    {
                        LogToUi($"[OPS V2] Service is running ✔ (confirmed after {attempt} check(s)).");
                        break;
                    }
                    else if (pingResult == "OPS V2 is running but no payment provider is configured.")
                    {
                        Logger.Info($"[OPS V2] Poll attempt {attempt}/{maxAttempts}: service running, no provider configured.");
                        LogToUi("[OPS V2] ⚠ Service is running but no payment provider is configured. Set up a provider in Director settings.");
                        break; // configuration issue — polling won't help
                    }
                    else if (pingResult == "OPS V2 is running but could not contact the payment terminal.")
                    {
                        Logger.Warn($"[OPS V2] Poll attempt {attempt}/{maxAttempts}: service running but Ping timed out — bad PED config?");
                        LogToUi($"[OPS V2] ⚠ Service is running but could not contact the payment terminal — verify the PED address and port in the configuration.");
                        break; // config issue — polling won't help
                    }
                    else
                    {
                        // Still offline — query the actual Windows service status to give a useful message
                        var winStatusPoll = GetOpsV2WindowsServiceStatus();
                        Logger.Warn($"[OPS V2] Poll attempt {attempt}/{maxAttempts}: ping='{pingResult}', windowsService='{winStatusPoll ?? "unknown"}'");

                        // Only the first failed check is shown in the UI; later ones go to the
                        // file log only, until the final summary.
                        if (attempt == 1)
                            LogToUi($"[OPS V2] " + BuildOpsV2StatusMessage(pingResult, winStatusPoll));

                        if (attempt < maxAttempts)
                            System.Threading.Thread.Sleep(retryDelayMs);
                        else
                        {
                            // For example, with maxAttempts 20 and the service still "Stopped",
                            // the 20th failed check shows the stopped-after-20-checks text; a null
                            // status is reported as state unknown.
                            var finalMsg = winStatusPoll == "Stopped"
                                ? $"Service is stopped after {maxAttempts} checks — start Norrotix.OnSitePaymentsV2 to continue."
                                : winStatusPoll == "Running"
                                    ? $"Service is running but not responding after {maxAttempts} checks — check logs at C:\\ProgramData\\norrotix\\OnSitePayments\\logs\\."
                                    : $"Service did not come up after {maxAttempts} checks (state: {winStatusPoll ?? "unknown"}).";
                            LogToUi($"[OPS V2] " + finalMsg);
                        }
                    }
                }
            });
        }

        /// <summary>
        /// Returns the ServiceControllerStatus name, such as "Running", "Stopped" or
        /// "StartPending", which callers compare as strings. Any exception, not only a missing
        /// service, yields null.
        /// </summary>
        static string GetOpsV2WindowsServiceStatus()
        {
            try
            {
                using (var svc = new ServiceController("Norrotix.OnSitePaymentsV2"))
                    return svc.Status.ToString();
            }
            catch { return null; } // null = service not found
        }

        /// <summary>
        /// Chooses the text from the Windows service state first; only for Running or an unlisted
        /// state does it fall back to the ping error.
        /// </summary>
        static string BuildOpsV2StatusMessage(string pingError, string winStatus)
        {
            if (winStatus == "StartPending")
                return "Service is starting up — waiting for it to become ready...";
            if (winStatus == "StopPending")
                return "Service is stopping — a restart may be in progress.";
            if (winStatus == "Stopped")
                return "Service is stopped. Director will keep retrying, but Norrotix.OnSitePaymentsV2 needs to be started.";
            if (winStatus == null)
                return "Service not found on this machine — verify Norrotix.OnSitePaymentsV2 is installed.";
            // Running but ping still failing
            return pingError ?? "Service health check failed.";
        }

        public static void LogToUi(string message)
        {
            // Looks the form up by name in Application.OpenForms on every call, so messages logged
            // before the form opens wait in PendingUiLogs.
            var mainForm = Application.OpenForms["MainForm"] as MainForm;
            if (mainForm != null)
                mainForm.Log(message);
            else
                PendingUiLogs.Add(message);  // Form not open yet — buffer the message
        }

        protected override void ConfigureConventions(NancyConventions nancyConventions)
        {
            // Files under the Resources directory are served as static content at the matching URL
            // path.
            nancyConventions.StaticContentsConventions.Add(StaticContentConventionBuilder.AddDirectory("Resources"));
            base.ConfigureConventions(nancyConventions);
        }
    }
}
