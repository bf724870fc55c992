/*
 * Validates a Maestro hotel setup as an extension on MaestroHotelConfiguration. The common and
 * hotel configurations must exist, and the hotel must name Maestro as its provider. The Maestro
 * section must then give an address and valid port, a payment method id that fits its message
 * field, and a positive account number length.
 */
using Norrotix.OnSitePayments.Common.Models;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Providers.Maestro.Helpers;

namespace Norrotix.OnSitePayments.Providers.Maestro.Extensions
{
    public static class MaestroHotelConfigurationExtensions
    {
        /// <summary>
        /// Returns the first failure found, in the same order as the Oracle check; success carries an
        /// empty message.
        /// </summary>
        public static ValidationResult IsValid(this MaestroHotelConfiguration config, CommonConfiguration commonConfiguration, HotelConfiguration hotelConfiguration)
        {
            if (commonConfiguration == null)
            {
                return new ValidationResult(false, "Common Configuration is not valid because Common is null");
            }

            if (hotelConfiguration == null)
            {
                return new ValidationResult(false, "Hotel Configuration is not valid because hotel configuration is null");
            }

            // The comparison ignores case, so "maestro" passes. A null HotelProvider fails here,
            // since string.Equals returns false against null.
            if (!string.Equals(hotelConfiguration.HotelProvider, "Maestro", StringComparison.InvariantCultureIgnoreCase))
            {
                return new ValidationResult(false, "Configuration is not valid because HotelProvider is not set to Maestro");
            }

            // config is the extension's receiver and can be null. It is checked after the provider
            // name, so a non-Maestro hotel reports that problem first.
            if (config == null)
            {
                return new ValidationResult(false, "Configuration is not valid because Maestro config is null");
            }

            if (string.IsNullOrWhiteSpace(config.IpAddress))
            {
                return new ValidationResult(false, "Configuration is not valid because IpAddress is null or empty for Maestro");
            }

            // The accepted range is the TCP port range, so 0 and 70000 fail while 1 and 65535
            // pass.
            if (config.Port is < 1 or > 65535)
            {
                return new ValidationResult(false, "Configuration is not valid because Port is not between 1 and 65535 for Maestro");
            }

            // Whitespace-only ids fail here, so the length check below sees only ids with content.
            if (string.IsNullOrWhiteSpace(config.RoomChargePaymentMethodId))
            {
                return new ValidationResult(false, "Configuration is not valid because RoomChargePaymentMethodId is null or empty for Maestro");
            }

            // The payment method id travels in a fixed-width field of the charge message.
            if (config.RoomChargePaymentMethodId.Length > RequestHelper.PaymentMethodIdLength)
            {
                // PaymentMethodIdLength is 10, so an 11-character id fails here instead of being
                // cut by PadOrTrimString.
                return new ValidationResult(false, $"Configuration is not valid because {nameof(config.RoomChargePaymentMethodId)} is over max length {RequestHelper.PaymentMethodIdLength}");
            }

            // This is the width room numbers are zero-padded to, so with 6, room 101 becomes
            // 000101. A negative width would make PadLeft throw.
            if (config.AccountNumberLength < 1)
            {
                return new ValidationResult(false, "Configuration is not valid because AccountNumberLength is not positive for Maestro");
            }

            return new ValidationResult(true, string.Empty);
        }
    }
}
