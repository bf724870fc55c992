/*
 * Checks a common configuration section field by field and returns the first failure as a
 * ValidationResult with a reason, or success with an empty message. The checks run in a fixed
 * order, so a null section is reported before any field and a blank client name before any version
 * problem.
 */
using Norrotix.OnSitePayments.Common.Models;
using Norrotix.OnSitePayments.Contracts.Configuration;

namespace Norrotix.OnSitePayments.Common.Extensions;

public static class CommonConfigurationExtensions
{
    /// <summary>
    /// Shared upper bound for all three string fields; a length of exactly 50 passes and 51 fails.
    /// </summary>
    private const int MaxStringLength = 50;

    public static ValidationResult IsValid(this CommonConfiguration? config)
    {
        if (config is null)
        {
            return new ValidationResult(false, $"Configuration is not valid because Common is null");
        }

        // Currency only gets a length check, so an empty or blank currency passes on to the client
        // name checks.
        if (config.Currency.Length > MaxStringLength)
        {
            return new ValidationResult(false, $"Configuration is not valid because Currency is over max length {MaxStringLength}");
        }

        if (string.IsNullOrWhiteSpace(config.PosClientName))
        {
            return new ValidationResult(false, $"Configuration is not valid because Pos Client Name is null or empty");
        }

        if (config.PosClientName.Length > MaxStringLength)
        {
            return new ValidationResult(false, $"Configuration is not valid because PosClientName is over max length {MaxStringLength}");
        }

        if (string.IsNullOrWhiteSpace(config.PosClientVersion))
        {
            return new ValidationResult(false, $"Configuration is not valid because Pos Client Version is null or empty");
        }

        if (config.PosClientVersion.Length > MaxStringLength)
        {
            return new ValidationResult(false, $"Configuration is not valid because PosClientVersion is over max length {MaxStringLength}");
        }

        return new ValidationResult(true, string.Empty);
    }
}
