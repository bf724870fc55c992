/*
 * Single request model for every EFT operation handled here: sale, refund and their reversals,
 * pre-authorization and its reversal, capture and its reversal, re-authorization and transaction
 * inquiry. Each constructor copies the terminal and location ids from configuration and the
 * reference, operator and amounts from the incoming request, then picks the Type attribute and the
 * settlement or authorization subtype. Serialization goes through Planet3CXmlBase, so Amount,
 * AmountExtra and every enum element are always written, even when a constructor leaves them at
 * their defaults, while null strings are omitted.
 */
using System;
using System.Xml.Serialization;

using Norrotix.OnSitePayments.Common;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Contracts.Payment;
using Norrotix.OnSitePayments.Providers.Planet3CXml.Constants;

namespace Norrotix.OnSitePayments.Providers.Planet3CXml.Models
{
    [XmlRoot("Request")]
    public class Planet3CXmlPaymentRequest : Planet3CXmlBase
    {
        /// <summary>
        /// Gives XmlSerializer an instance to create when no request data is at hand.
        /// </summary>
        public Planet3CXmlPaymentRequest()
        {
        }

        /// <summary>
        /// Constructor that should be used for PurchaseRequest
        /// </summary>
        /// <param name="config"></param>
        /// <param name="paymentConfig"></param>
        /// <param name="opsRequest"></param>
        public Planet3CXmlPaymentRequest(Planet3CXmlConfiguration config, PaymentConfiguration paymentConfig, SaleRequest opsRequest, string sequenceId)
        {
            // A sale keeps the default Type of EftSettlementEmv, so only the settlement subtype is
            // set.
            EftSettlementType = EftSettlementType.SaleTerminal;
            EmvTerminalId = paymentConfig.TerminalId;
            RequesterTransRefNum = opsRequest.Reference;
            RequesterLocationId = config.LocationId;
            AttendantId = opsRequest.OperatorName;
            SequenceNumber = sequenceId;
            // Amount is the total including the tip, and AmountExtra is the tip alone; a sale of
            // 20 with a tip of 3 sends Amount 23 and AmountExtra 3.
            Amount = (decimal)opsRequest.TransactionAmount + (decimal)opsRequest.TipAmount;
            AmountExtra = (decimal)opsRequest.TipAmount;
            // A blank token leaves Token null, so no Token element is written.
            if (!string.IsNullOrWhiteSpace(opsRequest.PaymentToken))
            {
                Token = opsRequest.PaymentToken;
            }
        }

        /// <summary>
        /// Constructor that should be used for RefundRequest
        /// </summary>
        /// <param name="config"></param>
        /// <param name="paymentConfig"></param>
        /// <param name="opsRequest"></param>
        public Planet3CXmlPaymentRequest(Planet3CXmlConfiguration config, PaymentConfiguration paymentConfig, RefundRequest opsRequest, string sequenceId)
        {
            // Refunds carry no tip, so AmountExtra stays 0; it is still written, because a decimal
            // is never null.
            EftSettlementType = EftSettlementType.RefundTerminal;
            EmvTerminalId = paymentConfig.TerminalId;
            RequesterTransRefNum = opsRequest.Reference;
            RequesterLocationId = config.LocationId;
            AttendantId = opsRequest.OperatorName;
            SequenceNumber = sequenceId;
            Amount = (decimal)opsRequest.TransactionAmount;
            if (!string.IsNullOrWhiteSpace(opsRequest.PaymentToken))
            {
                Token = opsRequest.PaymentToken;
            }
        }

        /// <summary>
        /// Constructor that should be used for SaleReversalRequest
        /// </summary>
        /// <param name="config"></param>
        /// <param name="paymentConfig"></param>
        /// <param name="opsRequest"></param>
        public Planet3CXmlPaymentRequest(Planet3CXmlConfiguration config, PaymentConfiguration paymentConfig, SaleReversalRequest opsRequest, string sequenceId)
        {
            EftSettlementType = EftSettlementType.SaleReversal;
            EmvTerminalId = paymentConfig.TerminalId;
            // Reversals point at the transaction being reversed through its original reference,
            // not a new one.
            RequesterTransRefNum = opsRequest.OriginalReference;
            RequesterLocationId = config.LocationId;
            AttendantId = opsRequest.OperatorName;
            SequenceNumber = sequenceId;
            Amount = (decimal)opsRequest.TransactionAmount;
        }

        /// <summary>
        /// Constructor that should be used for RefundReversalRequest
        /// </summary>
        /// <param name="config"></param>
        /// <param name="paymentConfig"></param>
        /// <param name="opsRequest"></param>
        public Planet3CXmlPaymentRequest(Planet3CXmlConfiguration config, PaymentConfiguration paymentConfig, RefundReversalRequest opsRequest, string sequenceId)
        {
            EftSettlementType = EftSettlementType.RefundReversal;
            EmvTerminalId = paymentConfig.TerminalId;
            RequesterTransRefNum = opsRequest.OriginalReference;
            RequesterLocationId = config.LocationId;
            AttendantId = opsRequest.OperatorName;
            SequenceNumber = sequenceId;
            Amount = (decimal)opsRequest.TransactionAmount;
        }

        /// <summary>
        /// Constructor that should be used for AuthorizationRequest
        /// </summary>
        /// <param name="config"></param>
        /// <param name="paymentConfig"></param>
        /// <param name="opsRequest"></param>
        public Planet3CXmlPaymentRequest(Planet3CXmlConfiguration config, PaymentConfiguration paymentConfig, AuthorizationRequest opsRequest, string sequenceId)
        {
            // Authorizations must override Type, whose default is EftSettlementEmv.
            // EftSettlementType keeps its default value and is still written.
            EftAuthorizationType = EftAuthorizationType.PreAuthTerminal;
            Type = RequestType.EftAuthorizationEmv;
            EmvTerminalId = paymentConfig.TerminalId;
            RequesterTransRefNum = opsRequest.Reference;
            RequesterLocationId = config.LocationId;

            AttendantId = opsRequest.OperatorName;
            SequenceNumber = sequenceId;
            Amount = (decimal)opsRequest.TransactionAmount;

            if (!string.IsNullOrWhiteSpace(opsRequest.PaymentToken))
            {
                Token = opsRequest.PaymentToken;
            }
        }

        /// <summary>
        /// Constructor that should be used for AuthorizationReversalRequest
        /// </summary>
        /// <param name="config"></param>
        /// <param name="paymentConfig"></param>
        /// <param name="opsRequest"></param>
        public Planet3CXmlPaymentRequest(Planet3CXmlConfiguration config, PaymentConfiguration paymentConfig, AuthorizationReversalRequest opsRequest, string sequenceId, bool isReAuthReversal)
        {
            // The flag selects PreAuthReversal; otherwise the bank reversal subtype is sent.
            EftAuthorizationType = isReAuthReversal ? EftAuthorizationType.PreAuthReversal : EftAuthorizationType.PreAuthBankReversal;
            Type = RequestType.EftAuthorizationEmv;
            EmvTerminalId = paymentConfig.TerminalId;
            RequesterTransRefNum = opsRequest.OriginalReference;
            RequesterLocationId = config.LocationId;
            AttendantId = opsRequest.OperatorName;
            SequenceNumber = sequenceId;
            Amount = (decimal)opsRequest.TransactionAmount;
        }

        /// <summary>
        /// Constructor that should be used for AuthorizationCaptureReversalRequest
        /// </summary>
        /// <param name="config"></param>
        /// <param name="paymentConfig"></param>
        /// <param name="opsRequest"></param>
        public Planet3CXmlPaymentRequest(Planet3CXmlConfiguration config, PaymentConfiguration paymentConfig, AuthorizationCaptureReversalRequest opsRequest, string sequenceId)
        {
            // Capture reversal sets Type to the same value as the default, and reverses the
            // capture by its original reference.
            EftSettlementType = EftSettlementType.CompletionReversal;
            Type = RequestType.EftSettlementEmv;
            EmvTerminalId = paymentConfig.TerminalId;
            RequesterTransRefNum = opsRequest.OriginalReference;
            RequesterLocationId = config.LocationId;
            AttendantId = opsRequest.OperatorName;
            SequenceNumber = sequenceId;
            Amount = (decimal)opsRequest.TransactionAmount;
        }

        /// <summary>
        /// Constructor that should be used for AuthorizationCaptureRequest
        /// </summary>
        /// <param name="config"></param>
        /// <param name="paymentConfig"></param>
        /// <param name="opsRequest"></param>
        public Planet3CXmlPaymentRequest(Planet3CXmlConfiguration config, PaymentConfiguration paymentConfig, AuthorizationCaptureRequest opsRequest, string sequenceId)
        {
            EftSettlementType = EftSettlementType.CompletionTerminal;
            Type = RequestType.EftSettlementEmv;
            EmvTerminalId = paymentConfig.TerminalId;
            RequesterTransRefNum = opsRequest.OriginalReference;
            RequesterLocationId = config.LocationId;
            AttendantId = opsRequest.OperatorName;
            SequenceNumber = sequenceId;
            // Capture forwards the bank auth code and token as given; either one left null is
            // simply omitted from the XML.
            BankAuthCode = opsRequest.BankAuthCode;
            // As for a sale, Amount is the total including the tip, and AmountExtra is the tip.
            Amount = (decimal)opsRequest.TransactionAmount + (decimal)opsRequest.TipAmount;
            AmountExtra = (decimal)opsRequest.TipAmount;
            Token = opsRequest.PaymentToken;
        }

        /// <summary>
        /// Constructor that should be used for AuthorizationReAuthRequest
        /// </summary>
        /// <param name="config"></param>
        /// <param name="paymentConfig"></param>
        /// <param name="opsRequest"></param>
        public Planet3CXmlPaymentRequest(Planet3CXmlConfiguration config, PaymentConfiguration paymentConfig, AuthorizationReAuthRequest opsRequest, string sequenceId)
        {
            // Re-authorization sends TopUp with only the transaction amount; no tip is added.
            EftAuthorizationType = EftAuthorizationType.TopUp;
            Type = RequestType.EftAuthorizationEmv;
            EmvTerminalId = paymentConfig.TerminalId;
            RequesterTransRefNum = opsRequest.OriginalReference;
            RequesterLocationId = config.LocationId;
            AttendantId = opsRequest.OperatorName;
            SequenceNumber = sequenceId;
            BankAuthCode = opsRequest.BankAuthCode;
            Amount = (decimal)opsRequest.TransactionAmount;
            Token = opsRequest.PaymentToken;
        }

        /// <summary>
        /// Constructor that should be used for TransactionInquiryRequest
        /// </summary>
        /// <param name="config"></param>
        /// <param name="paymentConfig"></param>
        /// <param name="opsRequest"></param>
        public Planet3CXmlPaymentRequest(Planet3CXmlConfiguration config, PaymentConfiguration paymentConfig, TransactionInquiryRequest opsRequest, string sequenceId)
        {
            // The inquiry asks about the transaction with the original reference and sets
            // EftType.Last. Both amounts are zeroed explicitly, although they would be written as
            // 0 anyway.
            Type = RequestType.EftTransactionInquiry;
            EmvTerminalId = paymentConfig.TerminalId;
            RequesterTransRefNum = opsRequest.OriginalReference;
            RequesterLocationId = config.LocationId;
            SequenceNumber = sequenceId;
            Amount = 0;
            AmountExtra = 0;
            AttendantId = opsRequest.OperatorName;
            EftType = EftType.Last;
        }

        /// <summary>
        /// Root attributes are written before any child element; a null value still produces an
        /// empty attribute.
        /// </summary>
        [XmlAttribute]
        public string? RequesterLocationId { get; set; }

        [XmlAttribute]
        public string? RequesterTransRefNum { get; set; }

        /// <summary>
        /// No constructor sets this, so it stays null and is omitted unless a caller assigns it.
        /// </summary>
        [XmlElement]
        public string? StatusType { get; set; }

        [XmlElement]
        public string? EmvTerminalId { get; set; }

        /// <summary>
        /// Written with the invariant culture, so the decimal separator is always a dot.
        /// </summary>
        [XmlElement]
        public decimal Amount { get; set; }

        [XmlElement]
        public decimal AmountExtra { get; set; }

        /// <summary>
        /// These enum elements are written under their XmlEnum names. Whichever subtype a
        /// constructor does not set goes out with its default value.
        /// </summary>
        [XmlElement]
        public EftSettlementType EftSettlementType { get; set; }

        [XmlElement]
        public EftAuthorizationType EftAuthorizationType { get; set; }

        /// <summary>
        /// No constructor sets this, so it is always written with its default value unless a caller
        /// assigns it.
        /// </summary>
        [XmlElement]
        public EmvScenarioId EmvScenarioId { get; set; }

        [XmlElement]
        public string? AttendantId { get; set; }

        [XmlElement]
        public string? Token { get; set; }

        [XmlElement]
        public string? BankAuthCode { get; set; }

        /// <summary>
        /// Only the inquiry constructor sets this; in every other case the default value is
        /// written.
        /// </summary>
        [XmlElement]
        public EftType EftType { get; set; }

        /// <summary>
        /// Local time captured when the object is created, not when it is sent, as 14 digits: year,
        /// month, day, hour, minute, second.
        /// </summary>
        [XmlElement]
        public string? TimeStamp { get; set; } = $"{DateTime.Now:yyyyMMddHHmmss}";

        /// <summary>
        /// Sale, refund and their reversals use this default. The authorization and inquiry
        /// constructors override it, and capture and capture reversal set the same value
        /// explicitly.
        /// </summary>
        [XmlAttribute]
        public RequestType Type { get; set; } = RequestType.EftSettlementEmv;

        /// <summary>
        /// Every constructor except the parameterless one replaces this with the caller's sequence
        /// id.
        /// </summary>
        [XmlAttribute]
        public string SequenceNumber { get; set; } = "";
    }
}
