/*
 * Checks Adyen settings for validity and stores or reads back the terminal credentials in
 * encrypted form. IsValid tests its inputs in a fixed order and returns the first failure found,
 * or success with an empty message. PrepareAdyenCredentials encrypts a new KeyIdentifier and
 * Password before saving and leaves unchanged values as already stored. DecryptCredentials
 * reverses this with the same built-in key and the same deterministic flag.
 */
using System.Security;
using Norrotix.OnSitePayments.Common.Extensions;
using Norrotix.OnSitePayments.Common.Helpers;
using Norrotix.OnSitePayments.Common.Models;
using Norrotix.OnSitePayments.Contracts.Configuration;

namespace Norrotix.OnSitePayments.Providers.Adyen.Extensions;

/// <summary>Extensions for <see cref="AdyenConfiguration"/>.</summary>
public static class AdyenConfigurationExtensions
{
    /// <summary>Validate configuration.</summary>
    /// <returns>Indication of validity with rationale.</returns>
    public static ValidationResult IsValid(this AdyenConfiguration config, CommonConfiguration commonConfiguration, PaymentConfiguration paymentConfig)
    {
        // Upper limit on PedAddress length, in characters.
        const int MaxStringLength = 50;

        // The common and payment settings are checked before the Adyen settings, so a null
        // AdyenConfiguration is reported only after the provider and currency checks pass.
        if (commonConfiguration == null)
        {
            return new ValidationResult(false, "Common Configuration is not valid because Common is null");
        }

        if (paymentConfig == null)
        {
            return new ValidationResult(false, "Payment Configuration is not valid because payment configuration is null");
        }

        // An exact, case-sensitive match on "Adyen" is required.
        if (paymentConfig.PaymentProvider != "Adyen")
        {
            return new ValidationResult(false, "Configuration is not valid because Provider is not set to Adyen");
        }

        if (string.IsNullOrWhiteSpace(commonConfiguration.Currency))
        {
            return new ValidationResult(false, "Configuration is not valid because Currency is null or empty for AdyenConfiguration");
        }

        if (config == null)
        {
            return new ValidationResult(false, "Configuration is not valid because AdyenConfiguration is null");
        }

        if (config.AdyenCredentials == null)
        {
            return new ValidationResult(false, "Configuration is not valid because AdyenCredentials is null");
        }

        if (config.AdyenCredentials.KeyVersion <= 0)
        {
            return new ValidationResult(false, "Configuration is not valid because KeyVersion must be greater than 0 for AdyenConfiguration");
        }

        if (config.AdyenCredentials.AdyenCryptoVersion <= 0)
        {
            return new ValidationResult(false, "Configuration is not valid because AdyenCryptoVersion must be greater than 0 for AdyenConfiguration");
        }

        if (string.IsNullOrEmpty(config.PedAddress))
        {
            return new ValidationResult(false, "Configuration is not valid because Address is null or empty for AdyenConfiguration");
        }

        if (config.PedAddress.Length > MaxStringLength)
        {
            return new(false, $"Configuration is not valid because PedAddress is over max length {MaxStringLength} for GpsConfiguration");
        }

        // Valid ports are 1 through 65535 inclusive; 0 and 65536 both fail.
        if (config.PedPort <= 0 || config.PedPort > 65535)
        {
            return new ValidationResult(false, "Configuration is not valid because Port is out of range (1-65535) for AdyenConfiguration");
        }

        return new ValidationResult(true, string.Empty);
    }

    /// <summary>
    /// Encrypts the values if they have changed and doesn't reencrypt when new and current values are the same.
    /// </summary>
    public static void PrepareAdyenCredentials(this AdyenConfiguration config, AdyenConfiguration currentConfig)
    {
        var encryptionKey = SecureStringHelper.ConvertToUnsecureString(_encryptionKey);
        // Missing credentials are created empty so the two assignments below can run.
        config.AdyenCredentials ??= new AdyenCredentials();
        config.AdyenCredentials.KeyIdentifier = EncryptAdyenValue(config.AdyenCredentials.KeyIdentifier, encryptionKey, currentConfig?.AdyenCredentials?.KeyIdentifier);
        config.AdyenCredentials.Password = EncryptAdyenValue(config.AdyenCredentials.Password, encryptionKey, currentConfig?.AdyenCredentials?.Password);
    }

    /// <summary>
    /// Decrypts the Adyen KeyIdentifier and Password from the configuration.
    /// </summary>
    /// <param name="config">The Adyen configuration containing encrypted credentials.</param>
    /// <param name="keyIdentifier">The decrypted KeyIdentifier.</param>
    /// <param name="password">The decrypted Password.</param>
    public static void DecryptCredentials(this AdyenConfiguration config, out string keyIdentifier, out string password)
    {
        // Without credentials both outputs are empty strings.
        if (config.AdyenCredentials == null)
        {
            keyIdentifier = string.Empty;
            password = string.Empty;
            return;
        }

        var encryptionKey = SecureStringHelper.ConvertToUnsecureString(_encryptionKey);
        // Blank or whitespace values are returned as stored, without decryption.
        keyIdentifier = string.IsNullOrWhiteSpace(config.AdyenCredentials.KeyIdentifier)
            ? config.AdyenCredentials.KeyIdentifier
            : EncryptionHelper.Decrypt(config.AdyenCredentials.KeyIdentifier, encryptionKey, useDeterministicEncryption: true);
        password = string.IsNullOrWhiteSpace(config.AdyenCredentials.Password)
            ? config.AdyenCredentials.Password
            : EncryptionHelper.Decrypt(config.AdyenCredentials.Password, encryptionKey, useDeterministicEncryption: true);
    }

    private static string EncryptAdyenValue(string value, string encryptionKey, string currentValue)
    {
        // A null incoming value, or one equal to the stored value, keeps the stored value, so an
        // already encrypted string that is read back and saved again is not encrypted twice.
        // Example: stored "abc" with incoming "abc" returns "abc"; incoming null with no current
        // config returns null.
        if (value == null || value == currentValue)
        {
            return currentValue;
        }

        // Whitespace-only values pass through unencrypted, which lets an empty string clear a
        // stored credential.
        return string.IsNullOrWhiteSpace(value)
        ? value
        : EncryptionHelper.Encrypt(value, encryptionKey, useDeterministicEncryption: true);
    }

    /// <summary>
    /// Shared by PrepareAdyenCredentials and DecryptCredentials, so values encrypted by one can be
    /// decrypted by the other.
    /// </summary>
    private static readonly System.Security.SecureString _encryptionKey = SecureStringHelper.CreateSecureString("OnSitePaymentsAdyenCredentialKey");
}
