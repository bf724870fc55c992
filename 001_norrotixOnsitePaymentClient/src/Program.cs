/*
 * Starts the payment client as a single-instance WinForms app. It reports crashes through Bugsnag,
 * reads preferences from a JSON file in a ProgramData folder, sets up a daily rolling Serilog file
 * log, loads the admin password value, and then runs DisplayWindow on the UI thread. Public static
 * fields hold state shared with the rest of the program, so Main must set logger, Configuration,
 * exeName and programDataFolder before any helper that uses them runs. A 15-second timer polls
 * Windows service status through CheckPaymentServiceStatus and pushes both the text and the button
 * label left in serviceButtonText into the window. Other helpers stop or start a service, find a
 * service's install folder in the registry, and rename config files aside as numbered backups.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Serilog;
using Serilog.Events;
using System.Diagnostics;
using Microsoft.Extensions.Configuration;
using System.Reflection;
using System.Globalization;
using System.ServiceProcess;
using System.Text;
using Microsoft.Win32;
using System.Timers;
using Newtonsoft.Json;
using Bugsnag;

namespace norrotix.OnsitePaymentClient
{
    static class Program
    {
        //variable declarations
        public static string SERVICENAME = "norrotix.OnSitePaymentService";
        /// <summary>
        /// Second service, whose status row is refreshed only when DisplayWindow.gateway matches
        /// the webhook gateway name checked in OnUpdateDisplay.
        /// </summary>
        public static string ADYEN_SERVICENAME = "norrotix.AdyenWebhookService";
        //service button text
        public static string serviceButtonText = "service";
        /// <summary>
        /// Set from the process friendly name and reused as the mutex name, the data folder name,
        /// and the base name of the preferences and log files.
        /// </summary>
        public static string exeName = "";
        public static ILogger logger;
        /// <summary>
        /// Kept in a static field for the whole run so the named mutex that blocks a second
        /// instance stays referenced until the process exits.
        /// </summary>
        static Mutex mutex = null;
        public static DisplayWindow displayWindow;
        public static bool isAdmin = false;
        public static string adminPassword = string.Empty;
        public static bool keepDisplayUp = false;
        public static bool pendingCancel = false;
        /// <summary>
        /// Starting value only; Main replaces it with Prefs:styleSheet or recomputes the same
        /// default.
        /// </summary>
        public static string styleSheet = Directory.GetCurrentDirectory() + "\\norrotixPayment.css";
        /// <summary>
        /// Days of daily log files to keep; Main treats 0 specially by building the logger without
        /// a time limit on retained files.
        /// </summary>
        public static int opcLogFileDays = 5;
        public static int myPort = 52415;
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread, not on the UI thread.
        /// </summary>
        private static System.Timers.Timer displayUpdateTimer;
        public static string programDataFolder = string.Empty;
        public static bool keepHidden = false;
        public static Bugsnag.Client bugsnag;
        public static IConfigurationRoot Configuration { get; set; }
        private static string appVersion;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // Bugsnag is configured before anything else so that the early exit paths below, which
            // run before the logger exists, can still report through LogToBugsnag.
            Bugsnag.Configuration bugsnagConfig = new Bugsnag.Configuration("<bugsnag-api-key>");
            appVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            bugsnagConfig.AppVersion = appVersion;

            // only track crashes in the following release stages
            bugsnagConfig.NotifyReleaseStages = new[] { "production" };

            // determine the release stage based on the configuration filename
            if (String.IsNullOrEmpty(bugsnagConfig.ReleaseStage) || bugsnagConfig.ReleaseStage.Equals("prod", StringComparison.OrdinalIgnoreCase) || bugsnagConfig.ReleaseStage.Equals("PRODUCTION", StringComparison.OrdinalIgnoreCase))
            {
                // An empty release stage, or one spelled prod or PRODUCTION in any case, becomes
                // "production", the only stage listed in NotifyReleaseStages; any other stage
                // suppresses reports.
                bugsnagConfig.ReleaseStage = "production";
            }

            bugsnag = new Bugsnag.Client(bugsnagConfig);

            string sLogpath = "";
            exeName = AppDomain.CurrentDomain.FriendlyName;

            //only allow one running instance
            bool NewInstance;
            // NewInstance comes back false when another process already holds a mutex with this
            // name, and this run then quits before touching any files.
            mutex = new Mutex(true, exeName, out NewInstance);
            if (!NewInstance)
            {
                MessageBox.Show(exeName + " is already running.", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }


            //get startup command line params
            StringBuilder commandLine = new StringBuilder(exeName);
            // Only -l followed by a path, and -h, are recognised; each recognised switch is echoed
            // into commandLine, which is logged once the logger exists. Example: args -l D:\logs
            // -h sets sLogpath to D:\logs and keepHidden to true, and logs "<exe> -l D:\logs -h".
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "-l")
                {
                    commandLine.Append(" ");
                    commandLine.Append(args[i]);
                    // Steps past the path argument so it is not tested as a switch on the next
                    // pass.
                    i++;
                    sLogpath = args[i];
                    commandLine.Append(" ");
                    commandLine.Append(args[i]);
                }

                if (args[i] == "-h")
                {
                    commandLine.Append(" ");
                    commandLine.Append(args[i]);
                    keepHidden = true;
                }
            }

            // Find ProgramData & Program Name folder and create it, if it doesn't exists
            programDataFolder = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            // The per-program folder under CommonApplicationData, built from
            // Application.CompanyName and exeName, holds the preferences JSON and
            // AdminPassword.json and is the default log folder.
            programDataFolder = Path.Combine(programDataFolder, Application.CompanyName, exeName);

            if (!Directory.Exists(programDataFolder))
            {
                Directory.CreateDirectory(programDataFolder);
            }

            //load user prefs
            try
            {
                // The preferences file is optional, so a missing file gives an empty configuration
                // and every Prefs lookup below falls back to its default. reloadOnChange lets
                // later edits show up in Configuration while the program runs.
                Configuration = new ConfigurationBuilder()
                    .SetBasePath(programDataFolder)
                    .AddJsonFile(exeName + ".json",optional: true, reloadOnChange: true)
                    .Build();
            }
            catch (FormatException fe)
            {
                // A FormatException here comes from malformed JSON; the error can only go to a
                // message box and Bugsnag, because the logger is not built yet.
                string errMsg = "Error reading " + exeName + ".json. Program cannot start. ";
                MessageBox.Show(errMsg + fe.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                LogToBugsnag(errMsg, fe, Bugsnag.Severity.Warning);
                return;
            }
            catch (Exception e)
            {
                string errMsg = "Error with configuration file:  ";
        
                MessageBox.Show(errMsg + e.ToString(), "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
                LogToBugsnag(errMsg, e, Bugsnag.Severity.Warning);
                return;
            }
            // A -l path from the command line wins over Prefs:LoggingLocation, which in turn wins
            // over the ProgramData folder.
            if (sLogpath.Length == 0)
            {
                IConfigurationSection logLocation = Configuration.GetSection("Prefs:LoggingLocation");
                if (logLocation.Value == null)
                    sLogpath = programDataFolder;
                else
                    sLogpath = logLocation.Value;
            }

            IConfigurationSection ss = Configuration.GetSection("Prefs:styleSheet");
            if (ss.Value == null)
            {
                styleSheet = Directory.GetCurrentDirectory() + "\\norrotixPayment.css";
            }
            else
            {
                // This is likely only used for development testing
                styleSheet = ss.Value;
            }

            IConfigurationSection opcLogDays = Configuration.GetSection("Prefs:opcLogFileDays");
            // The fallback is only flagged here and logged later, because the logger is built
            // after this value decides its retention.
            Boolean defaultLogDays = false;
            if (opcLogDays.Value != null)
            {
                if (Int32.TryParse(opcLogDays.Value, out int ld))
                {
                    // Values from 0 to 10675199 are kept; anything outside that range, or any
                    // non-integer, falls back to 5. Example: "7" keeps 7 days, while "-1" or "abc"
                    // keeps 5 and logs the default-value notice.
                    if (ld < 0 || ld > 10675199)
                    {
                        opcLogFileDays = 5;
                        defaultLogDays = true;
                    }
                    else
                    {
                        opcLogFileDays = ld;
                    }
                }
                else
                {
                    opcLogFileDays = 5;
                    defaultLogDays = true;
                }
            }
            else
            {
                opcLogFileDays = 5;
                defaultLogDays = true;
            }

            IConfigurationSection lsnPort = Configuration.GetSection("Prefs:listeningPort");
            if (lsnPort.Value != null && lsnPort.Value.Length > 0)
            {
                // Parsed with the invariant culture; a missing or empty value keeps port 52415.
                myPort = int.Parse(lsnPort.Value,CultureInfo.InvariantCulture);
            }
            else
            {
                myPort = 52415;
            }

            // Used only by the logger in the nonzero branch. With 5 days, rolled files older than
            // 5 days are removed.
            TimeSpan lifespan = new TimeSpan(opcLogFileDays, 0, 0, 0);

            // ThreadException catches exceptions on the WinForms UI thread, and the app keeps
            // running after the handler. UnhandledException catches exceptions from other threads.
            Application.ThreadException += Application_ThreadException;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            // Both branches write one file per day, each capped at 1073741824 bytes; only the
            // branch for nonzero days adds retainedFileTimeLimit.
            if (opcLogFileDays == 0)
            {
                // unlimited day logging
                logger = new LoggerConfiguration()
                .WriteTo.File(sLogpath + "\\" + exeName + ".txt", restrictedToMinimumLevel: LogEventLevel.Verbose, outputTemplate: "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {Message:lj}{NewLine}{Exception}"
                    , fileSizeLimitBytes: 1073741824
                    , rollingInterval: RollingInterval.Day
                    )
                .CreateLogger();
            }
            else
            {
                logger = new LoggerConfiguration()
                .WriteTo.File(sLogpath + "\\" + exeName + ".txt", restrictedToMinimumLevel: LogEventLevel.Verbose, outputTemplate: "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {Message:lj}{NewLine}{Exception}"
                   , fileSizeLimitBytes: 1073741824
                   , rollingInterval: RollingInterval.Day
                   , retainedFileTimeLimit: lifespan
                   )
                .CreateLogger();
            }

            logger.Information("Starting " + exeName + ". Version - " + appVersion);
            logger.Information(commandLine.ToString());
            
            if (defaultLogDays)
            {
                logger.Information("Prefs:opcLogFileDays setting is missing or invalid.  Using default value of 5");
            }

            try
            {
                // The admin value must be loaded before the window opens. If the file cannot be
                // created or read, the app logs, reports and exits without showing any window.
                GetOrCreateAdminLoginPassword();
                logger.Information("Admin password loaded");
            }
            catch (Exception e)
            {
                string sErr = "GetOrCreateAdminLoginPassword failed. Closing application";
                logger.Error(sErr + "\n" + e.ToString());
                LogToBugsnag(sErr, e, Bugsnag.Severity.Warning);
                return;
            }

            // These two calls must run before the first form is created, which is why
            // DisplayWindow is constructed only after them.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            logger.Information("Using Style Sheet: " + styleSheet);
            displayWindow = new DisplayWindow();

            // Create a timer and make it fire
            displayUpdateTimer = new System.Timers.Timer();
            // The first tick comes 15 seconds after the timer is enabled, so the timer does not
            // fill in the status rows before then.
            displayUpdateTimer.Interval = 15000; //every 15 seconds
            displayUpdateTimer.Elapsed += OnUpdateDisplay;
            displayUpdateTimer.AutoReset = true;

            IConfigurationSection _keepDisplayUp = Configuration.GetSection("Prefs:KeepDisplayUp");
            // Only the text "true", in any letter case, turns KeepDisplayUp on; a missing key or
            // any other value leaves it off.
            if (_keepDisplayUp.Value != null && _keepDisplayUp.Value.Equals("true", StringComparison.OrdinalIgnoreCase))
            {
                keepDisplayUp = true;
            }
            else
            {
                keepDisplayUp = false;
            }

            // Enabled only after displayWindow exists, because OnUpdateDisplay dereferences it on
            // every tick.
            displayUpdateTimer.Enabled = true;
            //display up indefinitely - it decides if it stays up or not
            Application.Run(displayWindow);

        }

        //get or create AdminPassword.json and read the stored password hash
        private static void GetOrCreateAdminLoginPassword()
        {
            logger.Information("Starting GetOrCreateAdminLoginPassword");
            logger.Information("ProgramData folder path - " + programDataFolder);
            string adminConfigfilePath = Path.Combine(programDataFolder, "AdminPassword.json");
            IConfigurationRoot adminConfiguration;

            #region Create file, if doesn't exist
            // A file is written only when none exists, from AdminPasswordConfig(null) serialized
            // as indented JSON; an existing file is left as it is.
            if (!File.Exists(adminConfigfilePath))
            {   
                //Create file with default password and save it to program data folder
                try
                {
                    logger.Information("AdminPassword file {0} doesn't exist. Creating one with default password", adminConfigfilePath);
                    var adminPasswordConfig = new AdminPasswordConfig(null);
                        string json = JsonConvert.SerializeObject(adminPasswordConfig, Newtonsoft.Json.Formatting.Indented);
                        File.WriteAllText(adminConfigfilePath, json.ToString());

                    logger.Information("Successfully created AdminPassword file.");
                }
                catch (Exception e)
                {
                    logger.Error("Process failed while creating AdminPassword file");
                    // Rethrown so that Main's catch logs the failure, reports it and closes the
                    // app.
                    throw new Exception(e.Message);
                }
            }
            #endregion

            #region Read password from AdminPassword.json
            try
            {
                 // The file is read as a flat JSON object, so encryptedPassword is looked up at
                 // the root.
                 adminConfiguration = new ConfigurationBuilder()
                    .SetBasePath(programDataFolder)
                    .AddJsonFile("AdminPassword.json", optional: true, reloadOnChange: true)
                    .Build();
                logger.Information("Successfully read AdminPassword file");
            }
            catch (Exception e)
            {
                logger.Error("Error with AdminPassword.json file - " + e.ToString());
                throw new Exception(e.Message);
            }
            
            // When the file has no encryptedPassword key, the built-in fallback value is used
            // instead.
            IConfigurationSection pd = adminConfiguration.GetSection("encryptedPassword");
            if (pd.Value != null)
            {
                adminPassword =  pd.Value;
            }
            else
            {
                adminPassword = "<default-admin-password-hash>";
            }
            #endregion
            logger.Information("Successfully completed GetOrCreateAdminLoginPassword");
        }
        /// <summary>
        /// Handles UI-thread exceptions by logging and reporting them at Error severity; the
        /// message loop then continues.
        /// </summary>
        private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            string errMsg ="Application ThreadException : " + e.Exception.ToString();
            logger.Error(errMsg);
            LogToBugsnag(errMsg, e.Exception, Bugsnag.Severity.Error);
        }

        /// <summary>
        /// Logs and reports exceptions from outside the UI thread before the runtime ends the
        /// process.
        /// </summary>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            string errMsg = "CurrentDomain UnhandledException : " + (e.ExceptionObject as Exception).ToString(); ;
 
            logger.Error(errMsg);
            LogToBugsnag(errMsg, e.ExceptionObject as Exception, Bugsnag.Severity.Error);
        }

        //stop and start OSPS
        public static void StopStartPaymentService(string serviceName)
        {
            // Makes up to five attempts, each waiting at most 5 seconds for the target state. A
            // successful stop or start ends the loop, so one call either stops a running service
            // or starts a stopped or paused one, never both. An InvalidOperationException from
            // Stop is not caught and reaches the caller.
            TimeSpan timeout = TimeSpan.FromMilliseconds(5000);
            for (int i = 0; i < 5; i++)
            {
                // A new controller on each pass means the status is read anew for every attempt.
                ServiceController paymentService = new ServiceController(serviceName);
                if (paymentService.Status == ServiceControllerStatus.Running)
                {
                    try
                    {
                        paymentService.Stop();
                        paymentService.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
                    }
                    catch (System.ServiceProcess.TimeoutException te)
                    {
                        string sErrMoreInfo = "Timeout - waiting for service to stop.";
                        logger.Error(te + "\n" + sErrMoreInfo);
                        LogToBugsnag(sErrMoreInfo, te, Bugsnag.Severity.Warning);
                        // After a stop timeout the loop tries again; if the service is then
                        // StopPending, that pass falls into the retry branch below.
                        continue;
                    }                  
                    break;
                }
                else if (paymentService.Status == ServiceControllerStatus.Stopped || paymentService.Status == ServiceControllerStatus.Paused)
                {
                    try
                    {
                        paymentService.Start();
                        paymentService.WaitForStatus(ServiceControllerStatus.Running, timeout);
                    }
                    catch (System.InvalidOperationException oe)
                    {
                        string errMsg = "Error starting service";
                        // The dialog appears only on the fifth and last attempt; earlier failures
                        // are only logged and reported.
                        if ( i == 4)
                        {
                            MessageBox.Show(errMsg + "\n" + oe.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        logger.Error(errMsg + "\n" + oe.Message);
                        LogToBugsnag(errMsg, oe, Bugsnag.Severity.Warning);
                        continue;
                    }
                    catch (System.ServiceProcess.TimeoutException te)
                    {
                        string errMsg = "Timeout waiting for service to start";                 
                        if (i == 4)
                        {
                            MessageBox.Show(errMsg + "\n" + te.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        logger.Error(errMsg + "\n" + te.Message);
                        LogToBugsnag(errMsg, te, Bugsnag.Severity.Warning);
                        continue;
                     }
                    
                    break;
                }
                else
                {
                    // Pending states land here, and the loop moves on without any delay, so all
                    // five attempts can be used up before a transition completes.
                    logger.Information("Service is in an unknown state.  Retrying");
                }
            }
        }

        //return string with the payment service name and status and sets the service button text (Stop, Start or Service)
        public static string CheckPaymentServiceStatus(string serviceName = "")
        {
            // A null, empty or whitespace name means the main payment service in SERVICENAME.
            serviceName = string.IsNullOrWhiteSpace(serviceName) ? SERVICENAME : serviceName;

            // The install path is used only as an installed test: an empty string means there is
            // no registry key or no ImagePath value.
            String status = GetServiceInstallPath(serviceName, false);
            if (status.Length == 0)
            {
                serviceButtonText = "service";
                return serviceName + " has not been installed";
            }

            // Example: a Stopped service returns "<name>:  Stopped" and sets serviceButtonText to
            // "Start Service"; the two pending states and any other state give "Wait".
            ServiceController paymentService = new ServiceController(serviceName);
            switch (paymentService.Status)
            {
                case ServiceControllerStatus.Running:
                    status = ":  Running";
                    serviceButtonText = "Stop Service";
                    break;
                case ServiceControllerStatus.Stopped:
                    status = ":  Stopped";
                    serviceButtonText = "Start Service";
                    break;
                case ServiceControllerStatus.Paused:
                    status = ":  Paused";
                    serviceButtonText = "Start Service";
                    break;
                case ServiceControllerStatus.StopPending:
                    status = ":  Stopping";
                    serviceButtonText = "Wait";
                    break;
                case ServiceControllerStatus.StartPending:
                    status = ":  Starting";
                    serviceButtonText = "Wait";
                    break;
                default:
                    status = ":  Status Changing";
                    serviceButtonText = "Wait";
                    break;
            };

            return serviceName + status;
        }

        // Timer callback - refreshes the service status on the display
        public static void OnUpdateDisplay(Object source, ElapsedEventArgs e)
        {
            // The main service row is left as it is while a sale is running; the webhook service
            // row below is refreshed either way.
            if (displayWindow.SaleInProgress == false)
            {
                displayWindow.SetServiceStatusText(CheckPaymentServiceStatus());
                // Reads serviceButtonText as it was just set by the call on the line above.
                displayWindow.SetServiceStatusButton(Program.serviceButtonText);
                displayWindow.SetServiceStatusVisibleButton(true);
                // A "service" label means the service is not installed, so the button is disabled;
                // otherwise the button is enabled only for an admin.
                if (serviceButtonText == "service")
                {
                    displayWindow.SetServiceStatusEnabledButton(false);
                }
                else
                {
                    displayWindow.SetServiceStatusEnabledButton(isAdmin);
                }
            }
            // The gateway name is compared ignoring case under the current culture. The status
            // call below overwrites serviceButtonText again, this time for the webhook service.
            if (!string.IsNullOrEmpty(displayWindow.gateway) && displayWindow.gateway.Equals("Adyen", StringComparison.CurrentCultureIgnoreCase))
            {
                displayWindow.SetAdyenServiceStatusText(CheckPaymentServiceStatus(ADYEN_SERVICENAME));
                displayWindow.SetAdyenServiceStatusButton(Program.serviceButtonText);
                displayWindow.SetAdyenServiceStatusVisibleButton(true);
                if (serviceButtonText == "service")
                {
                    displayWindow.SetAdyenServiceStatusEnabledButton(false);
                }
                else
                {
                    displayWindow.SetAdyenServiceStatusEnabledButton(isAdmin);
                }
            }
        }

        //configFileName refers to the full path of appsettings.json file
        public static void backupConfigFile(string configFileName)
        {
            // Moves the file instead of copying it, so configFileName no longer exists afterwards.
            // Example: C:\svc\appsettings.json becomes C:\svc\appsettings.000, or .001, .002 and
            // so on when the lower numbers already exist.
            string format = "000";
            int ver = 0;
            string replaceExt = "." + ver.ToString(format);

            string ext = Path.GetExtension(configFileName);
            
            string newConfigFile = configFileName.Replace(ext, replaceExt);
            
            while (File.Exists(newConfigFile))
            {
                ver++;
                replaceExt = "." + ver.ToString(format);
                newConfigFile = configFileName.Replace(ext, replaceExt);
            }

            File.Move(configFileName, newConfigFile);
        }


        //--------------------------------------------------------------
        //returns the install path of the service or returns and empty string
        public static string GetServiceInstallPath(string serviceName, bool log = false)
        {
            // With log false the lookup runs silently, as in the 15-second status poll;
            // ServiceConfig passes true.
            if (log)
            {
                logger.Information("Checking for location of " + serviceName);
            }

            // Keypath example, \\HKEY_Local_Machine\\SYSTEM\\CurrentControlSet\\services\\norrotix.OnSitePaymentService
            if (Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\services\" + serviceName) == null)
            {
                if (log)
                {
                    logger.Information(serviceName + "not found in registry");
                }
                return "";
            }
            // An ImagePath value that is missing or empty counts as not installed, the same as a
            // missing key.
            string imagePath = (string)Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\services\" + serviceName).GetValue("ImagePath");
            if (String.IsNullOrEmpty(imagePath))
            {
                if (log)
                {
                    logger.Information(serviceName + "not found in registry");
                }
                return "";
            }
            else
            {
                if (log)
                {
                    logger.Information(serviceName + "found: " + imagePath);
                }
                //the ImagePath key is the quoted path to the program, strip the trailing program name and quotes
                imagePath = Path.GetDirectoryName(imagePath); // Get the Directory name of ImagePath from registry
                if (log)
                {
                    logger.Information("Path:  " + imagePath);
                }
                // Example: a quoted ImagePath of "C:\Svc\app.exe" gives "C:\Svc (leading quote
                // kept) from GetDirectoryName, and C:\Svc once the quotes are removed here.
                imagePath = imagePath.Replace("\"", "");
            }


            return imagePath;
        }
        
        
        /// <summary>
        /// Adds the message as a breadcrumb and then sends the exception. Whether a report goes out
        /// depends on the release stage set in Main.
        /// </summary>
        public static void LogToBugsnag(string breadcrumbs, Exception ex, Bugsnag.Severity severity = Bugsnag.Severity.Error)
        {
            bugsnag.Breadcrumbs.Leave(breadcrumbs);
            bugsnag.Notify(ex, severity);
        }

    }
}
