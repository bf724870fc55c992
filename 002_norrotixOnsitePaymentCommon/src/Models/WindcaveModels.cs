/*
 * Maps the request and response XML documents onto classes for XmlSerializer, and both documents
 * use an Scr root element. Properties marked XmlAttribute become attributes on their element.
 * Every other property becomes a child element named after the property. Result and BElement
 * describe elements nested inside the response.
 */
using System.Xml.Serialization;

namespace norrotix.OnsitePaymentCommon.Models
{
    // ============ REQUEST CLASS ============
    [XmlRoot("Scr")]
    public class ScrRequest
    {
        [XmlAttribute("action")]
        public string Action { get; set; } = "doScrHIT";

        [XmlAttribute("user")]
        public string User { get; set; }

        [XmlAttribute("key")]
        public string Key { get; set; }

        /// <summary>
        /// Unmarked string properties become child elements, and XmlSerializer omits any that are
        /// null, so only the fields a caller sets appear in the request.
        /// </summary>
        public string Station { get; set; }
        public string Amount { get; set; }
        public string AmountCash { get; set; }
        public string Cur { get; set; }
        public string TxnType { get; set; }
        public string TxnRef { get; set; }
        public string DeviceId { get; set; }
        public string PosName { get; set; }
        public string PosVersion { get; set; }
        public string VendorId { get; set; }
        public string MRef { get; set; }
        public string UrlSuccess { get; set; }
        public string UrlFail { get; set; }
        public string UiType { get; set; }
        public string Name { get; set; }
        public string Val { get; set; }
        public string DpsTxnRef { get; set; }
        /// <summary>
        /// Because this is an int, it and ReceiptType are always written, as 0 when not set, unlike
        /// the string elements.
        /// </summary>
        public int DuplicateFlag { get; set; }
        public int ReceiptType { get; set; }
    }
    // ============ RESPONSE CLASS ============
    [XmlRoot("Scr")]
    public class ScrResponse
    {
        public string TxnType { get; set; }
        public string TxnRef { get; set; }
        /// <summary>
        /// Integer elements must hold whole numbers when read: text such as "" or "1.0" makes
        /// deserialization throw, while a missing element leaves 0.
        /// </summary>
        public int StatusId { get; set; }
        public int TxnStatusId { get; set; }
        public int Complete { get; set; }
        public int Success { get; set; }
        public string RC { get; set; }

        /// <summary>
        /// Nested Result element; it stays null if the reply has none, so callers need a null check
        /// before reading its fields.
        /// </summary>
        [XmlElement("Result")]
        public Result Result { get; set; }

        public string ReCo { get; set; }
        public int Tmo { get; set; }
        public string DL1 { get; set; }
        public string DL2 { get; set; }

        /// <summary>
        /// B1 and B2 share one element type that carries an en attribute and text content.
        /// </summary>
        [XmlElement("B1")]
        public BElement B1 { get; set; }

        [XmlElement("B2")]
        public BElement B2 { get; set; }

        public int RcptW { get; set; }
        public string Rcpt { get; set; }
    }

    // Result element
    public class Result
    {
        public string AC { get; set; }
        public int AP { get; set; }
        public string CN { get; set; }
        public int CID { get; set; }
        public string CT { get; set; }
        public string CH { get; set; }
        public string CED { get; set; }
        public string DT { get; set; }
        public string DT_TZ { get; set; }
        public string DS { get; set; }
        public string DS_TZ { get; set; }
        public string PIX { get; set; }
        public string RID { get; set; }
        public string RRN { get; set; }
        public int ST { get; set; }
        public string TR { get; set; }
        public string DBID { get; set; }
        public string RC { get; set; }
        public string RT { get; set; }
        public int RTT { get; set; }
        public string AmtA { get; set; }
        public string AmtS { get; set; }
        public string AmtT { get; set; }
        public string AmtC { get; set; }
        public string AmtMD { get; set; }
        public string MID { get; set; }
        public string TID { get; set; }
        public string AutoSig { get; set; }
        public string CaStan { get; set; }
        public string AccountId { get; set; }
        public string AccountType { get; set; }
        public string PANE { get; set; }
        public string PINE { get; set; }
        public string EOV { get; set; }
    }

    // B1 and B2 elements
    public class BElement
    {
        [XmlAttribute("en")]
        public int Enabled { get; set; }

        [XmlText]
        public string Value { get; set; }
    }
}
