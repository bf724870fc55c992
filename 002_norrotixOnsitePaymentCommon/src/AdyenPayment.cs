/*
 * Loads Adyen terminal settings from the "Adyen:" configuration keys into public fields. Any key
 * that is absent, or a null configuration, leaves the field default in place. The passphrase gets
 * special handling: a stored value starting with the "*~*" prefix is decrypted in place, and any
 * other value is kept as given and flagged through encryptAndSave. EncryptPassphrase and
 * DecryptPassphrase move that field between its prefixed encrypted form and its plain form using
 * Constants.ADYEN_ENC_KEY, so a caller must know which form it holds before calling either.
 */
using Microsoft.Extensions.Configuration;
using Valrirex.Library;
using System;
using System.Globalization;

namespace norrotix.OnsitePaymentCommon
{
    public class AdyenPayment
    {
        public string Environment = "Test";
        public string TerminalID = string.Empty;
        public string Merchant = string.Empty;
        public string Url = string.Empty;

        // Encryption Key Support
        public string EncyptionKeyIdentifier = string.Empty;
        /// <summary>
        /// The default is just the bare prefix, and the constructor decrypts only a configured
        /// value, so with no passphrase key the field keeps this marker.
        /// </summary>
        public string EncyptionKeyPassphrase = "*~*";
        public int EncyptionKeyVersion = 1;
        public string Currency = "EUR";
        /// <summary>
        /// Set by the constructor when the configured passphrase lacks the prefix, meaning the
        /// field holds plain text; nothing in this class reads it.
        /// </summary>
        public bool encryptAndSave = false;
        // Others:
        public string MerchantId = string.Empty;
        /// <summary>
        /// Only the value "true", in any letter case, enables this; "yes", "1" or a missing key
        /// leave it false.
        /// </summary>
        public bool PartialAuth = false;
        public AdyenPayment(IConfigurationRoot configurationRoot)
        {
            if (configurationRoot != null)
            {
                var configSection = configurationRoot.GetSection("Adyen:Environment");
                if (configSection.Value != null)
                {
                    Environment = configSection.Value;
                }

                configSection = configurationRoot.GetSection("Adyen:TerminalID");
                if (configSection.Value != null)
                {
                    TerminalID = configSection.Value;
                }

                configSection = configurationRoot.GetSection("Adyen:Url");
                if (configSection.Value != null)
                {
                    Url = configSection.Value;
                }

                configSection = configurationRoot.GetSection("Adyen:Merchant");
                if (configSection.Value != null)
                {
                    Merchant = configSection.Value;
                }

                configSection = configurationRoot.GetSection("Adyen:Currency");
                if (configSection.Value != null)
                {
                    Currency = configSection.Value;
                }

                // Encryption Key Support
                configSection = configurationRoot.GetSection("Adyen:EncyptionKeyIdentifier");
                if (configSection.Value != null)
                {
                    EncyptionKeyIdentifier = configSection.Value;
                }

                configSection = configurationRoot.GetSection("Adyen:EncyptionKeyPassphrase");
                if (configSection.Value != null)
                {
                    EncyptionKeyPassphrase = configSection.Value.ToString();
                    // IndexOf returning 0 means the value begins with the prefix, so "*~*abc" is
                    // treated as encrypted while "abc*~*" is kept as plain text.
                    if (EncyptionKeyPassphrase.IndexOf("*~*") == 0)
                    {
                        DecryptPassphrase();
                    }
                    else
                    {
                        encryptAndSave = true;
                    }
                }

                configSection = configurationRoot.GetSection("Adyen:EncyptionKeyVersion");
                if (configSection.Value != null)
                {
                    // Convert throws FormatException for a non-numeric value such as "v2", which
                    // stops construction; the invariant culture keeps parsing independent of the
                    // machine locale.
                    EncyptionKeyVersion = Convert.ToInt32(configSection.Value, CultureInfo.InvariantCulture);
                }
                configSection = configurationRoot.GetSection("Adyen:MerchantId");
                if (configSection.Value != null)
                {
                    MerchantId = configSection.Value;
                }
                configSection = configurationRoot.GetSection("Adyen:PartialAuth");
                if (configSection.Value != null && configSection.Value.Equals("true", StringComparison.OrdinalIgnoreCase))
                {
                    PartialAuth = true;
                }
            }
        }

        public void EncryptPassphrase()
        {
            // Adds the prefix so the constructor and DecryptPassphrase can recognise the result;
            // calling this on a value that is already encrypted wraps it again.
            EncyptionKeyPassphrase = "*~*" + Encryption.EncryptData(EncyptionKeyPassphrase, Constants.ADYEN_ENC_KEY);
        }

        public void DecryptPassphrase()
        {
            if (EncyptionKeyPassphrase.IndexOf("*~*") == 0)
            {
                // Strips the three-character prefix before decrypting; a value without the prefix
                // is passed to DecryptData whole.
                EncyptionKeyPassphrase = EncyptionKeyPassphrase.Remove(0, 3);
            }
            EncyptionKeyPassphrase = Encryption.DecryptData(EncyptionKeyPassphrase, Constants.ADYEN_ENC_KEY);
        }
    }
}
