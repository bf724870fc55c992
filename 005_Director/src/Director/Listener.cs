/*
 * Wraps the OWIN self-hosted web server. Start logs the process id, URL, user identity and
 * version, then starts the Startup pipeline on the given URL. Stop disposes the handle that Start
 * stored, so Start must succeed before Stop is called.
 */
using log4net;
using Microsoft.Owin.Hosting;
using System;
using System.Diagnostics;
using System.Reflection;
using System.Security.Principal;
using System.Windows.Forms;

namespace Director
{
    public class Listener
    {
        private IDisposable listener;
        private string url;
        public Listener(string directorUrl)
        {
            url = directorUrl;
        }

        public void Start()
        {
            // Puts pid into log4net's global context so that later log entries can include the
            // process id.
            GlobalContext.Properties["pid"] = Process.GetCurrentProcess().Id;
            Logger.Info("Director is listening on " + url + " - Full domain username: " + WindowsIdentity.GetCurrent().Name + " - Logged on windows user:" + Environment.UserName);
            Logger.Info("Version: " + Application.ProductVersion);

            try
            {
                listener = WebApp.Start<Startup>(url);
            }
            catch (TargetInvocationException)
            {
                MessageBox.Show("There was a problem starting Director's webserver. Another application may be tying up port 8888. Please close any application using that port and try opening Director again.",
                    "Director unable to start", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Rethrows after the message box, so a failed start still propagates to the
                // caller.
                throw;
            }            
        }

        public void Stop()
        {
            Logger.Info("Director stopped listening.");
            listener.Dispose();
        }

      
    }
}
