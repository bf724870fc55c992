using System.Collections.Generic;

namespace norrotix.OnsitePaymentCommon
{
    /// <summary>
    /// Keys the client and the services share to encrypt stored secrets, and the currencies
    /// whose minor unit is not two decimal places.
    /// </summary>
    public static class Constants
    {
        public const string VALRIREX_ENC_KEY = "norrotix.OnsitePayment.Valrirex";
        public const string ADYEN_ENC_KEY = "norrotix.OnsitePayment.Adyen";

        public static readonly Dictionary<string, int> MINOR_UNITS_MAPPING = new Dictionary<string, int>
        {
            { "BHD", 3 }, { "IQD", 3 }, { "JOD", 3 }, { "KWD", 3 }, { "LYD", 3 }, { "OMR", 3 }, { "TND", 3 },
            { "BIF", 0 }, { "CLP", 0 }, { "DJF", 0 }, { "GNF", 0 }, { "ISK", 0 }, { "JPY", 0 }, { "KMF", 0 },
            { "KRW", 0 }, { "PYG", 0 }, { "RWF", 0 }, { "UGX", 0 }, { "VND", 0 }, { "VUV", 0 }, { "XAF", 0 },
            { "XOF", 0 }, { "XPF", 0 }
        };
    }
}
