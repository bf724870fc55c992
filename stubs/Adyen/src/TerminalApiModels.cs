// Replacement for the Adyen .NET library's local terminal API subset, written from its callers.
// Nexo message models: public fields named as on the wire; enums travel as their member names.
using Adyen.ApiSerialization;
using Adyen.Model.Terminal;
using Adyen.Security;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Adyen.Model.TerminalApi
{
    [JsonConverter(typeof(NexoMessageConverter))]
    public class SaleToPOIResponse
    {
        public MessageHeader MessageHeader;
        public object MessagePayload;
        public SecurityTrailer SecurityTrailer;
    }

    public class MessageHeader
    {
        public MessageClassType MessageClass;
        public MessageCategoryType MessageCategory;
        public MessageType MessageType;
        public string ServiceID;
        public string SaleID;
        public string POIID;
    }

    public class MessageReference
    {
        public MessageCategoryType? MessageCategory;
        public string ServiceID;
        public string SaleID;
    }

    public class Response
    {
        public ResultType Result;
        public ErrorConditionType? ErrorCondition;
        public string AdditionalResponse;
    }

    public class TransactionIdentification
    {
        public string TransactionID;
        public DateTime TimeStamp;
    }

    public class SaleData
    {
        public TransactionIdentification SaleTransactionID;
        public TokenRequestedType? TokenRequestedType;
        public string SaleReferenceID;
        [JsonConverter(typeof(SaleToAcquirerDataConverter))]
        public SaleToAcquirerData SaleToAcquirerData = new();
    }

    public class POIData
    {
        public TransactionIdentification POITransactionID;
    }

    public class OriginalPOITransaction
    {
        public TransactionIdentification POITransactionID;
    }

    public class AmountsReq
    {
        public string Currency;
        public decimal? RequestedAmount;
        [JsonIgnore]
        public bool? TipAmountSpecified;
        public decimal? TipAmount;
    }

    public class AmountsResp
    {
        public string Currency;
        public decimal? AuthorizedAmount;
        public decimal? TipAmount;
    }

    public class PaymentTransaction
    {
        public AmountsReq AmountsReq;
        public TransactionConditions TransactionConditions;
    }

    public class TransactionConditions
    {
        public ForceEntryModeType[] ForceEntryMode;
    }

    public class PaymentData
    {
        public PaymentType? PaymentType;
    }

    public class PaymentRequest
    {
        public SaleData SaleData;
        public PaymentTransaction PaymentTransaction;
        public PaymentData PaymentData;
    }

    public class PaymentResponse
    {
        public Response Response;
        public SaleData SaleData;
        public POIData POIData;
        public PaymentResult PaymentResult;
        public PaymentReceipt[] PaymentReceipt;
    }

    public class PaymentResult
    {
        public AmountsResp AmountsResp;
        public PaymentInstrumentData PaymentInstrumentData;
        public PaymentAcquirerData PaymentAcquirerData;
        public bool? OnlineFlag;
        public AuthenticationMethodType[] AuthenticationMethod;
        public CurrencyConversion[] CurrencyConversion;
    }

    public class CurrencyConversion
    {
        public bool? CustomerApprovedFlag;
        public Amount ConvertedAmount;
        public decimal? Rate;
        public decimal? Markup;
    }

    /// <summary>
    /// Only Currency is defined here, while the Adyen library's Amount also carries AmountValue.
    /// Newtonsoft skips unknown members by default, so a CurrencyConversion read through this stub
    /// loses its converted amount value.
    /// </summary>
    public class Amount
    {
        public string Currency;
    }

    public class PaymentAcquirerData
    {
        public string MerchantID;
        public string AcquirerPOIID;
        public string ApprovalCode;
        public TransactionIdentification AcquirerTransactionID;
    }

    public class PaymentInstrumentData
    {
        public CardData CardData;
    }

    public class CardData
    {
        public string PaymentBrand;
        public string MaskedPAN;
        public SensitiveCardData SensitiveCardData;
        public EntryModeType[] EntryMode;
    }

    public class SensitiveCardData
    {
        public string ExpiryDate;
        public string PAN;
    }

    public class PaymentReceipt
    {
        public DocumentQualifierType DocumentQualifier;
        public OutputContent OutputContent;
    }

    public class OutputContent
    {
        public OutputFormatType OutputFormat;
        public PredefinedContent PredefinedContent;
        public OutputText[] OutputText;
    }

    public class PredefinedContent
    {
        public string ReferenceID;
    }

    public class OutputText
    {
        public string Text;
    }

    public class DisplayOutput
    {
        public DeviceType Device;
        public InfoQualifyType InfoQualify;
        public OutputContent OutputContent;
    }

    public class DisplayRequest
    {
        public DisplayOutput[] DisplayOutput;
    }

    public class ReversalRequest
    {
        public OriginalPOITransaction OriginalPOITransaction;
        public ReversalReasonType ReversalReason;
        public decimal? ReversedAmount;
        public SaleData SaleData;
    }

    public class ReversalResponse
    {
        public Response Response;
        public decimal? ReversedAmount;
        public POIData POIData;
        public PaymentReceipt[] PaymentReceipt;
    }

    public class TransactionStatusRequest
    {
        public MessageReference MessageReference;
        public bool? ReceiptReprintFlag;
        public DocumentQualifierType[] DocumentQualifier;
    }

    public class TransactionStatusResponse
    {
        public Response Response;
        public RepeatedMessageResponse RepeatedMessageResponse;
    }

    public class RepeatedMessageResponse
    {
        public RepeatedResponseMessageBody RepeatedResponseMessageBody;
    }

    [JsonConverter(typeof(NexoMessageConverter))]
    public class RepeatedResponseMessageBody
    {
        public object MessagePayload;
    }

    public class AbortRequest
    {
        public string AbortReason;
        public MessageReference MessageReference;
    }

    public class DiagnosisRequest
    {
        public bool? HostDiagnosisFlag;
    }

    public class DiagnosisResponse
    {
        public Response Response;
        public HostStatus[] HostStatus;
    }

    public class HostStatus
    {
        public bool? IsReachableFlag;
    }

    public class CardAcquisitionRequest
    {
        public SaleData SaleData;
        public CardAcquisitionTransaction CardAcquisitionTransaction;
    }

    /// <summary>
    /// Empty in this stub, so it is written as {} and no acquisition options reach the terminal.
    /// The Adyen library's class carries fields such as AllowedPaymentBrand and ForceEntryMode.
    /// </summary>
    public class CardAcquisitionTransaction
    {
    }

    public class CardAcquisitionResponse
    {
        public Response Response;
        public PaymentInstrumentData PaymentInstrumentData;
    }

    public class EnableServiceRequest
    {
        public TransactionActionType TransactionAction;
        public DisplayOutput DisplayOutput;
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum MessageClassType { Device, Event, Service }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum MessageCategoryType { Abort, CardAcquisition, Diagnosis, Display, EnableService, Event, Payment, Reversal, StoredValue, TransactionStatus }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum MessageType { Notification, Request, Response }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum ResultType { Failure, Partial, Success }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum ErrorConditionType
    {
        Aborted, Busy, Cancel, DeviceOut, InProgress, InsertedCard, InvalidCard, LoggedOut, MessageFormat, NotAllowed, NotFound,
        PaymentRestriction, Refusal, UnavailableDevice, UnavailableService, UnreachableHost, WrongPIN
    }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum EntryModeType { Contactless, File, ICC, Keyed, MagStripe, Manual, Mobile, RFID, Scanned, SynchronousICC, Tapped }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum ForceEntryModeType { Keyed }

    /// <summary>
    /// Only the two PIN methods are defined, while the library's enum also has members such as
    /// SignatureCapture and PaperSignature. A payment reply naming one of those fails to
    /// deserialize here, because StringEnumConverter throws on a name it does not know.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum AuthenticationMethodType { OfflinePIN, OnlinePIN }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum DocumentQualifierType { CashierReceipt, CustomerReceipt, Document, Journal, SaleReceipt, Voucher }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum DeviceType { CashierDisplay, CashierInput, CustomerDisplay, CustomerInput }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum InfoQualifyType { CustomerAssistance, Display, Document, Error, Input, POIReplication, Receipt, Sound, Status, Voucher }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum OutputFormatType { BarCode, MessageRef, Text, XHTML }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum PaymentType { Refund }

    /// <summary>
    /// MerchantCancel is the only reason this stub can send; the library's enum also has
    /// CustCancel, Malfunction and Unable2Compl.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ReversalReasonType { MerchantCancel }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum TokenRequestedType { Customer }

    [JsonConverter(typeof(StringEnumConverter))]
    public enum TransactionActionType { AbortTransaction }
}

namespace Adyen.Model.TerminalApi.Message
{
    [JsonConverter(typeof(NexoMessageConverter))]
    public class SaleToPOIRequest
    {
        public MessageHeader MessageHeader;
        public object MessagePayload;
    }
}

namespace Adyen.Model.Terminal
{
    /// <summary>Travels as one base64 string of camel-cased JSON (see SaleToAcquirerDataConverter).</summary>
    public class SaleToAcquirerData
    {
        public string TenderOption;
        public string Currency;
        public string ShopperReference;
        public string RecurringProcessingModel;
        public string RecurringContract;
        public Dictionary<string, string> AdditionalData;
    }
}
