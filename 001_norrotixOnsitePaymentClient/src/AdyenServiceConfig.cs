/*
 * Builds Adyen service settings from an IConfigurationRoot, starting from defaults and overwriting
 * each one only when its key has a value. Numeric keys are handled unevenly: AdyenLogFileDays
 * falls back to 5 on bad input, while MonitorPort and EncyptionKeyVersion throw. The passphrase
 * goes through DecryptPassphrase, which decrypts only values carrying the *~* prefix.
 */
using System;
using Microsoft.Extensions.Configuration;

public class AdyenServiceConfig
{
    #region Properties  

    public string LogFileLocation;
    /// <summary>
    /// Stays 0 when the key is absent, and is set to 5 when the key is present but unparsable or
    /// out of range.
    /// </summary>
    public int AdyenLogFileDays;
    public string WebhookAddress;
    public string MonitorUtility;
    public ushort MonitorPort;
    public string EncyptionKeyIdentifier;
    public string EncyptionKeyPassphrase;
    public int EncyptionKeyVersion;

    #endregion Properties

    #region Constructor

    public AdyenServiceConfig(IConfigurationRoot configurationRoot)
    {
        // With a null configurationRoot these defaults are the final values: MonitorPort is 52415,
        // and AdyenLogFileDays and EncyptionKeyVersion stay 0.
        this.LogFileLocation = string.Empty;
        this.WebhookAddress = string.Empty;
        this.MonitorUtility = string.Empty;
        this.MonitorPort = 52415;
        this.EncyptionKeyIdentifier = string.Empty;
        this.EncyptionKeyPassphrase = string.Empty;

        if (configurationRoot != null)
        {
            var section = configurationRoot.GetSection("LogFileLocation");
            // GetSection does not return null for a missing key, so the section value is checked
            // and a missing "LogFileLocation" keeps the empty default.
            if (section.Value != null)
            {
                this.LogFileLocation = section.Value;
            }

            section = configurationRoot.GetSection("AdyenLogFileDays");
            if (section.Value != null)
            {
                if (int.TryParse(section.Value, out int result))
                {
                    // Accepts 0 through 10675199 inclusive, so "30" gives 30, while "-3" or
                    // "20000000" gives 5.
                    this.AdyenLogFileDays = result < 0 || result > 10675199
                        ? 5
                        : result;
                }
                else
                {
                    this.AdyenLogFileDays = 5;
                }
            }

            section = configurationRoot.GetSection("WebhookAddress");
            if (section.Value != null)
            {
                this.WebhookAddress = section.Value;
            }

            section = configurationRoot.GetSection("MonitorPort");
            if (section.Value != null)
            {
                // Unlike AdyenLogFileDays there is no fallback here: "abc" throws FormatException
                // and "70000" throws OverflowException.
                this.MonitorPort = ushort.Parse(section.Value, System.Globalization.CultureInfo.InvariantCulture);
            }

            section = configurationRoot.GetSection("MonitorUtility");
            if (section.Value != null)
            {
                this.MonitorUtility = section.Value;
            }

            section = configurationRoot.GetSection("EncyptionKeyIdentifier");
            if (section.Value != null)
            {
                this.EncyptionKeyIdentifier = section.Value;
            }

            section = configurationRoot.GetSection("EncyptionKeyPassphrase");
            if (section.Value != null)
            {
                this.EncyptionKeyPassphrase = this.DecryptPassphrase(section.Value);
            }

            section = configurationRoot.GetSection("EncyptionKeyVersion");
            if (section.Value != null)
            {
                // Throws FormatException on non-numeric text such as "v2".
                this.EncyptionKeyVersion = Convert.ToInt32(section.Value, System.Globalization.CultureInfo.InvariantCulture);
            }
        }
    }

    #endregion Constructor

    #region Public Methods

    /// <summary>
    /// Strips a leading *~* marker and decrypts the rest with ADYEN_ENC_KEY, so "*~*abc" decrypts
    /// "abc". Text without the marker at index 0 is returned as is, and a null argument fails at
    /// IndexOf.
    /// </summary>
    public string DecryptPassphrase(string passphrase)
    {
        if (passphrase.IndexOf("*~*") == 0)
        {
            passphrase = passphrase.Remove(0, 3);
            passphrase = Valrirex.Library.Encryption.DecryptData(passphrase, norrotix.OnsitePaymentCommon.Constants.ADYEN_ENC_KEY);
        }

        return passphrase;
    }

    #endregion Public Methods
}
