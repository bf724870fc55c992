/*
 * Checks a FreedomPay payment setup before it is used and derives runtime values from its FCC
 * settings. IsValid walks the common, payment and FreedomPay sections in a fixed order and returns
 * at the first failure, as a ValidationResult of false with a message. It returns true with an
 * empty message only when every check passes. The other extension methods read FCC settings: they
 * build a comma-joined tip prompt string and add the lane and freeway timeouts, using defaults of
 * 90 and 35 seconds. The methods share no state and read only their arguments.
 */
using Norrotix.OnSitePayments.Common.Models;
using Norrotix.OnSitePayments.Contracts.Configuration;

namespace Norrotix.OnSitePayments.Providers.FreedomPay.Extensions
{
    public static class FreedomPayConfigurationExtensions
    {
        /// <summary>
        /// Length limit for short values: StoreId, ReceiptFormatter, both default device types, and
        /// the network device IP address and type. A length of exactly 50 passes.
        /// </summary>
        private const int MaxStringLength = 50;
        /// <summary>
        /// Length limit for path and URL values: FccInstallationPath, CardStoreUrl,
        /// FreewayServerUrl and PaymentGatewayUrl. A length of exactly 100 passes.
        /// </summary>
        private const int MaxUrlStringLength = 100;
        
        /// <summary>
        /// Only the first failing check is reported because each one returns at once. The common
        /// and payment sections and the currency are checked before config, so if both config and
        /// commonConfiguration are null, the result names the common configuration.
        /// </summary>
        public static ValidationResult IsValid(this FreedomPayConfiguration config, CommonConfiguration commonConfiguration, PaymentConfiguration paymentConfiguration)
        {
            if (commonConfiguration == null)
            {
                return new ValidationResult(false, "Common Configuration is not valid because Common is null");
            }

            if (paymentConfiguration == null)
            {
                return new ValidationResult(false, "Payment Configuration is not valid because payment configuration is null");
            }

            // Ordinal, case-sensitive comparison, so "freedompay" or "FreedomPay " with a trailing
            // space is rejected.
            if (paymentConfiguration.PaymentProvider != "FreedomPay")
            {
                return new ValidationResult(false, "Configuration is not valid because PaymentProvider is not set to FreedomPay");
            }

            if (string.IsNullOrWhiteSpace(commonConfiguration.Currency))
            {
                return new ValidationResult(false, "Configuration is not valid because currency is null or empty");
            }

            // Must come before every read of config below. Each later check dereferences it.
            if (config == null)
            {
                return new ValidationResult(false, "Configuration is not valid because FreedomPay config is null");
            }

            // Only the length of StoreId is limited here. An empty or whitespace StoreId passes
            // this check.
            if (config.StoreId.Length > MaxStringLength)
            {
                return new ValidationResult(false, $"Configuration is not valid because StoreId is over max length {MaxStringLength}");
            }

            // The FCC section and its client and server subsections are confirmed non-null before
            // any of their fields are read further down.
            if (config.FccConfiguration == null)
            {
                return new ValidationResult(false, "Configuration is not valid because FreedomPay FCC config is null");
            }

            if (config.FccConfiguration.FccClient == null)
            {
                return new ValidationResult(false, "Configuration is not valid because FreedomPay FCC Client config is null");
            }

            if (config.FccConfiguration.FccServer == null)
            {
                return new ValidationResult(false, "Configuration is not valid because FreedomPay FCC Server config is null");
            }

            // Each string setting is checked for whitespace first and for length second, so Length
            // is never read on a null value.
            if (string.IsNullOrWhiteSpace(config.FccConfiguration.FccInstallationPath))
            {
                return new ValidationResult(false, "Configuration is not valid because Fcc installation path is null or empty for FreedomPay");
            }
            
            if (config.FccConfiguration.FccInstallationPath.Length > MaxUrlStringLength)
            {
                return new ValidationResult(false, $"Configuration is not valid because FccInstallationPath is over max length {MaxUrlStringLength}");
            }

            if (string.IsNullOrWhiteSpace(config.FccConfiguration.CardStoreUrl))
            {
                return new ValidationResult(false, "Configuration is not valid because card store url is null or empty for FreedomPay");
            }
            
            if (config.FccConfiguration.CardStoreUrl.Length > MaxUrlStringLength)
            {
                return new ValidationResult(false, $"Configuration is not valid because CardStoreUrl is over max length {MaxUrlStringLength}");
            }

            if (string.IsNullOrWhiteSpace(config.FccConfiguration.ReceiptFormatter))
            {
                return new ValidationResult(false, "Configuration is not valid because receipt formatter is null or empty for FreedomPay");
            }

            if (config.FccConfiguration.ReceiptFormatter.Length > MaxStringLength)
            {
                return new ValidationResult(false, $"Configuration is not valid because ReceiptFormatter is over max length {MaxStringLength}");
            }
            
            if (string.IsNullOrWhiteSpace(config.FccConfiguration.FccServer.FreewayServerUrl))
            {
                return new ValidationResult(false, "Configuration is not valid because freeway server url is null or empty for FreedomPay");
            }

            if (config.FccConfiguration.FccServer.FreewayServerUrl.Length > MaxUrlStringLength)
            {
                return new ValidationResult(false, $"Configuration is not valid because FreewayServerUrl is over max length {MaxUrlStringLength}");
            }

            // Rejects zero, negative values and values above 65535, the TCP port range. For
            // example, 8080 passes, while 0 and 70000 fail.
            if(config.FccConfiguration.FccServer.Port is <= 0 or > 65535)
            {
                return new ValidationResult(false, "Configuration is not valid because Port is out of range (1-65535) for FreedomPay");
            }

            // The floor limit is stored as a string, so it is checked for blank first, then
            // parsed, then checked for sign.
            if (string.IsNullOrWhiteSpace(config.FccConfiguration.FccServer.OfflineFloorLimit))
            {
                return new ValidationResult(
                    false,
                    "Configuration is not valid because OfflineFloorLimit is null or empty for FreedomPay"
                );
            }

            // With no format provider, decimal.TryParse follows the current culture's number
            // format. For example, "25.00" gives 25 and passes, "abc" fails here, and "-1" parses
            // but fails the next check.
            if (!decimal.TryParse(config.FccConfiguration.FccServer.OfflineFloorLimit, out var offlineFloorLimit))
            {
                return new ValidationResult(
                    false,
                    "Configuration is not valid because OfflineFloorLimit is not a valid decimal value for FreedomPay"
                );
            }

            // Zero is allowed. Only strictly negative limits are rejected.
            if (offlineFloorLimit < decimal.Zero)
            {
                return new ValidationResult(
                    false,
                    "Configuration is not valid because OfflineFloorLimit is less than zero for FreedomPay"
                );
            }
            
            if (string.IsNullOrWhiteSpace(config.FccConfiguration.FccClient.PaymentGatewayUrl))
            {
                return new ValidationResult(false, "Configuration is not valid because freeway payment gateway url is null or empty for FreedomPay");
            }

            if (config.FccConfiguration.FccClient.PaymentGatewayUrl.Length > MaxUrlStringLength)
            {
                return new ValidationResult(false, $"Configuration is not valid because PaymentGatewayUrl is over max length {MaxUrlStringLength}");
            }

            if (string.IsNullOrWhiteSpace(config.FccConfiguration.FccClient.TetraDefaultDeviceType))
            {
                return new ValidationResult(false, "Configuration is not valid because Tetra default device type is null or empty for FreedomPay");
            }

            if (config.FccConfiguration.FccClient.TetraDefaultDeviceType.Length > MaxStringLength)
            {
                return new ValidationResult(false, $"Configuration is not valid because TetraDefaultDeviceType is over max length {MaxStringLength}");
            }

            if (string.IsNullOrWhiteSpace(config.FccConfiguration.FccClient.TeliumDefaultDeviceType))
            {
                return new ValidationResult(false, "Configuration is not valid because Telium default device type is null or empty for FreedomPay");
            }

            if (config.FccConfiguration.FccClient.TeliumDefaultDeviceType.Length > MaxStringLength)
            {
                return new ValidationResult(false, $"Configuration is not valid because TeliumDefaultDeviceType is over max length {MaxStringLength}");
            }
            
            // The first matching case wins, and the when guards pick the case. Usb with a
            // NetworkDevice fails, Network without one fails, and Network with one falls through
            // to the field checks. Usb with no NetworkDevice, or any other communication type,
            // matches no case and passes.
            switch (config.FccConfiguration.FccClient.DeviceCommunicationType)
            {
                case FreewayCommerceConnectClientConfiguration.Types.DeviceCommunicationType.Usb when config.FccConfiguration.FccClient.NetworkDevice != null:
                    return new ValidationResult(false, "Configuration is not valid because device type is set to usb device but network device configuration has been set for FreedomPay");
                case FreewayCommerceConnectClientConfiguration.Types.DeviceCommunicationType.Network when config.FccConfiguration.FccClient.NetworkDevice == null:
                    return new ValidationResult(false, "Configuration is not valid because network device configuration is null or empty for FreedomPay");
                // Reached only with a non-null NetworkDevice, because the guarded case above
                // already returned for null. The reads of NetworkDevice below never see null.
                case FreewayCommerceConnectClientConfiguration.Types.DeviceCommunicationType.Network:
                {
                    if (string.IsNullOrWhiteSpace(config.FccConfiguration.FccClient.NetworkDevice.IpAddress))
                    {
                        return new ValidationResult(false, "Configuration is not valid because network device IP address is null or empty for FreedomPay");
                    }
                    if (config.FccConfiguration.FccClient.NetworkDevice.IpAddress.Length > MaxStringLength)
                    {
                        return new ValidationResult(false, $"Configuration is not valid because network IP address is over max length {MaxStringLength}");
                    }

                    // Same 1 to 65535 range as the server port above, applied to the network
                    // device.
                    if(config.FccConfiguration.FccClient.NetworkDevice.Port is <= 0 or > 65535)
                    {
                        return new ValidationResult(false, "Configuration is not valid because network device port is out of range (1-65535) for FreedomPay");
                    }

                    if (string.IsNullOrWhiteSpace(config.FccConfiguration.FccClient.NetworkDevice.DeviceType))
                    {
                        return new ValidationResult(false, "Configuration is not valid because network device type is null or empty for FreedomPay");
                    }
                    
                    if (config.FccConfiguration.FccClient.NetworkDevice.DeviceType.Length > MaxStringLength)
                    {
                        return new ValidationResult(false, $"Configuration is not valid because network device type is over max length {MaxStringLength}");
                    }
                    
                    // Leaves the switch so the method can reach the success result.
                    break;
                }
            }

            // Success carries an empty message, not null.
            return new ValidationResult(true, string.Empty);
        }

        /// <summary>
        /// Joins the three suggested percentages in fixed order, each formatted by default string
        /// interpolation. For example, values 15, 18 and 20 give "15,18,20". Returns null when the
        /// SuggestedTipPercentages section is absent.
        /// </summary>
        public static string GetTipPromptsValue(this FreewayCommerceConnectClientConfiguration clientConfiguration)
        {
            if (clientConfiguration.SuggestedTipPercentages != null)
            {
                return $"{clientConfiguration.SuggestedTipPercentages.SuggestedTipPercentage1},{clientConfiguration.SuggestedTipPercentages.SuggestedTipPercentage2},{clientConfiguration.SuggestedTipPercentages.SuggestedTipPercentage3}";
            }

            return null;
        }
        
        /// <summary>
        /// Adds the two timeouts below. With both defaults the total is 90 + 35 = 125 seconds. With
        /// LaneTimeoutSeconds 60 and FreewayTimeoutSeconds 30 it is 90.
        /// </summary>
        public static int GetTotalFccClientTimeoutInSeconds(this FreedomPayConfiguration config)
        {
            return config.GetLaneTimeout() + config.GetFreewayTimeout();
        }

        public static int GetLaneTimeout(this FreedomPayConfiguration config)
        {
            // The null-conditional access makes the value nullable, so 90 is used when
            // FccConfiguration is null. A configured 0 is returned unchanged. config itself must
            // not be null, or the property access throws.
            return config.FccConfiguration?.LaneTimeoutSeconds ?? 90;
        }

        public static int GetFreewayTimeout(this FreedomPayConfiguration config)
        {
            // Same pattern as the lane timeout, with a default of 35 seconds when FccConfiguration
            // is null.
            return config.FccConfiguration?.FreewayTimeoutSeconds ?? 35;
        }
    }
}
