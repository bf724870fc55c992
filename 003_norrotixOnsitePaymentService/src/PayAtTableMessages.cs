using System.Collections.Generic;
using System.Net.Sockets;
using System.Text;
using System.Xml.Serialization;

namespace norrotix.OnsitePaymentService
{
    public delegate PaymentServiceResponse PaymentServiceDelegate(PaymentServiceRequest request);

    /// <summary>
    /// The sale host's message types; each has the value of its 3CX message in EftType.
    /// </summary>
    public enum PaymentServiceMessageType
    {
        GetTables,
        AddPayment,
        GetReceipt
    }

    /// <summary>
    /// The Pay@Table terminal's request types: table list, payment result and receipt.
    /// </summary>
    public enum EftType
    {
        EftTransListInquiry,
        EftTransResult,
        EftReceipt
    }

    /// <summary>
    /// A Pay@Table terminal request: Request element with the type and references as attributes.
    /// </summary>
    [XmlRoot("Request")]
    public class ThreeCXRequest
    {
        [XmlAttribute]
        public string Type;
        [XmlAttribute]
        public string RequesterTransRefNum;
        [XmlAttribute]
        public string RequesterLocationId;
        public double AmountExtra;
        public double AmountTotal;
        public string AttendantId;
        public string BankAuthCode;
        public string CardExpiryDate;
        public string CardNumber;
        public string CardSchemeName;
        public string InvoiceId;
        public string TableRef;
        public string Token;
        public string UserData1;
        public string UserData2;
    }

    [XmlRoot("Response")]
    public class ThreeCXResponse
    {
        [XmlAttribute]
        public string Type;
        [XmlAttribute]
        public string RequesterTransRefNum;
        [XmlAttribute]
        public string SequenceNumber;
        public string Result;
        public string ResultReason;
        public string Message;
        public string TimeStamp;
        public string PrintData2;
        [XmlElement]
        public List<EftTransRequest> EftTransRequest;
    }

    /// <summary>
    /// One open table in the reply to EftTransListInquiry.
    /// </summary>
    public class EftTransRequest
    {
        public string RequesterTransRefNum;
        public string InvoiceId;
        public double Amount;
        public double AmountTotal;
        public string TableRef;
    }

    /// <summary>
    /// One unframed exchange with the terminal or the sale host.
    /// </summary>
    public class StateObject
    {
        public Socket workSocket = null;
        public const int BufferSize = 2048;
        public byte[] buffer = new byte[BufferSize];
        public StringBuilder sb = new StringBuilder();
    }
}
