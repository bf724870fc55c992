// The Pay-at-Table CheckMirrorService contract that CheckMirrorServiceClient calls, written from
// that client and FreedomPayBase's calls (there is no WSDL here): SOAP 1.1 over BasicHttpBinding,
// XmlSerializer format, each message's body one element named as its class ("OpenCheckRequest"),
// all in the namespace Ns. Only the members FreedomPayBase sets or reads are listed.
namespace FreedomPayPAT
{
    using System.ServiceModel;
    using System.Threading.Tasks;

    /// <summary>
    /// ConfigurationName is the name a client endpoint in configuration must use to bind to this
    /// contract. Namespace puts the contract, and its messages unless a member says otherwise,
    /// under Ns.
    /// </summary>
    [ServiceContract(Namespace = Ns, ConfigurationName = "FreedomPayPAT.CheckMirrorService")]
    public interface CheckMirrorService
    {
        /// <summary>
        /// Ends in a slash, so each Action below is Ns followed directly by the operation name; the
        /// result must match the service's action exactly.
        /// </summary>
        const string Ns = "http://freeway.freedompay.com/checkmirror/";

        /// <summary>
        /// ReplyAction "*" means the client does not check the action of the reply. SupportFaults
        /// lets the XmlSerializer also read and write this operation's fault messages.
        /// </summary>
        [OperationContract(Action = Ns + "OpenCheck", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        Task<OpenCheckResponse1> OpenCheckAsync(OpenCheckRequest1 request);

        [OperationContract(Action = Ns + "CloseCheck", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        Task<CloseCheckResponse1> CloseCheckAsync(CloseCheckRequest1 request);

        [OperationContract(Action = Ns + "GetEscrowedPayments", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        Task<GetEscrowedPaymentsResponse1> GetEscrowedPaymentsAsync(GetEscrowedPaymentsRequest1 request);

        [OperationContract(Action = Ns + "AcknowledgeEscrowedPayments", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        Task<AcknowledgeEscrowedPaymentsResponse1> AcknowledgeEscrowedPaymentsAsync(AcknowledgeEscrowedPaymentsRequest1 request);

        [OperationContract(Action = Ns + "AddPayment", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        Task<AddPaymentResponse1> AddPaymentAsync(AddPaymentRequest1 request);

        /// <summary>
        /// The Debug_ operations keep that prefix in their actions. The Async suffix on every
        /// method name is a client convention and never part of an action.
        /// </summary>
        [OperationContract(Action = Ns + "Debug_ClearEscrowAcknowledgement", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        Task<ClearEscrowAcknowledgementResponse1> Debug_ClearEscrowAcknowledgementAsync(ClearEscrowAcknowledgementRequest1 request);

        [OperationContract(Action = Ns + "Debug_MarkPaymentVoided", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        Task<MarkPaymentVoidedResponse1> Debug_MarkPaymentVoidedAsync(MarkPaymentVoidedRequest1 request);
    }

    // The unwrapped messages: each carries its body element.
    [MessageContract(IsWrapped = false)] public class OpenCheckRequest1 { [MessageBodyMember(Namespace = CheckMirrorService.Ns)] public OpenCheckRequest OpenCheckRequest; }
    /// <summary>
    /// IsWrapped false makes the body member itself the body element, with no wrapper around it.
    /// Since MessageBodyMember sets no Name, the field name becomes the element name, so renaming
    /// one of these fields changes what goes on the wire.
    /// </summary>
    [MessageContract(IsWrapped = false)] public class OpenCheckResponse1 { [MessageBodyMember(Namespace = CheckMirrorService.Ns)] public OpenCheckResponse OpenCheckResponse; }
    [MessageContract(IsWrapped = false)] public class CloseCheckRequest1 { [MessageBodyMember(Namespace = CheckMirrorService.Ns)] public CloseCheckRequest CloseCheckRequest; }
    [MessageContract(IsWrapped = false)] public class CloseCheckResponse1 { [MessageBodyMember(Namespace = CheckMirrorService.Ns)] public CloseCheckResponse CloseCheckResponse; }
    [MessageContract(IsWrapped = false)] public class GetEscrowedPaymentsRequest1 { [MessageBodyMember(Namespace = CheckMirrorService.Ns)] public GetEscrowedPaymentsRequest GetEscrowedPaymentsRequest; }
    [MessageContract(IsWrapped = false)] public class GetEscrowedPaymentsResponse1 { [MessageBodyMember(Namespace = CheckMirrorService.Ns)] public GetEscrowedPaymentsResponse GetEscrowedPaymentsResponse; }
    [MessageContract(IsWrapped = false)] public class AcknowledgeEscrowedPaymentsRequest1 { [MessageBodyMember(Namespace = CheckMirrorService.Ns)] public AcknowledgeEscrowedPaymentsRequest AcknowledgeEscrowedPaymentsRequest; }
    [MessageContract(IsWrapped = false)] public class AcknowledgeEscrowedPaymentsResponse1 { [MessageBodyMember(Namespace = CheckMirrorService.Ns)] public AcknowledgeEscrowedPaymentsResponse AcknowledgeEscrowedPaymentsResponse; }
    [MessageContract(IsWrapped = false)] public class AddPaymentRequest1 { [MessageBodyMember(Namespace = CheckMirrorService.Ns)] public AddPaymentRequest AddPaymentRequest; }
    [MessageContract(IsWrapped = false)] public class AddPaymentResponse1 { [MessageBodyMember(Namespace = CheckMirrorService.Ns)] public AddPaymentResponse AddPaymentResponse; }
    [MessageContract(IsWrapped = false)] public class ClearEscrowAcknowledgementRequest1 { [MessageBodyMember(Namespace = CheckMirrorService.Ns)] public ClearEscrowAcknowledgementRequest ClearEscrowAcknowledgementRequest; }
    [MessageContract(IsWrapped = false)] public class ClearEscrowAcknowledgementResponse1 { [MessageBodyMember(Namespace = CheckMirrorService.Ns)] public ClearEscrowAcknowledgementResponse ClearEscrowAcknowledgementResponse; }
    [MessageContract(IsWrapped = false)] public class MarkPaymentVoidedRequest1 { [MessageBodyMember(Namespace = CheckMirrorService.Ns)] public MarkPaymentVoidedRequest MarkPaymentVoidedRequest; }
    [MessageContract(IsWrapped = false)] public class MarkPaymentVoidedResponse1 { [MessageBodyMember(Namespace = CheckMirrorService.Ns)] public MarkPaymentVoidedResponse MarkPaymentVoidedResponse; }

    /// <summary>
    /// XmlSerializer writes public fields as elements in declaration order, under their exact
    /// case-sensitive names, so both the lower-case names and the field order show in the XML.
    /// </summary>
    public class OpenCheckRequest { public bool push; public CheckData checkData; }
    public class CloseCheckRequest { public string posId; }
    public class GetEscrowedPaymentsRequest { public string posId; public bool includeAcked; }
    /// <summary>
    /// Carries the check's new amount due and total along with the acknowledged keys. A null
    /// paymentIdKeys array is left out of the XML rather than sent empty.
    /// </summary>
    public class AcknowledgeEscrowedPaymentsRequest { public string posId; public decimal newAmountDue; public decimal newTotalAmount; public string[] paymentIdKeys; }
    /// <summary>
    /// paymentType goes out as the enum member's name, such as Sale or Cash, not as its number.
    /// </summary>
    public class AddPaymentRequest { public string posId; public decimal newTotalAmount; public decimal newAmountDue; public string paymentIdKey; public decimal paymentAmount; public string requestId; public PaymentType paymentType; }
    public class ClearEscrowAcknowledgementRequest { public string posId; }
    public class MarkPaymentVoidedRequest { public string posId; public string paymentIdKey; }

    /// <summary>errorCode 0 is success; CloseCheck answers 2 when the check stays open.</summary>
    public class OpenCheckResponse { public int errorCode; public string errorMessage; }
    public class CloseCheckResponse { public int errorCode; public string errorMessage; }
    /// <summary>
    /// Arrives as a payments element holding one EscrowedPayment element per payment. If the
    /// element is missing the field stays null, while an empty element gives an empty array.
    /// </summary>
    public class GetEscrowedPaymentsResponse { public int errorCode; public string errorMessage; public EscrowedPayment[] payments; }
    public class AcknowledgeEscrowedPaymentsResponse { public int errorCode; public string errorMessage; }
    public class AddPaymentResponse { public int errorCode; public string errorMessage; }
    public class ClearEscrowAcknowledgementResponse { public int errorCode; public string errorMessage; }
    public class MarkPaymentVoidedResponse { public int errorCode; public string errorMessage; }

    /// <summary>The check shown at the table; amounts are in the currency's units.</summary>
    public class CheckData
    {
        /// <summary>
        /// Null strings, like a null cartItems or paymentTemplate, are left out of the XML rather
        /// than sent empty, so "" and null reach the service differently.
        /// </summary>
        public string posId, filterKey, lookupKey, checkNumber, invoiceNumber, employeeName, line1, line2, purchaserCode, saleCode;
        public string sellingSystemVersion, sellingSystemName, sellingMiddlewareName, sellingMiddlewareVersion;
        /// <summary>
        /// Decimals are written in invariant form, with a point as the separator whatever the
        /// machine's culture.
        /// </summary>
        public decimal totalAmount, amountDue, tipableAmount, taxTotal;
        public Item[] cartItems;
        public PaymentTemplate paymentTemplate;
    }

    /// <summary>A check line; the numbers travel as text, saleCode "R" marks a returned item.</summary>
    public class Item
    {
        /// <summary>
        /// Every field is a string, so the caller formats unitPrice, quantity and the amounts
        /// itself, and the text is sent exactly as set.
        /// </summary>
        public string id, productCode, productName, productDescription, unitPrice, quantity, taxIncludedFlag, taxAmount, totalAmount, saleCode;
    }

    /// <summary>What the table device sends for a payment on the check (TemplateType 1: authorize and capture).</summary>
    public class PaymentTemplate { public int TemplateType; public RequestMessage RequestMessage; }
    /// <summary>
    /// PaymentTemplate names its members in Pascal case and these classes use lower case. Element
    /// names follow each field as written, so neither style may be changed to match the other.
    /// </summary>
    public class RequestMessage { public string storeId, terminalId; public CCAuthService ccAuthService; public CCCaptureService ccCaptureService; public InvoiceHeader invoiceHeader; }
    /// <summary>
    /// run is text rather than bool, so whatever string the caller sets is sent unchanged.
    /// </summary>
    public class CCAuthService { public string run; }
    public class CCCaptureService { public string run; }
    public class InvoiceHeader { public string invoiceNumber, invoiceDate; }

    /// <summary>A payment made at the table, held until the POS acknowledges it.</summary>
    public class EscrowedPayment
    {
        public string paymentIdKey, posId, cardType, cardMasked, captureChipData, requestId;
        /// <summary>
        /// Read as xs:decimal, so a value in the reply that isn't a plain decimal number makes
        /// reading the whole reply throw.
        /// </summary>
        public decimal amountPaid, tipAmount;
        /// <summary>
        /// The authorization result sits in paymentReply.ReplyMessage.ccAuthReply, and any level
        /// can be null when its element is absent.
        /// </summary>
        public PaymentReply paymentReply;
        public PaymentType paymentType;
    }

    public class PaymentReply { public ReplyMessage ReplyMessage; }
    public class ReplyMessage { public CCAuthReply ccAuthReply; public NetworkData networkData; }
    public class CCAuthReply { public string authorizationCode, processorResponseCode, processorResponseMessage, partialAmount; }
    public class NetworkData { public string network; }

    /// <summary>
    /// Members travel by name, so renaming one changes the wire value, and a reply naming a member
    /// not listed here makes the XmlSerializer throw; order and numbering play no part on the wire.
    /// </summary>
    public enum PaymentType { Sale, Auth, Capture, Cash }
}
