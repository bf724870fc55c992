/*
 * Chooses which gift card provider the service registers, based on the GiftCard configuration
 * section at startup. AddGiftCardProviderServices runs a chain of checks. The section must exist,
 * pass its own validation and name a provider. For "Gps", the combined Common, Gps and
 * GiftCard:Gps settings must also validate. Any failed check logs why, registers
 * FallbackGiftCardProvider and returns, so each call registers exactly one IGiftCardProvider
 * implementation.
 */
using LogManager = NLog.LogManager;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Service.Authorization;
using Norrotix.OnSitePayments.Common.Interfaces;
using Norrotix.OnSitePayments.Providers.Gps;
using Norrotix.OnSitePayments.Common.Helpers;
using Norrotix.OnSitePayments.Common.Extensions.GiftCards;
using Norrotix.OnSitePayments.Providers.Gps.Extensions;

namespace Norrotix.OnSitePayments.Service.Extensions
{
    public static class GiftCardProviderExtensions
    {
        private static readonly NLog.Logger _log = LogManager.GetCurrentClassLogger();

        public static void AddGiftCardProviderServices(this IServiceCollection services, IConfiguration configuration)
        {
            // Options are bound before any check, so GiftCardConfiguration stays injectable even
            // when the fallback provider is chosen. The Get call below separately materializes the
            // section now and returns null when it is absent or empty.
            services.Configure<GiftCardConfiguration>(configuration.GetSection("GiftCard"));
            var giftCardConfiguration = configuration.GetSection("GiftCard").Get<GiftCardConfiguration>();
            
            if (giftCardConfiguration is null)
            {
                _log.Info("No Gift Card configuration is present. Using the Fallback Provider.");
                ConfigureFallBackProvider(services);
                return;
            }

            if (!IsGiftCardConfigurationValid(giftCardConfiguration))
            {
                _log.Warn("Gift card configuration is not valid. Using the Fallback Provider.");
                ConfigureFallBackProvider(services);
                return;
            }

            // The switch matches case-sensitively, so a value such as "gps" falls to the default
            // branch and gets the fallback provider. Both an empty value and a missing key reach
            // the "" or null case.
            var providerName = configuration.GetValue<string>("GiftCard:GiftCardProvider");

            switch (providerName)
            {
                case "Gps":
                    if (!IsGpsConfigurationValid(configuration))
                    {
                        _log.Warn("Gps configuration is not valid. Using the Fallback Provider.");
                        ConfigureFallBackProvider(services);
                        return;
                    }

                    break;
                case "" or null:
                    _log.Info("No Gift card Provider is configured. Using the Fallback Provider.");
                    ConfigureFallBackProvider(services);
                    return;
                default:
                    _log.Warn($"Gift card Provider {providerName} is not implemented. Using the Fallback Provider.");
                    ConfigureFallBackProvider(services);
                    return;
            }

            // Only reached from the Gps branch after its validation passed. The GPS-specific
            // options are bound from GiftCard:Gps, not from the root Gps section that validation
            // also reads.
            services.Configure<GpsGiftCardConfiguration>(configuration.GetSection("GiftCard:Gps"));
            services.AddScoped<IGiftCardProvider, GpsGiftCardProvider>();

            _log.Info($"Gift card provider {providerName} is configured and running.");
        }

        private static bool IsGiftCardConfigurationValid(GiftCardConfiguration giftCardConfiguration)
        {
            var result = giftCardConfiguration.IsValid();
            if (!result.IsValid)
            {
                _log.Warn($"GiftCard configuration is present but is not valid: {result.Message}");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads three sections: root Common, root Gps and GiftCard:Gps. It hands the first two to
        /// the GiftCard:Gps settings' IsValid so rules can span them. A failure is logged here and
        /// again by the caller.
        /// </summary>
        private static bool IsGpsConfigurationValid(IConfiguration configuration)
        {
            var commonConfiguration = configuration.GetSection("Common")
                                                   .Get<CommonConfiguration>();
            var gpsConfiguration = configuration.GetSection("Gps")
                                                .Get<GpsConfiguration>();
            var gpsGiftCardConfiguration = configuration
                                           .GetSection("GiftCard:Gps")
                                           .Get<GpsGiftCardConfiguration>();
            var result = gpsGiftCardConfiguration.IsValid(gpsConfiguration, commonConfiguration);

            if (!result.IsValid)
            {
                _log.Warn($"Gps gift card configuration is present but is not valid: {result.Message}");
                return false;
            }

            return true;
        }

        private static void ConfigureFallBackProvider(IServiceCollection services)
        {
            services.AddScoped<IGiftCardProvider, FallbackGiftCardProvider>();
        }
    }
}
