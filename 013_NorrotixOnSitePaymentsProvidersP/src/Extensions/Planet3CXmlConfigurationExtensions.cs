/*
 * Validates a Planet3CXml provider configuration against the shared payment settings before use,
 * returning a ValidationResult that carries a flag and a message. IsValid runs its checks in a
 * fixed order and stops at the first failure, so the message names only that first problem. A run
 * that passes every check returns true with an empty message. The partial-approval and
 * front-end-server checks only log advice instead of failing. IsValidUrl is the private helper
 * behind the front-end-server URL check.
 */
using NLog;
using Norrotix.OnSitePayments.Common.Models;
using Norrotix.OnSitePayments.Contracts.Configuration;


namespace Norrotix.OnSitePayments.Providers.Planet3CXml.Extensions;

public static class Planet3CXmlConfigurationExtensions
{
    private static readonly Logger _log = LogManager.GetCurrentClassLogger();
    /// <summary>
    /// Length caps count UTF-16 characters via string.Length: a 50-character LocationId passes and
    /// a 51-character one fails.
    /// </summary>
    private const int MaxStringLength = 50;
    private const int MaxUrlStringLength = 100;

    public static ValidationResult IsValid(this Planet3CXmlConfiguration config, CommonConfiguration commonConfiguration, PaymentConfiguration paymentConfiguration)
    {
        if (commonConfiguration == null)
        {
            return new ValidationResult(false, "Common Configuration is not valid because Common is null");
        }

        if (paymentConfiguration == null)
        {
            return new ValidationResult(false, "Payment Configuration is not valid because payment configuration is null");
        }

        // Exact, case-sensitive comparison, so "planet3cxml" is rejected.
        if (paymentConfiguration.PaymentProvider != "Planet3CXml")
        {
            return new ValidationResult(false, "Configuration is not valid because PaymentProvider is not set to Planet3CXml");
        }

        // Never fails validation; the remaining checks still run afterwards.
        if (!paymentConfiguration.AllowPartialApprovals)
        {
            _log.Info("AllowPartialApprovals is false. For Planet3CXml this must also be set on the PED by the provider themselves.  If this is not configured correctly and a Partial Approval is received, OPS will Reverse it and return a Declined response to the caller.");
        }

        // Checked after the shared settings, so a null provider config together with a null
        // payment configuration reports the payment error first.
        if (config == null)
        {
            return new ValidationResult(false, "Configuration is not valid because Planet3CXml config is null");
        }

        if (string.IsNullOrEmpty(config.LocationId))
        {
            return new ValidationResult(false, "Configuration is not valid because LocationId is null or empty for Planet3CXml");
        }

        if (config.LocationId.Length > MaxStringLength)
        {
            return new ValidationResult(false, $"Configuration is not valid because LocationId is over max length {MaxStringLength}");
        }

        if (string.IsNullOrEmpty(config.PedAddress))
        {
            return new ValidationResult(false, "Configuration is not valid because Address is null or empty for Planet3CXml");
        }

        if (config.PedAddress.Length > MaxStringLength)
        {
            return new ValidationResult(false, $"Configuration is not valid because PedAddress is over max length {MaxStringLength}");
        }

        int port = config.PedPort;
        // Accepts 1 to 65535 inclusive; 0 and negative values fail.
        if (port <= 0 || port > 65535)
        {
            return new ValidationResult(false, "Configuration is not valid because Port is out of range (1-65535) for " +
                                               "Planet3CXml");
        }

        // A whitespace-only value counts as absent, so the optional server is skipped instead of
        // being rejected.
        if (string.IsNullOrWhiteSpace(config.FeServer))
        {
            _log.Info("No FE Server configured, Completions and TopUps will be authorised by the PED.");
        }
        else
        {
            if (config.FeServer.Length > MaxUrlStringLength)
            {
                return new ValidationResult(false, $"Configuration is not valid because FeServer is over max length {MaxUrlStringLength}");
            }

            if (!IsValidUrl(config.FeServer))
            {
                return new ValidationResult(false, "Configuration is not valid because FeServer is not a valid URL for " +
                                                   "Planet3CXml");
            }
        }

        return new ValidationResult(true, "");
    }

    private static bool IsValidUrl(string url)
    {
        if (Uri.TryCreate(url, UriKind.Absolute, out var uriResult))
        {
            return uriResult.Scheme == Uri.UriSchemeHttp || uriResult.Scheme == Uri.UriSchemeHttps;
        }
        return false;
    }
}
