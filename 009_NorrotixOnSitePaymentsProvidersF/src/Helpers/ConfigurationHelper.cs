/*
 * Keeps the FCC server and client service config files, plus the lane map file, in line with the
 * operations configuration, and then restarts the two services. The drift check reads each file's
 * appSettings entries and compares them with the expected values, ignoring case. It checks the
 * server file before the client file and stops at the first difference. The update path backs up
 * all three files and rewrites their settings in memory through one insert-or-replace helper that
 * the server and client writers share. It then saves every file and, unless it is a test run,
 * restarts the server service before the client service. Both paths build file paths from the
 * configured FCC installation folder.
 */
using Norrotix.OnSitePayments.Common.Helpers;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Providers.FreedomPay.Extensions;
using NLog;
using System;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Norrotix.OnSitePayments.Providers.FreedomPay.Helpers
{
    /// <summary>
    /// Every member is static, and the members share only the constants and the logger, so no state
    /// carries over between calls.
    /// </summary>
    public static class ConfigurationHelper
    {
        /// <summary>
        /// These file names are joined to the configured installation folder. The two .config files
        /// hold appSettings add entries, and the lane file holds a laneConfigMap root.
        /// </summary>
        private const string ServerConfig = "FreeWayServerService.exe.config";
        private const string ClientConfig = "FreeWayClientService.exe.config";
        private const string LaneConfig = "LaneConfig.xml";

        // Common Configuration
        private const string BaseCultureKey = "baseCulture";
        /// <summary>
        /// Keys are matched case-sensitively in two places: by the XPath lookup when writing and by
        /// the == test when reading. Their spelling, including cardStorUrl, must therefore stay
        /// exactly as stored in the files.
        /// </summary>
        private const string ReceiptFormatterKey = "receiptFormatter";
        private const string CardStoreUrlKey = "cardStorUrl";

        // Client Configuration
        private const string PaymentGatewayUrlKey = "freewayUrl";

        // Server Configuration
        private const string FreewayServerUrlKey = "freewayServer";
        private const string CurrencyKey = "merchantCurrencyCode";
        private const string SendGen2ChipDataKey = "saf.sendGen2ChipData";
        private const string TetraDefaultDeviceTypeKey = "tetraDefaultDeviceType";
        private const string TeliumDefaultDeviceTypeKey = "teliumDefaultDeviceType";
        private const string DisplayCurrencyIsoCodeOnDeviceKey = "poi.DisplayCurrencyIsoCodeOnDevice";
        private const string DisplayCurrencyIsoCodeOnReceiptKey = "poi.DisplayCurrencyIsoCodeOnReceipt";
        private const string UseIPDevicesKey = "useIPDevices";
        private const string MultiLaneModeKey = "multiLaneMode";
        private const string PortKey = "xmlPort";
        private const string PromptForTipKey = "promptForTip";
        private const string TipPromptsKey = "tipPrompts";
        private const string LaneTimeoutKey = "laneTimeout";
        private const string FreewayTimeoutKey = "freewayTimeout";
        private const string OfflineFloorLimit = "floorLimit";

        /// <summary>
        /// Service names passed to ServicesHelper to stop and start the services after the files
        /// are saved.
        /// </summary>
        private const string ClientService = "FCCClientSvc";
        private const string ServerService = "FCCServerSvc";

        private static readonly NLog.Logger _log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Returns true as soon as any compared setting differs from the expected value. It throws
        /// FileNotFoundException before loading anything if either .config file is missing. The
        /// lane file is neither required nor compared here.
        /// </summary>
        public static bool IsConfigurationUpdateRequired(OpsConfiguration opsConfiguration)
        {
            var freedomPayConfiguration = opsConfiguration.Payment.FreedomPay;

            var commonConfiguration = opsConfiguration.Common;
            if (!TryGetFccFilePath(freedomPayConfiguration, ServerConfig, out var serverConfigPath))
            {
                throw new FileNotFoundException("Error finding FreedomPay file " + ServerConfig);
            }

            if (!TryGetFccFilePath(freedomPayConfiguration, ClientConfig, out var clientConfigPath))
            {
                throw new FileNotFoundException("Error finding FreedomPay file " + ClientConfig);
            }

            // The server document is loaded and checked first. The client document is loaded only
            // when every server setting matches.
            var serverConfigXml = new XmlDocument();
            serverConfigXml.Load(serverConfigPath);
            if (IsServerConfigurationUpdateRequired(serverConfigXml, freedomPayConfiguration, commonConfiguration))
            {
                return true;
            }

            var clientConfigXml = new XmlDocument();
            clientConfigXml.Load(clientConfigPath);
            return IsClientConfigurationUpdateRequired(clientConfigXml, freedomPayConfiguration, commonConfiguration);
        }

        /// <summary>
        /// The files are rewritten on every call. When isTestRun is true, the method returns after
        /// saving, so the new settings take effect only once the services restart by other means.
        /// </summary>
        public static void UpdateConfigurationAndRestartFccServices(OpsConfiguration opsConfiguration, bool isTestRun)
        {
            UpdateConfigurationInternal(opsConfiguration);

            if (isTestRun)
            {
                _log.Info("Skipping service restart in test run.");
                return;
            }

            // The server restarts before the client. RestartService throws on failure, so a failed
            // server stop or start leaves the client service untouched.
            RestartService(ServerService);
            RestartService(ClientService);
        }

        private static void UpdateConfigurationInternal(OpsConfiguration opsConfiguration)
        {
            var freedomPayConfiguration = opsConfiguration.Payment.FreedomPay;
            var commonConfiguration = opsConfiguration.Common;

            // These paths are not checked for existence here. A missing file makes File.Copy in
            // BackupConfiguration throw FileNotFoundException before any document is changed.
            var serverConfigPath = Path.Combine(opsConfiguration.Payment.FreedomPay.FccConfiguration.FccInstallationPath, ServerConfig);
            var clientConfigPath = Path.Combine(opsConfiguration.Payment.FreedomPay.FccConfiguration.FccInstallationPath, ClientConfig);
            var clientLaneConfigPath = Path.Combine(opsConfiguration.Payment.FreedomPay.FccConfiguration.FccInstallationPath, LaneConfig);

            // Backups are taken before loading, so each copy holds the file exactly as it was on
            // disk before this run's edits.
            BackupConfiguration(serverConfigPath);
            BackupConfiguration(clientConfigPath);
            BackupConfiguration(clientLaneConfigPath);

            var serverConfigXml = new XmlDocument();
            serverConfigXml.Load(serverConfigPath);

            var clientConfigXml = new XmlDocument();
            clientConfigXml.Load(clientConfigPath);

            var clientLaneConfigXml = new XmlDocument();
            clientLaneConfigXml.Load(clientLaneConfigPath);

            // Both updates run in memory before anything is saved. An exception in either one,
            // such as a missing lanes element, leaves all three files on disk as they were.
            UpdateFccServerConfiguration(serverConfigXml, freedomPayConfiguration, commonConfiguration);
            UpdateFccClientConfiguration(clientConfigXml, clientLaneConfigXml, freedomPayConfiguration, commonConfiguration);

            // SaveConfiguration rethrows, so a failed server save stops the client and lane saves.
            // The lane file is saved even when no network device is configured, which rewrites its
            // loaded content unchanged.
            SaveConfiguration(serverConfigXml, serverConfigPath);
            SaveConfiguration(clientConfigXml, clientConfigPath);
            SaveConfiguration(clientLaneConfigXml, clientLaneConfigPath);
        }

        /// <summary>
        /// Writes the common keys first and then the server-only keys. Each call either replaces
        /// the value of an existing entry with that key or appends a new add element.
        /// </summary>
        internal static void UpdateFccServerConfiguration(
            XmlDocument serverConfigXml,
            FreedomPayConfiguration freedomPayConfiguration,
            CommonConfiguration commonConfiguration)
        {
            // Common Configuration
            UpdateCommonConfiguration(serverConfigXml, freedomPayConfiguration, commonConfiguration);

            // Server Specific Configuration
            UpsertAppSetting(serverConfigXml, CurrencyKey, commonConfiguration.Currency);
            // The boolean is lowercased, so True is written as "true". The drift check compares
            // without case, so it still matches the "True" that ToString gives.
            UpsertAppSetting(serverConfigXml, SendGen2ChipDataKey, freedomPayConfiguration.FccConfiguration.FccServer.SendGen2ChipData.ToString().ToLower());
            UpsertAppSetting(serverConfigXml, FreewayServerUrlKey, freedomPayConfiguration.FccConfiguration.FccServer.FreewayServerUrl);
            UpsertAppSetting(serverConfigXml, PortKey, freedomPayConfiguration.FccConfiguration.FccServer.Port.ToString());
            UpsertAppSetting(serverConfigXml, OfflineFloorLimit, freedomPayConfiguration.FccConfiguration.FccServer.OfflineFloorLimit);
            // Interpolation and the drift check's ToString both format with the current culture.
            // The written and compared timeout text therefore come out the same.
            UpsertAppSetting(serverConfigXml, FreewayTimeoutKey, $"{freedomPayConfiguration.GetFreewayTimeout()}");
        }

        /// <summary>
        /// Updates the FCC client configuration
        /// </summary>
        /// <param name="clientConfigXml">The client configuration file.</param>
        /// <param name="clientLaneConfigXml">The client lane configuration file.</param>
        /// <param name="freedomPayConfiguration">The Freedom pay configuration.</param>
        /// <param name="commonConfiguration">The common configuration.</param>
        /// <exception cref="ArgumentException">Invalid config xml.</exception>
        internal static void UpdateFccClientConfiguration(
            XmlDocument clientConfigXml,
            XmlDocument clientLaneConfigXml,
            FreedomPayConfiguration freedomPayConfiguration,
            CommonConfiguration commonConfiguration)
        {
            // Common Configuration
            UpdateCommonConfiguration(clientConfigXml, freedomPayConfiguration, commonConfiguration);

            // Client Specific Configuration
            UpsertAppSetting(clientConfigXml, PaymentGatewayUrlKey, freedomPayConfiguration.FccConfiguration.FccClient.PaymentGatewayUrl);
            // Device type strings are written exactly as they appear in the configuration.
            UpsertAppSetting(clientConfigXml, TetraDefaultDeviceTypeKey, freedomPayConfiguration.FccConfiguration.FccClient.TetraDefaultDeviceType);
            UpsertAppSetting(clientConfigXml, TeliumDefaultDeviceTypeKey, freedomPayConfiguration.FccConfiguration.FccClient.TeliumDefaultDeviceType);
            // Unlike the other booleans, this one keeps ToString's capitalised "True"/"False". The
            // case-insensitive drift check still treats it as equal to a lowercase stored value.
            UpsertAppSetting(clientConfigXml, PromptForTipKey, freedomPayConfiguration.FccConfiguration.FccClient.PromptForTip.ToString());
            // The client file receives both timeouts, while the server file receives only the
            // Freeway timeout.
            UpsertAppSetting(clientConfigXml, LaneTimeoutKey, $"{freedomPayConfiguration.GetLaneTimeout()}");
            UpsertAppSetting(clientConfigXml, FreewayTimeoutKey, $"{freedomPayConfiguration.GetFreewayTimeout()}");

            // One value drives both keys. For example, currency "CHF" writes "true" to both, while
            // "EUR" or an unset currency writes "false".
            var isDisplayIsoCodeRequired = IsDisplayCurrencyIsoCodeRequired(commonConfiguration);
            UpsertAppSetting(clientConfigXml, DisplayCurrencyIsoCodeOnDeviceKey, isDisplayIsoCodeRequired.ToString().ToLower());
            UpsertAppSetting(clientConfigXml, DisplayCurrencyIsoCodeOnReceiptKey, isDisplayIsoCodeRequired.ToString().ToLower());

            // The value is written only when it is non-empty. Otherwise any existing tipPrompts
            // entry stays as it is, and the drift check treats an empty expected value as a match.
            var tipPrompts = freedomPayConfiguration.FccConfiguration.FccClient.GetTipPromptsValue();
            if (!string.IsNullOrEmpty(tipPrompts))
            {
                UpsertAppSetting(clientConfigXml, TipPromptsKey, tipPrompts);
            }

            // Handle network device configuration if present
            var deviceType = freedomPayConfiguration.FccConfiguration.FccClient.NetworkDevice;
            // Whether a network device is present decides IP mode. useIPDevices and multiLaneMode
            // are always set together to the same value.
            if (deviceType != null)
            {
                UpsertAppSetting(clientConfigXml, UseIPDevicesKey, true.ToString().ToLower());
                UpsertAppSetting(clientConfigXml, MultiLaneModeKey, true.ToString().ToLower());
                // This replaces whatever lanes the lane file held with the single lane built from
                // the network device settings.
                ConfigureLaneForNetworkDevice(clientLaneConfigXml, freedomPayConfiguration.FccConfiguration.FccClient.NetworkDevice);
            }
            else
            {
                // With no network device, the lane document is left exactly as it was loaded.
                UpsertAppSetting(clientConfigXml, UseIPDevicesKey, false.ToString().ToLower());
                UpsertAppSetting(clientConfigXml, MultiLaneModeKey, false.ToString().ToLower());
            }
        }

        /// <summary>
        /// Updates the common configuration settings for the FCC client.
        /// </summary>
        /// <param name="configXml">The configuration xml document.</param>
        /// <param name="freedomPayConfiguration">The freedom pay config settings.</param>
        /// <param name="commonConfiguration">The common config settings.</param>
        private static void UpdateCommonConfiguration(
            XmlDocument configXml,
            FreedomPayConfiguration freedomPayConfiguration,
            CommonConfiguration commonConfiguration)
        {
            // The locale falls back to the current culture when none is set.
            // DoesCommonConfigurationMatch uses the same fallback, so writing and checking agree.
            UpsertAppSetting(configXml, BaseCultureKey, GetLocale(commonConfiguration));
            UpsertAppSetting(configXml, CardStoreUrlKey, freedomPayConfiguration.FccConfiguration.CardStoreUrl);
            UpsertAppSetting(configXml, ReceiptFormatterKey, freedomPayConfiguration.FccConfiguration.ReceiptFormatter);
        }

        /// <summary>
        /// Returns false for a blank currency and for EUR, USD or GBP in any case, and true
        /// otherwise. For example, "usd" gives false and "JPY" gives true.
        /// </summary>
        internal static bool IsDisplayCurrencyIsoCodeRequired(CommonConfiguration commonConfiguration)
        {
            // Show currency iso code for all figures unless for GBP/USD/EUR which will use the currency symbol instead
            var currency = commonConfiguration.Currency;
            return !string.IsNullOrWhiteSpace(currency)
                && !currency.Equals("EUR", StringComparison.InvariantCultureIgnoreCase)
                && !currency.Equals("USD", StringComparison.InvariantCultureIgnoreCase)
                && !currency.Equals("GBP", StringComparison.InvariantCultureIgnoreCase);
        }

        private static void BackupConfiguration(string filePath)
        {
            // The backup name appends a local timestamp down to milliseconds plus ".bak" to the
            // full path. Two backups within the same millisecond reuse the name, and the overwrite
            // flag lets the second replace the first.
            var backupPath = $"{filePath}.{DateTime.Now:yyyyMMddHHmmssfff}.bak";
            File.Copy(filePath, backupPath, true);
        }

        private static void SaveConfiguration(XmlDocument configXml, string filePath)
        {
            try
            {
                configXml.Save(filePath);
                _log.Info("Saved Freedom Pay configuration to " + filePath + ".");
            }
            catch (Exception ex)
            {
                _log.Error(ex, "Error saving Freedom Pay configuration to " + filePath + ".");
                // Rethrowing keeps the original stack and stops the remaining saves in
                // UpdateConfigurationInternal.
                throw;
            }
        }

        /// <summary>
        /// Start is attempted only after Stop reports success. Either failure throws, which halts
        /// the caller before the next service is handled.
        /// </summary>
        private static void RestartService(string serviceName)
        {
            if (!ServicesHelper.Stop(serviceName))
            {
                throw new ArgumentException("Unable to stop " + serviceName + " after updating configuration.");
            }

            if (!ServicesHelper.Start(serviceName))
            {
                throw new ArgumentException("Unable to start " + serviceName + " after updating configuration.");
            }
        }

        /// <summary>
        /// Determines whether FedomPay FCC server config XML document is in sync with our provided configuration.
        /// </summary>
        internal static bool IsServerConfigurationUpdateRequired(
            XmlDocument serverConfigXml,
            FreedomPayConfiguration freedomPayConfiguration,
            CommonConfiguration commonConfiguration)
        {
            // GetAppSettings throws ArgumentException when the file has no
            // /configuration/appSettings element, so a malformed file surfaces as an exception
            // rather than as drift.
            var appSettings = GetAppSettings(serverConfigXml);
            if (!DoesCommonConfigurationMatch(appSettings, freedomPayConfiguration, commonConfiguration))
            {
                return true;
            }

            var fccServer = freedomPayConfiguration.FccConfiguration.FccServer;
            // Bool and int values are compared as ToString text. "True" matches a stored "true"
            // because DoesConfigurationMatch ignores case.
            if (!DoesConfigurationMatch(appSettings, FreewayServerUrlKey, fccServer.FreewayServerUrl)
                || !DoesConfigurationMatch(appSettings, SendGen2ChipDataKey, fccServer.SendGen2ChipData.ToString())
                || !DoesConfigurationMatch(appSettings, CurrencyKey, commonConfiguration.Currency)
                || !DoesConfigurationMatch(appSettings, PortKey, fccServer.Port.ToString()))
            {
                return true;
            }

            // This is reached only when every earlier server check matched, so the result turns on
            // the timeout alone.
            return !DoesConfigurationMatch(appSettings, FreewayTimeoutKey, freedomPayConfiguration.GetFreewayTimeout().ToString());
        }

        /// <summary>
        /// Determines whether FedomPay FCC config XML document is in sync with our provided configuration.
        /// </summary>
        internal static bool IsClientConfigurationUpdateRequired(
            XmlDocument clientConfigXml,
            FreedomPayConfiguration freedomPayConfiguration,
            CommonConfiguration commonConfiguration)
        {
            // Same structure as the server check: common keys first, then client keys, then the
            // timeouts.
            var appSettings = GetAppSettings(clientConfigXml);
            if (!DoesCommonConfigurationMatch(appSettings, freedomPayConfiguration, commonConfiguration))
            {
                return true;
            }

            var fccClient = freedomPayConfiguration.FccConfiguration.FccClient;
            if (!DoesConfigurationMatch(appSettings, PaymentGatewayUrlKey, fccClient.PaymentGatewayUrl)
                || !DoesConfigurationMatch(appSettings, TetraDefaultDeviceTypeKey, fccClient.TetraDefaultDeviceType)
                || !DoesConfigurationMatch(appSettings, TeliumDefaultDeviceTypeKey, fccClient.TeliumDefaultDeviceType)
                || !DoesConfigurationMatch(appSettings, PromptForTipKey, fccClient.PromptForTip.ToString())
                || !DoesClientDeviceConfigurationMatch(appSettings, fccClient)
                || !DoesConfigurationMatch(appSettings, TipPromptsKey, fccClient.GetTipPromptsValue(), true))
            {
                return true;
            }

            return (!DoesConfigurationMatch(appSettings, LaneTimeoutKey, freedomPayConfiguration.GetLaneTimeout().ToString()))
                || !DoesConfigurationMatch(appSettings, FreewayTimeoutKey, freedomPayConfiguration.GetFreewayTimeout().ToString());
        }

        /// <summary>
        /// Determines whether the common configuration is in sync with our provided configuration.
        /// </summary>
        internal static bool DoesCommonConfigurationMatch(XmlNodeList appSettings, FreedomPayConfiguration freedomPayConfiguration, CommonConfiguration commonConfiguration)
        {
            // All three keys must match. Any mismatch makes both file checks report that an update
            // is needed.
            var fccConfiguration = freedomPayConfiguration.FccConfiguration;
            return DoesConfigurationMatch(appSettings, BaseCultureKey, GetLocale(commonConfiguration))
                && DoesConfigurationMatch(appSettings, ReceiptFormatterKey, fccConfiguration.ReceiptFormatter)
                && DoesConfigurationMatch(appSettings, CardStoreUrlKey, fccConfiguration.CardStoreUrl);
        }

        /// <summary>
        /// A missing key reads as "", so stored nothing against expected "8080" gives false. A
        /// present key with expected null also gives false, because string.Equals treats "" and
        /// null as different. The optional flag short-circuits to true only when the expected value
        /// is blank.
        /// </summary>
        private static bool DoesConfigurationMatch(XmlNodeList appSettings, string key, string expectedValue, bool optional = false)
        {
            if (string.IsNullOrWhiteSpace(expectedValue) && optional)
            {
                return true;
            }

            return string.Equals(GetAppSettingValue(appSettings, key), expectedValue, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// USB expects "False" for both useIPDevices and multiLaneMode, and Network expects "True"
        /// for both. The file's "false"/"true" match because the comparison ignores case.
        /// </summary>
        internal static bool DoesClientDeviceConfigurationMatch(XmlNodeList appSettings, FreewayCommerceConnectClientConfiguration clientConfiguration)
        {
            var isNetworkDevice = false;
            var isMultipleLaneMode = false;
            // Only Usb and Network are accepted. Any other type throws an
            // InvalidArgument RpcException, even during a read-only drift check.
            switch (clientConfiguration.DeviceCommunicationType)
            {
                case FreewayCommerceConnectClientConfiguration.Types.DeviceCommunicationType.Usb:
                    break;
                case FreewayCommerceConnectClientConfiguration.Types.DeviceCommunicationType.Network:
                    isNetworkDevice = true;
                    isMultipleLaneMode = true;
                    break;
                default:
                    throw Common.Grpc.GrpcResponse.RpcException(
                        Grpc.Core.StatusCode.InvalidArgument,
                        Common.ErrorMessages.CommonErrorMessages.InvalidArgumentProviderDeviceNotSupported(clientConfiguration.DeviceCommunicationType.ToString()));
            }

            return DoesConfigurationMatch(appSettings, UseIPDevicesKey, isNetworkDevice.ToString())
                && DoesConfigurationMatch(appSettings, MultiLaneModeKey, isMultipleLaneMode.ToString());
        }

        private static bool TryGetFccFilePath(FreedomPayConfiguration freedomPayConfiguration, string fileName, out string filePath)
        {
            // The path is assigned even when the file does not exist. The boolean alone reports
            // existence.
            filePath = Path.Combine(freedomPayConfiguration.FccConfiguration.FccInstallationPath, fileName);
            return File.Exists(filePath);
        }

        /// <summary>
        /// Scans the add nodes in document order and returns the value of the first node whose key
        /// matches exactly. It gives null when that node has no value attribute and "" when no node
        /// matches.
        /// </summary>
        internal static string GetAppSettingValue(XmlNodeList appSettings, string key)
        {
            foreach (XmlNode node in appSettings)
            {
                var attributeList = node.Attributes;
                if (attributeList != null)
                {
                    var keyValue = attributeList["key"]?.Value;
                    if (keyValue == key)
                    {
                        return attributeList["value"]?.Value;
                    }
                }
            }

            return string.Empty;
        }

        internal static XmlNodeList GetAppSettings(XmlDocument xmlDocument)
        {
            // SelectNodes returns an empty list rather than null when the section has no add
            // entries. The exception is therefore raised only when the appSettings element itself
            // is absent.
            var appSettings = xmlDocument.SelectSingleNode("/configuration/appSettings")?.SelectNodes("add");
            if (appSettings == null)
            {
                throw new ArgumentException("Error retrieving FCC Config.");
            }

            return appSettings;
        }

        private static void UpsertAppSetting(XmlDocument xmlDocument, string key, string value)
        {
            // The key is placed inside single quotes in the XPath. Callers pass only the constant
            // keys above.
            var keyExists = xmlDocument.SelectSingleNode($"{"/configuration/appSettings"}/add[@key='{key}']");
            // Insert branch: a new add element with key and value attributes is appended at the
            // end of appSettings.
            if (keyExists == null || keyExists.Attributes == null)
            {
                var entry = xmlDocument.CreateElement("add");

                var keyAttribute = xmlDocument.CreateAttribute("key");
                keyAttribute.Value = key;
                entry.Attributes.Append(keyAttribute);

                var valueAttribute = xmlDocument.CreateAttribute("value");
                valueAttribute.Value = value;
                entry.Attributes.Append(valueAttribute);

                var appSettings = xmlDocument.SelectSingleNode("/configuration/appSettings");
                // Without an appSettings element, the entry is created but never attached, so
                // nothing is written for that key.
                appSettings?.AppendChild(entry);
            }
            else
            {
                // Replace branch: only the value attribute changes, and the entry keeps its
                // position in the file.
                keyExists.Attributes["value"].Value = value;
            }
        }

        /// <summary>
        ///  for IP based network device configuration, we need to configure the lane xml as well
        /// </summary>
        /// <exception cref="ArgumentException"></exception>
        private static void ConfigureLaneForNetworkDevice(XmlDocument clientLaneConfigXml, FreedomPayNetworkDeviceConfiguration networkDeviceConfiguration)
        {
            // The lane file must have a laneConfigMap root with a lanes child. Otherwise
            // ArgumentException aborts the whole update before anything is saved.
            var lanesElement = clientLaneConfigXml.SelectSingleNode($"{"/laneConfigMap"}/lanes");
            if (lanesElement == null)
            {
                throw new ArgumentException("Error retrieving FCC Lane Config.");
            }

            // Clear any existing lane configurations
            lanesElement.RemoveAll();

            // XmlElement.RemoveAll above also removes the lanes element's own attributes. The map
            // ends with exactly one lane, with id "1".
            var laneElement = clientLaneConfigXml.CreateElement("lane");

            var idAttribute = clientLaneConfigXml.CreateAttribute("id");
            idAttribute.Value = "1";
            laneElement.Attributes.Append(idAttribute);

            var deviceTerminalId = clientLaneConfigXml.CreateAttribute("deviceTerminalId");
            deviceTerminalId.Value = "FP000001";
            laneElement.Attributes.Append(deviceTerminalId);

            var ipAddressAttribute = clientLaneConfigXml.CreateAttribute("ipAddress");
            // IP address, port and device type come straight from the network device
            // configuration, and the port is converted with int ToString.
            ipAddressAttribute.Value = networkDeviceConfiguration.IpAddress;
            laneElement.Attributes.Append(ipAddressAttribute);

            var portAttribute = clientLaneConfigXml.CreateAttribute("port");
            portAttribute.Value = networkDeviceConfiguration.Port.ToString();
            laneElement.Attributes.Append(portAttribute);

            var deviceTypeAttribute = clientLaneConfigXml.CreateAttribute("deviceType");
            deviceTypeAttribute.Value = networkDeviceConfiguration.DeviceType;
            laneElement.Attributes.Append(deviceTypeAttribute);

            lanesElement.AppendChild(laneElement);
        }

        /// <summary>
        /// Gets the locale for FCC, defaults to the current culture if not specified.
        /// </summary>
        private static string GetLocale(CommonConfiguration commonConfiguration)
        {
            // A blank Locale yields CultureInfo.CurrentCulture.Name, for example "en-US" on a
            // machine set to that culture. Any non-blank Locale is used unchanged.
            return string.IsNullOrWhiteSpace(commonConfiguration.Locale)
                ? CultureInfo.CurrentCulture.Name
                : commonConfiguration.Locale;
        }
    }
}
