using System;
using System.IO;
using System.Windows.Forms;
using norrotix.OnsitePaymentCommon;
using Microsoft.Extensions.Configuration;

namespace norrotix.OnsitePaymentClient
{
    //hold variables pertinant to the service we found or took from the command line arguments
    public class ServiceConfig
    {
        /// <summary>
        /// Install folder read from the registry, or empty when the service is not registered.
        /// </summary>
        public string serviceLocation;
        public string servicePath;
        public string appConfig;
        public IConfigurationRoot configuration;
        public PaymentServiceConfig paymentServiceConfig;
        private string serviceConfigFile;

        public ServiceConfig(string serviceName, string _serviceConfigFile = "appsettings.json")
        {
            serviceLocation = Program.GetServiceInstallPath(serviceName, true);
            serviceConfigFile = _serviceConfigFile;
            // Check if the service was installed either in "custom" or in "Application.ExecutablePath" folder 
            if (serviceLocation.Length == 0)
            {
                // When the service is not registered, the config file is looked for in this
                // application's own folder.
                appConfig = AppDomain.CurrentDomain.BaseDirectory + "\\" + serviceConfigFile;
            }
            else
            {
                appConfig = serviceLocation + "\\" + serviceConfigFile;
            }

            // Base path for the configuration builder, while the file name stays
            // serviceConfigFile.
            servicePath = Path.GetDirectoryName(appConfig);
            configuration = GetConfigurationRoot();

            //get service values from config json
            paymentServiceConfig = new PaymentServiceConfig(configuration, appConfig, Program.exeName);
        }

        private IConfigurationRoot GetConfigurationRoot()
        {
           
            // With optional: true, a missing file yields an empty configuration that is still
            // passed to PaymentServiceConfig. reloadOnChange watches the file for edits.
            return new ConfigurationBuilder()
                .SetBasePath(servicePath)
                .AddJsonFile(serviceConfigFile, optional: true, reloadOnChange: true)
                .Build();
        }

      }
}
