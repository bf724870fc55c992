/*
 * Holds the result read back from the payment service's XML response. Each element maps to the
 * property of the same name, except DCCAccepted, which is renamed. The numeric and boolean fields
 * are nullable, so an absent element leaves them null rather than zero or false, letting callers
 * tell a missing value from a real zero.
 */
using System.Xml.Serialization;

namespace Norrotix.OnSitePayments.Providers.FreedomPay.Models
{
    [XmlRoot("POSResponse")]
    public class FreedomPayResponse : FreedomPayXmlBase
    {
        [XmlElement]
        public string Decision { get; set; }

        [XmlElement]
        public string EntryMode { get; set; }

        [XmlElement]
        public string ErrorCode { get; set; }

        [XmlElement]
        public string ApprovalCode { get; set; }

        [XmlElement]
        public decimal? ApprovedAmount { get; set; }

        [XmlElement]
        public string AvsCode { get; set; }

        [XmlElement]
        public string Brand { get; set; }

        [XmlElement]
        public string CvCode { get; set; }

        /// <summary>
        /// Read as an XML boolean, so the element must hold true, false, 1 or 0.
        /// </summary>
        [XmlElement("DCCAccepted")]
        public bool? DccAccepted { get; set; }

        [XmlElement]
        public string ExpiryDate { get; set; }

        [XmlElement]
        public string MaskedCardNumber { get; set; }

        [XmlElement]
        public string MerchantReferenceCode { get; set; }

        [XmlElement]
        public string Message { get; set; }

        [XmlElement]
        public string ReceiptText { get; set; }

        [XmlElement]
        public string RequestId { get; set; }

        [XmlElement]
        public decimal? TipAmount { get; set; }

        [XmlElement]
        public string Token { get; set; }

        [XmlElement]
        public string LastReplayAttempt { get; set; }

        [XmlElement]
        public string Track2 { get; set; }
    }
}
