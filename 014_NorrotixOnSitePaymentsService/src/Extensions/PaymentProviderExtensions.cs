/*
 * Sets up dependency injection for the payment service from configuration.
 * AddPaymentProviderServices binds the Common, Host and Payment sections, registers shared
 * services and a ServiceInfo snapshot, then chooses one provider family by the
 * Payment:PaymentProvider value. If that value is empty or unknown, or the provider's section
 * fails validation, it registers the fallback providers instead. AddGpsServices is independent and
 * registers GPS services only when the Gps section binds and validates. Each
 * Is...ConfigurationValid helper binds three sections and logs the validation message before
 * returning false.
 */
using Norrotix.OnSitePayments.Common.Extensions;
using Norrotix.OnSitePayments.Common.Grpc;
using Norrotix.OnSitePayments.Common.Interfaces;
using Norrotix.OnSitePayments.Common.Monitoring;
using Norrotix.OnSitePayments.Common.Broadcasters;
using Norrotix.OnSitePayments.Common.Helpers;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Contracts.Status;
using Norrotix.OnSitePayments.Providers.Adyen;
using Norrotix.OnSitePayments.Providers.Adyen.Communications;
using Norrotix.OnSitePayments.Providers.Adyen.Extensions;
using Norrotix.OnSitePayments.Providers.FreedomPay;
using Norrotix.OnSitePayments.Providers.FreedomPay.Communications;
using Norrotix.OnSitePayments.Providers.FreedomPay.Extensions;
using Norrotix.OnSitePayments.Providers.Gps;
using Norrotix.OnSitePayments.Providers.Gps.Authentication;
using Norrotix.OnSitePayments.Providers.Gps.Communications;
using Norrotix.OnSitePayments.Providers.Gps.Extensions;
using Norrotix.OnSitePayments.Providers.Planet3CXml;
using Norrotix.OnSitePayments.Providers.Planet3CXml.Extensions;
using Norrotix.OnSitePayments.Service.Helpers;
using Norrotix.OnSitePayments.Service.TransactionSync;
using NLog;
using System.Reflection;

namespace Norrotix.OnSitePayments.Service.Extensions
{
    public static class PaymentProviderExtensions
    {
        /// <summary>
        /// Class-level NLog logger used for all registration and validation messages.
        /// </summary>
        private static readonly Logger _log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Location of the SQLite store for GPS transactions queued offline: the application
        /// configuration folder plus messages.sqlite. It is the production path and the default for
        /// test runs.
        /// </summary>
        private static string GpsOfflineTrxQueueDbPath()
        {
            return Path.Combine(ApplicationPathsHelper.GetApplicationConfigurationPath(), "messages.sqlite") ?? "";
        }

        public static void AddPaymentProviderServices(this IServiceCollection services, IConfiguration configuration)
        {
            // Binds options sections so consumers can take IOptions of each type; values are read
            // from configuration when the options are first requested.
            services.Configure<CommonConfiguration>(configuration.GetSection("Common"));
            services.Configure<HostConfiguration>(configuration.GetSection("Host"));
            services.Configure<PaymentConfiguration>(configuration.GetSection("Payment"));

            services.AddScoped<GrpcInterceptor>();
            services.AddScoped<IBugsnagErrorReporter, BugsnagErrorReporter>();

            // Add the service version information available for gRPC StatusServiceClient.GetServiceInformation call
            var version = (typeof(PaymentProviderExtensions).Assembly.GetName().Version?.ToString() ?? "0.0.0.0");
            services.AddSingleton(new ServiceInfo { Version = version, StartTime = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss.fff") });
            _log.Info("Service version: " + version);

            // add the StatusEventsBroadcaster for being able to broadcast status events to subscibers of the gRPC StatusService
            services.AddSingleton<StatusEventBroadcaster>();

            // Configure Providers and Media Providers
            var paymentProvider = configuration.GetValue<string>("Payment:PaymentProvider");

            // String switch matching is exact and case-sensitive, so a value of freedompay reaches
            // the default branch and gets fallback providers. Each branch registers exactly one
            // set of IStatusProvider, IPaymentProvider and IMediaProvider, either the provider's
            // own or the fallback set.
            switch (paymentProvider)
            {
                case "FreedomPay":
                    // Validation runs on freshly bound configuration objects, so an invalid
                    // provider section downgrades to fallback providers instead of stopping
                    // startup.
                    if(!IsFreedomPayConfigurationValid(configuration))
                    {
                        _log.Warn("FreedomPay configuration is not valid.  OPS is falling back to the default providers.");
                        ConfigureFallBackProviders(services);
                        break;
                    }

                    services.Configure<FreedomPayConfiguration>(configuration.GetSection("Payment:FreedomPay"));
                    // One FreedomPayClient instance is shared across all scopes, while the
                    // providers that use it are created per scope.
                    services.AddSingleton<FreedomPayClient>();
                    services.AddScoped<IStatusProvider, FreedomPayStatusProvider>();
                    services.AddScoped<IPaymentProvider, FreedomPayPaymentProvider>();
                    services.AddScoped<IMediaProvider, FreedomPayMediaProvider>();
                    _log.Info("Provider " + paymentProvider + " is configured and running.");
                    break;
                case "Planet3CXml":
                    if(!IsPlanet3CXmlConfigurationValid(configuration))
                    {
                        _log.Warn("Planet3CXml configuration is not valid.  OPS is falling back to the default providers.");
                        ConfigureFallBackProviders(services);
                        break;
                    }

                    services.Configure<Planet3CXmlConfiguration>(configuration.GetSection("Payment:Planet3CXml"));
                    services.AddScoped<IStatusProvider, Planet3CXmlStatusProvider>();
                    services.AddScoped<IPaymentProvider, Planet3CXmlPaymentProvider>();
                    services.AddScoped<IMediaProvider, Planet3CXmlMediaProvider>();
                    _log.Info("Provider " + paymentProvider + " is configured and running.");
                    break;

                case "Adyen":
                    if (!IsAdyenConfigurationValid(configuration))
                    {
                        _log.Warn("Adyen configuration is not valid.  OPS is falling back to the default providers.");
                        ConfigureFallBackProviders(services);
                        break;
                    }
                    services.Configure<AdyenConfiguration>(configuration.GetSection("Payment:Adyen"));
                    // As with FreedomPay, one client instance serves all scopes;
                    // AdyenStatusListener also runs as a hosted background service for the host's
                    // lifetime.
                    services.AddSingleton<AdyenClient>();
                    services.AddScoped<IStatusProvider, AdyenStatusProvider>();
                    services.AddScoped<IPaymentProvider, AdyenPaymentProvider>();
                    services.AddScoped<IMediaProvider, AdyenMediaProvider>();
                    services.AddHostedService<AdyenStatusListener>();

                    _log.Info("Provider " + paymentProvider + " is configured and running.");
                    break;

                // A missing setting (null) and an empty string both mean no provider was chosen,
                // so this is logged at Info rather than Warn.
                case "":
                case null:
                    _log.Info("No Payment Provider is configured.  Using the Fallback Provider.");
                    ConfigureFallBackProviders(services);
                    break;

                default:
                    _log.Warn("Provider " + paymentProvider + " is not implemented.  OPS will only support Configuration calls.");
                    ConfigureFallBackProviders(services);
                    break;
            }

            // Runs after every branch, whichever provider set was registered above.
            services.AddProviderServices(configuration);
        }

        public static void AddGpsServices(this IServiceCollection services, IConfiguration configuration)
        {
            var gpsConfigurationSection = configuration.GetSection("Gps");

            // These are all the requirements to run GPS related code
            var gpsConfiguration = gpsConfigurationSection.Get<GpsConfiguration>();

            // Get returns null when the Gps section is absent or empty; in that case no GPS
            // service is registered and nothing is logged.
            if (gpsConfiguration is null)
            {
                return;
            }

            // IsTestRun defaults to false. It allows the database path to be overridden and
            // suppresses the background sync service.
            var isTestRun = configuration.GetValue("IsTestRun", false);
            var commonConfig = configuration.GetSection("Common").Get<CommonConfiguration>();
            // Validation also takes the Common section, so GPS validity can depend on common
            // settings.
            var validationResult = gpsConfiguration.IsValid(commonConfig);

            // If the Gps configuration is there but is not valid, we won't run Gps code and log the reason
            if (!validationResult.IsValid)
            {
                _log.Warn($"GPS configuration is present but is not valid: {validationResult.Message}");
                return;
            }

            // Offline GPS message db path
            string? offlineSqlite = isTestRun
                ? configuration.GetValue("GpsOfflineTrxQueueDbPath", GpsOfflineTrxQueueDbPath())
                : GpsOfflineTrxQueueDbPath();

            // The database access object is built here with the chosen path and shared as one
            // instance across the application.
            services.AddSingleton(new GpsOfflineTransactionDbAccess(offlineSqlite));
            services.AddScoped<IOfflineGpsQueueHelper, OfflineGpsQueueHelper>();
            services.Configure<GpsConfiguration>(gpsConfigurationSection);
            services.AddScoped<GpsPaymentProvider>();
            // Registered under the key Gps, so it sits beside the unkeyed IStatusProvider chosen
            // in AddPaymentProviderServices rather than replacing it; callers must resolve it by
            // that key.
            services.AddKeyedScoped<IStatusProvider, GpsStatusProvider>("Gps");
            // One TokenManagerService instance serves all scopes, while GpsClient is created per
            // scope.
            services.AddSingleton<TokenManagerService>();
            services.AddScoped<GpsClient>();

            // The offline transaction sync hosted service is added only outside test runs, and
            // then runs in the background for the host's lifetime.
            if (!isTestRun) 
            { 
                _log.Info("GpsConfiguration provided and valid. Adding GpsOfflineTransactionSyncService.");
                services.AddHostedService<GpsOfflineTransactionSyncService>();
                return;
            }

            _log.Info("GpsConfiguration provided and valid but we are in TestRun mode. Not adding GpsOfflineTransactionSyncService.");
        }

        private static bool IsPlanet3CXmlConfigurationValid(IConfiguration configuration)
        {
            var providerConfiguration = configuration.GetSection("Payment:Planet3CXml").Get<Planet3CXmlConfiguration>();
            var commonConfiguration = configuration.GetSection("Common").Get<CommonConfiguration>();
            var paymentConfiguration = configuration.GetSection("Payment").Get<PaymentConfiguration>();

            // The same Payment:Planet3CXml section is bound again by Configure when the check
            // passes, so both read identical values.
            var validationResult = providerConfiguration!.IsValid(commonConfiguration, paymentConfiguration);
            if (!validationResult.IsValid)
            {
                _log.Warn($"Planet3CXml configuration is present but is not valid: {validationResult.Message}");
                return false;
            }

            return true;
        }

        private static bool IsFreedomPayConfigurationValid(IConfiguration configuration)
        {
            var providerConfiguration = configuration.GetSection("Payment:FreedomPay").Get<FreedomPayConfiguration>();
            var commonConfiguration = configuration.GetSection("Common").Get<CommonConfiguration>();
            var paymentConfiguration = configuration.GetSection("Payment").Get<PaymentConfiguration>();

            var validationResult = providerConfiguration!.IsValid(commonConfiguration, paymentConfiguration);
            if (!validationResult.IsValid)
            {
                _log.Warn($"FreedomPay configuration is present but is not valid: {validationResult.Message}");
                return false;
            }

            return true;
        }

        private static bool IsAdyenConfigurationValid(IConfiguration configuration)
        {
            var providerConfiguration = configuration.GetSection("Payment:Adyen").Get<AdyenConfiguration>();
            var commonConfiguration = configuration.GetSection("Common").Get<CommonConfiguration>();
            var paymentConfiguration = configuration.GetSection("Payment").Get<PaymentConfiguration>();

            var validationResult = providerConfiguration!.IsValid(commonConfiguration, paymentConfiguration);
            if (!validationResult.IsValid)
            {
                _log.Warn($"Adyen configuration is present but is not valid: {validationResult.Message}");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Registers the fallback status, payment and media providers, used whenever no usable
        /// provider configuration exists.
        /// </summary>
        private static void ConfigureFallBackProviders(IServiceCollection services)
        {
            services.AddScoped<IStatusProvider, FallbackStatusProvider>();
            services.AddScoped<IPaymentProvider, FallbackPaymentProvider>();
            services.AddScoped<IMediaProvider, FallbackMediaProvider>();
        }
    }
}
