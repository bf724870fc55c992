/*
 * Validates GPS payment and gift-card configuration, and encrypts and decrypts the client
 * credentials it holds. Both IsValid overloads first check for null arguments and a numeric
 * merchant id in range. They then share ValidateGpsConfiguration for the server and credential
 * strings. Each returns a failed ValidationResult for the first problem found, or a success with
 * an empty message. PrepareGpsCredentials and DecryptCredentials both turn the same static key
 * into a plain string and pass it to EncryptionHelper with the same flag, so values written by one
 * can be read back by the other.
 */
using System.Security;
using Norrotix.OnSitePayments.Common.Helpers;
using Norrotix.OnSitePayments.Common.Models;
using Norrotix.OnSitePayments.Contracts.Configuration;
using static Norrotix.OnSitePayments.Common.Helpers.SecureStringHelper;

namespace Norrotix.OnSitePayments.Providers.Gps.Extensions;

public static class GpsConfigurationExtensions
{
    /// <summary>
    /// The key is held as a SecureString for the life of the type and is turned into a plain string
    /// only inside each encrypt or decrypt call.
    /// </summary>
    private static readonly SecureString _encryptionKey = CreateSecureString("<ENCRYPTION_KEY>");
        
    /// <summary>
    /// Applies to each of the five strings checked in ValidateGpsConfiguration: a 100-character
    /// value passes and a 101-character value fails.
    /// </summary>
    private const int MaxStringLength = 100;

    /// <summary>
    /// Checks run in a fixed order and return at the first failure, so a configuration with several
    /// faults reports only the earliest one; commonConfiguration is only checked for null here.
    /// </summary>
    public static ValidationResult IsValid(this GpsConfiguration config, CommonConfiguration commonConfiguration)
    {
        if (commonConfiguration == null)
        {
            return new ValidationResult(false, "Configuration is not valid because Common is null");
        }

        if (config == null)
        {
            return new ValidationResult(false, $"Configuration is not valid because {nameof(GpsConfiguration)} is null");
        }

        if (string.IsNullOrWhiteSpace(config.GpsPaymentMerchantId))
        {
            return new ValidationResult(false,
                $"Configuration is not valid because {nameof(config.GpsPaymentMerchantId)} is null or empty for {nameof(GpsConfiguration)}");
        }

        // The value is parsed as a long so that numbers beyond int range still parse and get the
        // range message below; for example "3000000000" parses here and fails at the range check,
        // while "12a" fails here.
        if (!long.TryParse(config.GpsPaymentMerchantId, out var gpsPaymentMerchantId))
        {
            return new ValidationResult(false,
                $"Configuration is not valid because {nameof(config.GpsPaymentMerchantId)} is not numeric for {nameof(GpsConfiguration)}");
        }

        // Only 1 through int.MaxValue is accepted, so "0" and "-5" parse but are rejected here.
        if (gpsPaymentMerchantId is > int.MaxValue or < 1)
        {
            return new ValidationResult(false,
                $"Configuration is not valid because {nameof(config.GpsPaymentMerchantId)} is not within the range 1 to {int.MaxValue} for {nameof(GpsConfiguration)}");
        }

        return ValidateGpsConfiguration(config);
    }

    /// <summary>
    /// The gift-card merchant id is validated the same way as the payment one, and then the payment
    /// configuration's shared fields are validated; the payment configuration's
    /// GpsPaymentMerchantId is not checked on this path.
    /// </summary>
    public static ValidationResult IsValid(this GpsGiftCardConfiguration gpsGiftCardConfig, GpsConfiguration gpsPaymentConfig, CommonConfiguration commonConfiguration)
    {
        if (commonConfiguration == null)
        {
            return new ValidationResult(false, "Configuration is not valid because Common is null");
        }

        if (gpsGiftCardConfig == null)
        {
            return new ValidationResult(false, $"Configuration is not valid because {nameof(GpsGiftCardConfiguration)} is null");
        }

        if (string.IsNullOrWhiteSpace(gpsGiftCardConfig.MerchantId))
        {
            return new ValidationResult(false,
                $"Configuration is not valid because {nameof(gpsGiftCardConfig.MerchantId)} is null or empty for {nameof(GpsGiftCardConfiguration)}");
        }

        if (!long.TryParse(gpsGiftCardConfig.MerchantId, out var merchantId))
        {
            return new ValidationResult(false,
                $"Configuration is not valid because {nameof(gpsGiftCardConfig.MerchantId)} is not numeric for {nameof(GpsGiftCardConfiguration)}");
        }

        if (merchantId is > int.MaxValue or < 1)
        {
            return new ValidationResult(false,
                $"Configuration is not valid because {nameof(gpsGiftCardConfig.MerchantId)} is not within the range 1 to {int.MaxValue} for {nameof(GpsGiftCardConfiguration)}");
        }

        // The payment configuration is checked only after the gift-card fields, so a bad gift-card
        // merchant id is reported even when gpsPaymentConfig is null.
        if (gpsPaymentConfig == null)
        {
            return new ValidationResult(false, $"Configuration is not valid because {nameof(GpsConfiguration)} is null");
        }

        return ValidateGpsConfiguration(gpsPaymentConfig);
    }
        
    /// <summary>
    /// Each field must be non-blank and at most MaxStringLength characters; the blank check comes
    /// first, so Length is never read on a null value.
    /// </summary>
    private static ValidationResult ValidateGpsConfiguration(GpsConfiguration config)
    {
        if (string.IsNullOrWhiteSpace(config.ApiServer))
        {
            return new ValidationResult(false,
                $"Configuration is not valid because {nameof(config.ApiServer)} is null or empty for {nameof(GpsConfiguration)}");
        }

        if (config.ApiServer.Length > MaxStringLength)
        {
            return new ValidationResult(false,
                $"Configuration is not valid because {nameof(config.ApiServer)} is over max length {MaxStringLength} for {nameof(GpsConfiguration)}");
        }

        if (string.IsNullOrWhiteSpace(config.ClientId))
        {
            return new ValidationResult(false,
                $"Configuration is not valid because {nameof(config.ClientId)} is null or empty for {nameof(GpsConfiguration)}");
        }
            
        if (config.ClientId.Length > MaxStringLength)
        {
            return new ValidationResult(false,
                $"Configuration is not valid because {nameof(config.ClientId)} is over max length {MaxStringLength} for {nameof(GpsConfiguration)}");
        }
            
        if (string.IsNullOrWhiteSpace(config.ClientSecret))
        {
            return new ValidationResult(false,
                $"Configuration is not valid because {nameof(config.ClientSecret)} is null or empty for {nameof(GpsConfiguration)}");
        }

        if (config.ClientSecret.Length > MaxStringLength)
        {
            return new ValidationResult(false,
                $"Configuration is not valid because {nameof(config.ClientSecret)} is over max length {MaxStringLength} for {nameof(GpsConfiguration)}");
        }
            
        if (string.IsNullOrWhiteSpace(config.PassportClient))
        {
            return new ValidationResult(false,
                $"Configuration is not valid because {nameof(config.PassportClient)} is null or empty for {nameof(GpsConfiguration)}");
        }
            
        if (config.PassportClient.Length > MaxStringLength)
        {
            return new ValidationResult(false,
                $"Configuration is not valid because {nameof(config.PassportClient)} is over max length {MaxStringLength} for {nameof(GpsConfiguration)}");
        }
            
        if (string.IsNullOrWhiteSpace(config.TokenServer))
        {
            return new ValidationResult(false,
                $"Configuration is not valid because {nameof(config.TokenServer)} is null or empty for {nameof(GpsConfiguration)}");
        }
            
        if (config.TokenServer.Length > MaxStringLength)
        {
            return new ValidationResult(false,
                $"Configuration is not valid because {nameof(config.TokenServer)} is over max length {MaxStringLength} for {nameof(GpsConfiguration)}");
        }

        return new ValidationResult(true, string.Empty);
    }

    /// <summary>
    /// Updates ClientId and ClientSecret in place. A null incoming value takes the matching value
    /// from currentConfig unchanged, without encrypting it again, or stays null when currentConfig
    /// is null. Blank values are kept as they are, and all others are encrypted.
    /// </summary>
    public static void PrepareGpsCredentials(this GpsConfiguration config, GpsConfiguration currentConfig)
    {
        var unsecureString = ConvertToUnsecureString(_encryptionKey);
        config.ClientId = EncryptGpsValue(config.ClientId, unsecureString, currentConfig?.ClientId);
        config.ClientSecret = EncryptGpsValue(config.ClientSecret, unsecureString, currentConfig?.ClientSecret);
    }
    
    /// <summary>
    /// Blank stored values are passed out as they are without decryption, so an empty ClientId
    /// comes back empty rather than going to EncryptionHelper.Decrypt.
    /// </summary>
    public static void DecryptCredentials(this GpsConfiguration config, out string clientId, out string clientSecret)
    {
        var unsecureString = ConvertToUnsecureString(_encryptionKey);
        clientId = string.IsNullOrWhiteSpace(config.ClientId) ? config.ClientId : EncryptionHelper.Decrypt(config.ClientId, unsecureString, true);
        clientSecret = string.IsNullOrWhiteSpace(config.ClientSecret) ? config.ClientSecret : EncryptionHelper.Decrypt(config.ClientSecret, unsecureString, true);
    }
    
    /// <summary>
    /// null returns currentValue untouched; whitespace-only input such as "  " is returned as "  ";
    /// only non-blank text is encrypted.
    /// </summary>
    private static string EncryptGpsValue(string value, string encryptionKey, string currentValue)
    {
        if (value == null)
        {
            return currentValue;
        }

        return string.IsNullOrWhiteSpace(value) ? value : EncryptionHelper.Encrypt(value, encryptionKey, true);
    }
}
