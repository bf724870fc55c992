/*
 * Carries configuration that CoreScanEngine's constructor copies value by value. The exception is
 * sPrefixes, which becomes single prefix characters with its first and last characters dropped;
 * for example, "(ABC)" gives A, B and C.
 */
using System.Collections.Generic;

namespace Valrirex.Scanning
{
    public class ScanningSettings
    {
        public string m_csSalespoint { get; set; } = "";
        public string m_csLocation { get; set; } = "";
        public string m_csOperator { get; set; } = "";
        public string m_csCheckpointName { get; set; } = "";
        public string m_csCheckpointValue { get; set; } = "";
        public List<int> m_caAllowedSiteID { get; set; } = new List<int>();
        public bool m_bExp { get; set; } = true;
        public string m_csDCI { get; set; } = "";
        public string sPrefixes { get; set; } = "";
        public string m_csExtract { get; set; } = "";
        public string m_csPrependList { get; set; } = "";
        public string m_csCardPrefixes { get; set; } = "' B'";
        public string m_csNoDecryptPrefixes { get; set; } = "";
        /// <summary>
        /// CheckExpired counts months from this one, so with 8 a September pass ranks as month 1
        /// and an August pass as month 12.
        /// </summary>
        public int m_iRolloverMonth { get; set; } = 8;
        public Dictionary<string, string> dictBarcodeRegex = new Dictionary<string, string>();
        public ScanningSettings()
        {
        }
    }

    
}
