/*
 * Loads the payment service settings from a configuration root into one object per section, with
 * defaults for anything absent. The private Read copies string and primitive keys into matching
 * public fields by reflection, so a nested object such as triPos.xmlXsds has to be read from its
 * own path. Once the sections are read, the two client secrets are checked for the "*~*" marker,
 * and each section's encryptAndSave flag records whether its secret is still plain. The Adyen and
 * Windcave sections are built last, from the whole configuration, by their own constructors.
 */
using System;
using System.Globalization;
using Microsoft.Extensions.Configuration;
using Valrirex.Library;

namespace norrotix.OnsitePaymentCommon
{
    /// <summary>
    /// The payment service's appsettings.json as the client edits and saves it: each public field is
    /// one section of the file under the field's name (callers write threeCxPayment as "3CxPayment",
    /// which is also the section read here). A missing key keeps the field's default; a value that
    /// does not convert to the field's type throws.
    /// </summary>
    public class PaymentServiceConfig
    {
        public Logging logging = new Logging();
        public PaymentCommonConfig paymentCommonConfig = new PaymentCommonConfig();
        public GlobalPaymentServiceConfig globalPaymentService = new GlobalPaymentServiceConfig();
        public GlobalPaymentServiceSVCConfig globalPaymentServiceSVC = new GlobalPaymentServiceSVCConfig();
        public ThreeCxPayment threeCxPayment = new ThreeCxPayment();
        public TriPos triPos = new TriPos();
        public FreedomPay freedomPay = new FreedomPay();
        /// <summary>
        /// Unlike the fields above, adyen and windcave have no initializer; the constructor creates
        /// them after the reads and passes them the whole configuration rather than one section.
        /// </summary>
        public AdyenPayment adyen;
        public WindcavePayment windcave;

        /// <summary>
        /// appConfig (the file's path) and exeName (the calling program) are not used by the reading.
        /// </summary>
        public PaymentServiceConfig(IConfigurationRoot configuration, string appConfig, string exeName)
        {
            // With a null configuration, every section keeps its defaults. The empty default
            // secrets then count as not plain, so neither encryptAndSave flag is set.
            if (configuration != null)
            {
                Read(configuration.GetSection("logging"), logging);
                Read(configuration.GetSection("paymentCommonConfig"), paymentCommonConfig);
                Read(configuration.GetSection("globalPaymentService"), globalPaymentService);
                Read(configuration.GetSection("globalPaymentServiceSVC"), globalPaymentServiceSVC);
                Read(configuration.GetSection("3CxPayment"), threeCxPayment);
                Read(configuration.GetSection("triPos"), triPos);
                Read(configuration.GetSection("triPos:xmlXsds:cert"), triPos.xmlXsds.cert);
                Read(configuration.GetSection("triPos:xmlXsds:production"), triPos.xmlXsds.production);
                Read(configuration.GetSection("freedomPay"), freedomPay);
            }
            // A plain secret in the file is marked to be encrypted when the settings are saved.
            globalPaymentService.encryptAndSave = IsPlain(globalPaymentService.clientSecret);
            // This must follow the reads so it sees the secrets from the file. It also overwrites
            // any encryptAndSave value that Read copied from a key of that name.
            globalPaymentServiceSVC.encryptAndSave = IsPlain(globalPaymentServiceSVC.clientSecret);
            adyen = new AdyenPayment(configuration);
            windcave = new WindcavePayment(configuration);
        }

        /// <summary>
        /// Sets each public string, int, double or bool field of the section object from the key of
        /// the same name (keys match case-insensitively).
        /// </summary>
        private static void Read(IConfigurationSection section, object target)
        {
            // GetFields() with no flags returns only public fields, so private state on a section
            // class would never be read.
            foreach (var field in target.GetType().GetFields())
            {
                // The indexer returns null for a missing key, which leaves the default in place. A
                // key present with an empty value returns "", which stays "" for a string field
                // but makes Convert.ChangeType throw for an int, double or bool.
                string value = section[field.Name];
                // int, double and bool all count as primitive; class-typed fields such as xmlXsds
                // fail this test and are skipped.
                if (value != null && (field.FieldType.IsPrimitive || field.FieldType == typeof(string)))
                {
                    // The invariant culture makes "25.50" parse as 25.5 on any machine. Bool
                    // values go through Boolean.Parse, so "true" and "True" both give true.
                    field.SetValue(target, Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
                }
            }
        }

        /// <summary>
        /// "abc" gives true; "*~*xyz", "" and null give false. Only a marker at position 0 counts,
        /// so "a*~*b" is still plain.
        /// </summary>
        private static bool IsPlain(string secret) => !string.IsNullOrEmpty(secret) && secret.IndexOf("*~*") != 0;

        /// <summary>
        /// Marks the secret "*~*" and encrypts it. Not idempotent: the secret must be plain text.
        /// </summary>
        private static string Encrypt(string secret) => "*~*" + Encryption.EncryptData(secret, Constants.VALRIREX_ENC_KEY);

        public class Logging
        {
            public string Location = "";
            /// <summary>
            /// This default matches the 5 days Program falls back to when it reads
            /// Logging:opsLogFileDays itself.
            /// </summary>
            public int opsLogFileDays = 5;
        }

        public class PaymentCommonConfig
        {
            public string Gateway = "";
            public int Port = 5051;
            public string MonitorUtility = "";
            public int Timeout = 60;
            public string CertificateSubjectName = "";
            public int OPCMonitorPort = 52415;
        }

        public class GlobalPaymentServiceConfig
        {
            public string clientId = "";
            public string clientSecret = "";
            public string tokenBaseUrl = "";
            public string baseUrl = "";
            public string norrotixPassportClient = "";
            /// <summary>
            /// Only the constructor sets this flag. EncryptSecret does not clear it, so after
            /// encrypting it still describes the secret as it was when the settings were loaded.
            /// </summary>
            public bool encryptAndSave;
            public bool enableSVC;
            public bool enableGpsCheck;
            public int gpsCheckInterval = 60000;
            public bool saveRequestToOPS;
            public int opsLocalFileDays = 5;
            public bool enableOpsPolling;
            public int opsPollingInterval = 60000;

            /// <summary>
            /// This replaces clientSecret in place with the marked ciphertext. A later IsPlain
            /// check on the result returns false.
            /// </summary>
            public void EncryptSecret() => clientSecret = Encrypt(clientSecret);
        }

        public class GlobalPaymentServiceSVCConfig
        {
            public string clientId = "";
            public string clientSecret = "";
            public string tokenBaseUrl = "";
            public string baseUrl = "";
            public string norrotixPassportClient = "";
            public string merchantId = "";
            public bool encryptAndSave;
            public bool SVCenabled;

            public void EncryptSecret() => clientSecret = Encrypt(clientSecret);
        }

        public class ThreeCxPayment
        {
            // Defaults are the first entries of the settings form's lists.
            public string EMVTerminal = "DirectUnique";
            public string TID = "";
            public string RequesterLocationID = "";
            public string Channel = "ClientSocket";
            public string URL = "";
            public string DataLink = "DataLink";
            public bool EnablePayAtTable;
            public string PayAtTablePortListener = "";
            public string PayAtTableIPListener = "";
            public string MerchantId = "";
            public bool PingPinPad;
            public bool UseHandshake;
        }

        public class TriPos
        {
            public string Address = "";
            /// <summary>
            /// Port is a string here, unlike PaymentCommonConfig.Port, so any text in the file is
            /// copied as is without conversion.
            /// </summary>
            public string Port = "";
            public string ConfigFile = "";
            public string ContentType = "";
            public string ApplicationId = "";
            public bool AllowDebit;
            public bool PartialAuth;
            public bool CheckDuplicate;
            public bool ConfirmOriginalAmount;
            public bool SupportGiftCard;
            public bool AllowManual;
            public string MarketCode = "";
            public string PromptForSignature = "";
            /// <summary>
            /// A double, so the file may hold a fractional amount such as 25.5, read with the
            /// invariant culture.
            /// </summary>
            public double SignatureThreshold;
            public int LaneId;
            public XmlXsds xmlXsds = new XmlXsds();
        }

        public class XmlXsds
        {
            public XmlXsd cert = new XmlXsd();
            public XmlXsd production = new XmlXsd();
        }

        public class XmlXsd
        {
            public string Transaction = "";
            public string Reporting = "";
            public string Services = "";
        }

        public class FreedomPay
        {
            public string Address = "";
            public string Port = "";
            public string ConfigFile = "";
            public int RequestTimeout;
            public int LaneId;
            public string MerchantId = "";
            public string storeId = "";
            public string terminalId = "";
            public string workstationId = "";
            public bool partialAuth;
            public bool PayAtTableEnable;
            public string PayAtTableURL = "";
            public string PayAtTablePort = "";
        }
    }
}
