/*
 * Validates a PaymentConfiguration in a fixed order: null, provider present, provider supported,
 * terminal id present, then terminal id length. It returns the first failure's reason, or success
 * with an empty message.
 */
using Norrotix.OnSitePayments.Common.Models;
using Norrotix.OnSitePayments.Contracts.Configuration;

namespace Norrotix.OnSitePayments.Common.Extensions;

public static class PaymentConfigurationExtensions
{
    /// <summary>
    /// Upper bound on TerminalId length in characters: 50 characters pass and 51 fail.
    /// </summary>
    private const int MaxStringLength = 50;

    public static ValidationResult IsValid(this PaymentConfiguration config)
    {
        if (config is null)
        {
            return new(false, "Configuration is not valid because Payment is null");
        }

        if (string.IsNullOrWhiteSpace(config.PaymentProvider))
        {
            return new(false, "Configuration is not valid because PaymentProvider is null or empty");
        }

        // The provider must match one of the three names exactly, including case.
        if (config.PaymentProvider != "Planet3CXml" && config.PaymentProvider != "FreedomPay" && config.PaymentProvider != "Adyen")
        {
            return new(false, "Configuration is not valid because PaymentProvider is not supported");
        }

        if (string.IsNullOrWhiteSpace(config.TerminalId))
        {
            return new(false, "Configuration is not valid because TerminalId is null or empty");
        }

        if (config.TerminalId.Length > MaxStringLength)
        {
            return new(false, $"Configuration is not valid because TerminalId is over max length {MaxStringLength}");
        }

        else
        {
            return new(true, string.Empty);
        }
    }
}
