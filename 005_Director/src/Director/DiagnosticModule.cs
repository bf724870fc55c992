/*
 * Registers Nancy routes that report whether Director is up, its version, and whether a private
 * key has been set. Other routes set that key once, check authentication and shut the process
 * down. All handlers close over the injected DirectorConfig, reading its display name, port and
 * key, and POST /configuration writes the key. The main window is looked up once, when the module
 * is built, and the handlers use it for logging.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using Nancy;
using Nancy.ModelBinding;
using Nancy.Security;

namespace Director
{
    public class DiagnosticModule : NancyModule
    {
        public DiagnosticModule(DirectorConfig directorConfig)
        {
            //Diagnostics to determine whether Director is running.
            var form = (MainForm)Application.OpenForms["MainForm"];

            //Confirms that this is Director
            Get["/ping"] = parameters => {
                return new DirectorResponse
                {
                    isSuccessful = true,
                    message = directorConfig.DirectorDisplayName + " is listening on port " + directorConfig.DirectorPort
                };
            };

            Get["/"] = parameters => {
                // Unlike the other routes, this one returns an anonymous object as JSON with
                // snake_case keys rather than a DirectorResponse.
                return Response.AsJson(new
                {
                    machine_name = Environment.MachineName,
                    version = Application.ProductVersion,
                    message = directorConfig.DirectorDisplayName + " is listening on port " + directorConfig.DirectorPort
                });
            };

            //Confirms that this is Director
            Post["/ping"] = parameters => {
                return new DirectorResponse
                {
                    isSuccessful = true,
                    message = directorConfig.DirectorDisplayName + " is listening on port " + directorConfig.DirectorPort
                };
            };

            Get["/version"] = parameters => {
                return new DirectorResponse
                {
                    isSuccessful = true,
                    message = Application.ProductVersion ?? ""
                };
            };

            //Report whether this Director has a key that has been generated during activation
            Get["/configuration"] = parameters =>
            {
                // An empty PrivateKey means no key is set. The test compares with String.Empty, so
                // a null key is reported as initialized.
                if (directorConfig.PrivateKey == String.Empty)
                {
                    return new DirectorResponse
                    {
                        isSuccessful = true,
                        message = "Director Not Initialized",
                        data = new
                        {
                            isInitialized = false
                        }
                    };
                }
                return new DirectorResponse
                {
                    isSuccessful = true,
                    message = "Director initialized",
                    data = new
                    {
                        isInitialized = true
                    }
                }; 
            };

            //Set the key that Director should use, if none has been set yet.
            Post["/configuration"] = parameters =>
            {
                // Relies on form having been found in Application.OpenForms under the name
                // MainForm when the module was built.
                form.Log("Configuring Director connection...");
                var request = this.Bind<Director.ConfigRequest>();

                // The key is written only while none is set; a second POST keeps the existing key
                // and reports that it is already initialized. An empty pk leaves the config still
                // reading as uninitialized.
                if (directorConfig.PrivateKey == String.Empty)
                {
                    directorConfig.PrivateKey = request.pk;
                    return new DirectorResponse
                    {
                        isSuccessful = true,
                        message = "Director Initialized"
                    };
                }
                return new DirectorResponse
                {
                    isSuccessful = true,
                    message = "Director already initialized",
                    data = new
                    {
                        isInitialized = true
                    }
                };
            };

            //Send an empty response if successful auth
            Get["/confirmAuth"] = parameters =>
            {
                // Stops the request with an unauthorized response before the success body when the
                // caller is not authenticated.
                this.RequiresAuthentication();
                return new DirectorResponse
                {
                    isSuccessful = true,
                    message = "Auth was successful"
                };
            };

            Post["/shutdown"] = parameters =>
            {
                form.Log("Received shutdown request. Shutting down Director.");
                // The exit runs on a worker thread after a 500 ms pause, so this JSON reply can be
                // sent before the process ends.
                Task.Run(ShutdownApplication);  
                
                return Response.AsJson(new
                {
                    message = "shutting down"
                });
            };
        }

        /// <summary>
        /// Exits with code 0 without closing the main form or calling Listener.Stop.
        /// </summary>
        private void ShutdownApplication()
        {            
            System.Threading.Thread.Sleep(500);
            Environment.Exit(0);
        }
    }
}
