/*
 * Starts Director. It builds the listener from the DirectorUrl setting, then asks any older
 * running instance to shut down, starts the web server, and runs the main window until it closes
 * before stopping the server. The instance check comes before Start so the old instance has a
 * chance to release the port first.
 */
using log4net;
using System;
using System.Net.Http;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;

namespace Director
{
    class Program
    {
        /// <summary>
        /// Kept in a static field so the named mutex stays alive for the whole process.
        /// </summary>
        private static Mutex mutex;
        private static void CheckAndHandleExistingInstance()
        {
            bool createdNew;
            var mutexName = "Global\\ObneVioDirector";

            // Grants every user full control so that instances started under different accounts
            // can open the same global mutex.
            var mutexSecurity = new MutexSecurity();
            var identity = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
            var rule = new MutexAccessRule(identity, MutexRights.FullControl, AccessControlType.Allow);
            mutexSecurity.AddAccessRule(rule);

            try
            {
                mutex = new Mutex(false, mutexName, out createdNew, mutexSecurity);
            }
            catch (UnauthorizedAccessException ex)
            {
                Logger.Error("Unauthorized access to mutex: " + ex.Message);
                // If the mutex cannot be created or opened, startup continues without checking for
                // an old instance.
                return;
            }

            // An existing mutex means another instance holds the name. After the shutdown request,
            // startup waits one second whatever the response was.
            if (!createdNew)
            {             
                // Mutex already exists, attempt to shut down the old instance 
                using (var httpClient = new HttpClient())
                {
                    try
                    {                        
                        httpClient.DefaultRequestHeaders.Add("DirectorUserHeader", "v1-shutdown");
                        // Blocks on a POST to the fixed local shutdown route; a failure here is
                        // only logged.
                        var response = httpClient.PostAsync("https://localhost:8888/shutdown", null).Result;                        
                        if (response.IsSuccessStatusCode)
                        {
                            Logger.Info("Successfully requested shutdown of the old instance.");
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.Error("Failed to connect to the old instance: " + ex.Message);
                    }
                }

                // Allow some time for the old instance to close
                Thread.Sleep(1000);
            }
            else
            {
                Logger.Info("This is the first instance.");
            }
        }


        static void Main(string[] args)
        {
            Properties.Settings directorSettings = new Properties.Settings();
            Listener listener = new Listener(directorSettings.DirectorUrl);

            CheckAndHandleExistingInstance();
            listener.Start();
            
            Logger.Info("Director starting.");
            
            MainForm main = new MainForm();
            Application.Run(main);

            Logger.Info("Director closing.");            
            listener.Stop();           
        }       
    }
}
