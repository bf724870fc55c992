/*
 * Finds a service's JSON settings file, using the install path from Program.GetServiceInstallPath
 * or else the application base directory, then builds a configuration root from that file and
 * passes it to a new AdyenServiceConfig.
 */
using norrotix.OnsitePaymentClient;
using Microsoft.Extensions.Configuration;
using System;

namespace norrotix.OnsitePaymentClient
{
    public class AdyenConfig
    {
        public string serviceLocation;
        public string servicePath;
        public string appConfig;
        public IConfigurationRoot configuration;
        string serviceConfigFile;

        public AdyenServiceConfig adyenServiceConfig;
        public AdyenConfig(String serviceName, String _serviceConfigFile = "appsettings.json") { 
            serviceLocation = Program.GetServiceInstallPath(serviceName, true);

            serviceConfigFile = _serviceConfigFile;

            if (serviceLocation.Length == 0)
            {  //no install path; assume current folder is right
                appConfig = AppDomain.CurrentDomain.BaseDirectory + "\\" + serviceConfigFile;
            }
            else
            {  //use the install path
                appConfig = serviceLocation + "\\" + serviceConfigFile;
            }

            // For example, "C:\Svc\appsettings.json" gives "C:\Svc", which GetConfigurationRoot
            // uses as its base path.
            servicePath = System.IO.Path.GetDirectoryName(appConfig);  //remove the file config file name
            
            // This must run after servicePath is set.
            configuration = GetConfigurationRoot();
            adyenServiceConfig = new AdyenServiceConfig(configuration);
        }

        IConfigurationRoot GetConfigurationRoot() {
                // Because the file is optional, a missing file yields an empty configuration
                // instead of an exception, and reloadOnChange refreshes the values when the file
                // is edited.
                return new ConfigurationBuilder()
                    .SetBasePath(servicePath)
                    .AddJsonFile(serviceConfigFile, optional: true, reloadOnChange: true)
                    .Build();
        }

    }
}
