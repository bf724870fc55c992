/*
 * Builds the terminal payment settings in its constructor by reading keys under "Adyen:" from
 * Program.Configuration, so that configuration must be loaded before an instance is created. Each
 * value is copied only when its key has a value. Otherwise the field keeps its default: an empty
 * string, 0 or false. The passphrase may be stored encrypted behind a marker prefix and is
 * decrypted on load. The minor unit exponent is derived last from the currency that was read.
 */
using System;
using System.Collections.Generic;
using Adyen.Model.Terminal;
using Adyen.Service;
using Valrirex.Library;
using System.Globalization;
using Microsoft.Extensions.Configuration;
using norrotix.OnsitePaymentService;
using norrotix.OnsitePaymentCommon;

namespace norrotix.OnsitePaymentService
{
    public class AdyenConfig
    {
        public string environment = String.Empty;
        public string terminalId = String.Empty;
        public string merchant = String.Empty;
        public string url = String.Empty;
        public string encyptionKeyIdentifier = String.Empty;
        public string encyptionKeyPassphrase = String.Empty;
        public int encyptionKeyVersion;
        public string currency = String.Empty;
        public int minorUnitExponent;
        public bool allowPartial;
        public bool enableTokenCreation;

        public AdyenConfig()
        {
            IConfigurationSection section;
            section = Program.Configuration.GetSection("Adyen:Environment");
            if (section != null)
            {
                this.environment = section.Value;
            }

            section = Program.Configuration.GetSection("Adyen:TerminalID");
            if (section.Value != null)
            {
                this.terminalId = section.Value;
            }


            section = Program.Configuration.GetSection("Adyen:URL");
            if (section.Value != null)
            {
                this.url = section.Value;
            }

            section = Program.Configuration.GetSection("Adyen:Merchant");
            if (section.Value != null)
            {
                this.merchant = section.Value;
            }

            section = Program.Configuration.GetSection("Adyen:EncyptionKeyIdentifier");
            if (section.Value != null)
            {
                this.encyptionKeyIdentifier = section.Value;
            }


            section = Program.Configuration.GetSection("Adyen:EncyptionKeyPassphrase");
            if (section.Value != null)
            {
                String encyptionKeyPass = section.Value;
                // IndexOf returning 0 means the value starts with the "*~*" marker. For "*~*abc",
                // the first three characters are removed and "abc" goes to DecryptData. A value
                // without the marker is used exactly as stored.
                if (encyptionKeyPass.IndexOf("*~*") == 0)
                {
                    encyptionKeyPass = encyptionKeyPass.Remove(0, 3);
                    encyptionKeyPass = Valrirex.Library.Encryption.DecryptData(encyptionKeyPass, Constants.ADYEN_ENC_KEY); ;
                }
                this.encyptionKeyPassphrase = encyptionKeyPass;
            }

            section = Program.Configuration.GetSection("Adyen:EncyptionKeyVersion");
            if (section.Value != null)
            {
                // Convert.ToInt32 throws on a non-numeric value, and nothing here catches it, so a
                // bad setting makes the constructor fail.
                this.encyptionKeyVersion = Convert.ToInt32(section.Value, CultureInfo.InvariantCulture);
            }

            section = Program.Configuration.GetSection("Adyen:Currency");
            if (section.Value != null)
            {
                this.currency = section.Value;
            }

            section = Program.Configuration.GetSection("Adyen:PartialAuth");
            if (section.Value != null)
            {
                // Only "true", in any letter case, turns the flag on. "yes", "1" or any other text
                // leaves it false.
                if (section.Value.Equals("true", StringComparison.OrdinalIgnoreCase))
                {
                    this.allowPartial = true;
                }
            }

            // The same rule applies here: only a case-insensitive "true" enables token creation.
            section = Program.Configuration.GetSection("Adyen:EnableTokenCreation");
            if (section.Value != null)
            {
                if (section.Value.Equals("true", StringComparison.OrdinalIgnoreCase))
                {
                    this.enableTokenCreation = true;
                }
            }

            int minorUnitExponentResult;
            // This must run after the currency read above because it looks up this.currency. A
            // currency missing from MINOR_UNITS_MAPPING, including an unset one, falls back to an
            // exponent of 2.
            this.minorUnitExponent = Constants.MINOR_UNITS_MAPPING.TryGetValue(this.currency, out minorUnitExponentResult) ? minorUnitExponentResult : 2;
        }

    }
}
