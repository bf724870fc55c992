/*
 * Chooses which hotel provider the service registers, based on the Hotel configuration section at
 * startup. AddProviderServices requires the section to exist and validate. It then accepts
 * "Maestro" or "Oracle" in Hotel:HotelProvider, each validated together with the Common and Hotel
 * sections. Any failed check logs a reason, registers FallbackHotelProvider and returns, so each
 * call registers exactly one IHotelProvider. The helper validators log their own message, so a
 * rejected configuration produces two warnings.
 */
using LogManager = NLog.LogManager;
using Norrotix.OnSitePayments.Common.Extensions.Hotels;
using Norrotix.OnSitePayments.Common.Helpers;
using Norrotix.OnSitePayments.Common.Interfaces;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Providers.Maestro;
using Norrotix.OnSitePayments.Providers.Maestro.Extensions;
using Norrotix.OnSitePayments.Providers.Oracle;
using Norrotix.OnSitePayments.Providers.Oracle.Extensions;
using Norrotix.OnSitePayments.Service.Authorization;

namespace Norrotix.OnSitePayments.Service.Extensions
{
    public static class HotelProviderExtensions
    {
        private static readonly NLog.Logger _log = LogManager.GetCurrentClassLogger();

        public static void AddProviderServices(this IServiceCollection services, IConfiguration configuration)
        {
            // Options are bound before validation, so HotelConfiguration stays injectable even
            // when the fallback provider is chosen.
            services.Configure<HotelConfiguration>(configuration.GetSection("Hotel"));

            var hotelConfiguration = configuration.GetSection("Hotel").Get<HotelConfiguration>();

            if (hotelConfiguration is null)
            {
                _log.Info("No Hotel configuration is present.  Using the Fallback Provider.");
                ConfigureFallBackProvider(services);
                return;
            }

            if (!IsHotelConfigurationValid(hotelConfiguration))
            {
                _log.Warn("Hotel configuration is not valid.  Using the Fallback Provider.");
                ConfigureFallBackProvider(services);
                return;
            }

            var providerName = configuration.GetValue<string>("Hotel:HotelProvider");

            // Matching is ordinal and case-sensitive, so "oracle" lands in default. Only the two
            // known names break out of the switch; every other branch returns.
            switch (providerName)
            {
                case "Maestro":
                    if (!IsMaestroConfigurationValid(configuration))
                    {
                        _log.Warn("Maestro configuration is not valid.  Using the Fallback Provider.");
                        ConfigureFallBackProvider(services);
                        return;
                    }

                    break;
                case "Oracle":
                    if (!IsOracleConfigurationValid(configuration))
                    {
                        _log.Warn("Oracle configuration is not valid.  Using the Fallback Provider.");
                        ConfigureFallBackProvider(services);
                        return;
                    }

                    break;
                case "" or null:
                    _log.Info("No Hotel Provider is configured.  Using the Fallback Provider.");
                    ConfigureFallBackProvider(services);
                    return;
                default:
                    _log.Warn($"Hotel Provider {providerName} is not implemented.  Using the Fallback Provider.");
                    ConfigureFallBackProvider(services);
                    return;
            }

            // After the switch, providerName can only be "Maestro" or "Oracle", so this test picks
            // Maestro and everything else falls through to Oracle. For example, "Oracle" passes
            // IsOracleConfigurationValid, breaks, fails this comparison and reaches the Oracle
            // registration below. A new provider name that breaks out of the switch would also end
            // up registered as Oracle unless it gets its own branch here.
            if (string.Equals(providerName, "Maestro", StringComparison.Ordinal))
            {
                services.Configure<MaestroHotelConfiguration>(configuration.GetSection("Hotel:Maestro"));
                services.AddScoped<IHotelProvider, MaestroHotelProvider>();

                _log.Info($"Hotel provider {providerName} is configured and running.");

                // Without this return the Oracle registration below would also run, adding a
                // second IHotelProvider that single-service resolution would prefer as the later
                // registration.
                return;
            }

            services.Configure<OracleHotelConfiguration>(configuration.GetSection("Hotel:Oracle"));
            services.AddScoped<IHotelProvider, OracleHotelProvider>();

            _log.Info($"Hotel provider {providerName} is configured and running.");
        }

        private static void ConfigureFallBackProvider(IServiceCollection services)
        {
            services.AddScoped<IHotelProvider, FallbackHotelProvider>();
        }

        private static bool IsHotelConfigurationValid(HotelConfiguration hotelConfiguration)
        {
            var result = hotelConfiguration.IsValid();
            if (!result.IsValid)
            {
                _log.Warn($"Hotel configuration is present but is not valid: {result.Message}");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Re-reads the Hotel section instead of reusing the object from AddProviderServices. It
        /// passes that section with Common to the Maestro settings' IsValid so cross-section rules
        /// can be checked.
        /// </summary>
        private static bool IsMaestroConfigurationValid(IConfiguration configuration)
        {
            var maestroConfiguration = configuration.GetSection("Hotel:Maestro").Get<MaestroHotelConfiguration>();
            var commonConfiguration = configuration.GetSection("Common").Get<CommonConfiguration>();
            var hotelConfiguration = configuration.GetSection("Hotel").Get<HotelConfiguration>();
            var result = maestroConfiguration.IsValid(commonConfiguration, hotelConfiguration);

            if (!result.IsValid)
            {
                _log.Warn($"Maestro configuration is present but is not valid: {result.Message}");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same shape as the Maestro check, but binds Hotel:Oracle into OracleHotelConfiguration.
        /// </summary>
        private static bool IsOracleConfigurationValid(IConfiguration configuration)
        {
            var oracleConfiguration = configuration.GetSection("Hotel:Oracle").Get<OracleHotelConfiguration>();
            var commonConfiguration = configuration.GetSection("Common").Get<CommonConfiguration>();
            var hotelConfiguration = configuration.GetSection("Hotel").Get<HotelConfiguration>();
            var result = oracleConfiguration.IsValid(commonConfiguration, hotelConfiguration);

            if (!result.IsValid)
            {
                _log.Warn($"Oracle configuration is present but is not valid: {result.Message}");
                return false;
            }

            return true;
        }
    }
}
