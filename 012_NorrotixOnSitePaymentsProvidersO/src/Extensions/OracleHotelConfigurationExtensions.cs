/*
 * Checks whether a hotel's settings can be used with this provider, returning a pass flag and a
 * message instead of throwing. The checks run in a fixed order and stop at the first failure, so
 * the message names only one problem even when several exist. Common and hotel settings are
 * checked before the provider block. Each provider value is then checked for blank before it is
 * checked for length.
 */
namespace Norrotix.OnSitePayments.Providers.Oracle.Extensions;

public static class OracleHotelConfigurationExtensions
{
  /// <summary>
  /// Length limit for the username, password and cashier id.
  /// </summary>
  private const int MaxStringLength = 50;
  /// <summary>
  /// Length limit for the base URL and also for the client id, client secret, app key and
  /// enterprise key.
  /// </summary>
  private const int MaxUrlStringLength = 100;

  /// <summary>
  /// The provider block is the extended value, so this can be called on a null reference; that case
  /// is reported only after the common and hotel checks pass. It returns true with an empty message
  /// only when every check passes.
  /// </summary>
  public static ValidationResult IsValid(this OracleHotelConfiguration config, CommonConfiguration commonConfiguration, HotelConfiguration hotelConfiguration)
  {
    if (commonConfiguration == null)
    {
      return new ValidationResult(false, "Common Configuration is not valid because Common is null");
    }

    if (hotelConfiguration == null)
    {
      return new ValidationResult(false, "Hotel Configuration is not valid because hotel configuration is null");
    }

    // The provider name match ignores case, so any casing of the expected name passes. A null
    // provider name fails here because it equals no string.
    if (!string.Equals(hotelConfiguration.HotelProvider, "Oracle", StringComparison.InvariantCultureIgnoreCase))
    {
      return new ValidationResult(false, "Configuration is not valid because HotelProvider is not set to Oracle");
    }

    // Currency is read from the common settings, not the provider block, and must contain at least
    // one non-space character.
    if (string.IsNullOrWhiteSpace(commonConfiguration.Currency))
    {
      return new ValidationResult(false, "Configuration is not valid because currency is null or empty");
    }

    if (config == null)
    {
      return new ValidationResult(false, "Configuration is not valid because Oracle config is null");
    }

    // Each value is tested for blank before its length, so the Length reads below never see null.
    // Values made only of whitespace fail as blank.
    if (string.IsNullOrWhiteSpace(config.BaseUrl))
    {
      return new ValidationResult(false, "Configuration is not valid because BaseUrl is null or empty for Oracle");
    }

    // Length counts characters, so a 101-character base URL fails while one of 100 characters
    // passes.
    if (config.BaseUrl.Length > MaxUrlStringLength)
    {
      return new ValidationResult(false, $"Configuration is not valid because {nameof(config.BaseUrl)} is over max length {MaxUrlStringLength}");
    }

    if (string.IsNullOrWhiteSpace(config.Username))
    {
      return new ValidationResult(false, "Configuration is not valid because Username is null or empty for Oracle");
    }

    if (config.Username.Length > MaxStringLength)
    {
      return new ValidationResult(false, $"Configuration is not valid because {nameof(config.Username)} is over max length {MaxStringLength}");
    }

    if (string.IsNullOrWhiteSpace(config.Password))
    {
      return new ValidationResult(false, "Configuration is not valid because Password is null or empty for Oracle");
    }

    if (config.Password.Length > MaxStringLength)
    {
      return new ValidationResult(false, $"Configuration is not valid because {nameof(config.Password)} is over max length {MaxStringLength}");
    }

    if (string.IsNullOrWhiteSpace(config.ClientId))
    {
      return new ValidationResult(false, "Configuration is not valid because ClientId is null or empty for Oracle");
    }

    if (config.ClientId.Length > MaxUrlStringLength)
    {
      return new ValidationResult(false, $"Configuration is not valid because {nameof(config.ClientId)} is over max length {MaxUrlStringLength}");
    }

    if (string.IsNullOrWhiteSpace(config.ClientSecret))
    {
      return new ValidationResult(false, "Configuration is not valid because ClientSecret is null or empty for Oracle");
    }

    if (config.ClientSecret.Length > MaxUrlStringLength)
    {
      return new ValidationResult(false, $"Configuration is not valid because {nameof(config.ClientSecret)} is over max length {MaxUrlStringLength}");
    }

    if (string.IsNullOrWhiteSpace(config.AppKey))
    {
      return new ValidationResult(false, "Configuration is not valid because AppKey is null or empty for Oracle");
    }

    if (config.AppKey.Length > MaxUrlStringLength)
    {
      return new ValidationResult(false, $"Configuration is not valid because {nameof(config.AppKey)} is over max length {MaxUrlStringLength}");
    }

    if (string.IsNullOrWhiteSpace(config.EnterpriseKey))
    {
      return new ValidationResult(false, "Configuration is not valid because EnterpriseKey is null or empty for Oracle");
    }

    if (config.EnterpriseKey.Length > MaxUrlStringLength)
    {
      return new ValidationResult(false, $"Configuration is not valid because {nameof(config.EnterpriseKey)} is over max length {MaxUrlStringLength}");
    }

    if (string.IsNullOrWhiteSpace(config.CashierId))
    {
      return new ValidationResult(false, "Configuration is not valid because CashierId is null or empty for Oracle");
    }

    if (config.CashierId.Length > MaxStringLength)
    {
      return new ValidationResult(false, $"Configuration is not valid because {nameof(config.CashierId)} is over max length {MaxStringLength}");
    }

    // Success carries an empty message rather than null.
    return new ValidationResult(true, string.Empty);
  }
}
