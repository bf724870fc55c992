/*
 * Represents one TransactionData entry from a reply's TransactionInquiryList, filled by
 * XmlSerializer: three identifying values come from attributes on the TransactionData element and
 * every other property from a child element of the same name. Some names differ in casing from the
 * matching properties on Planet3CXmlResponse, such as DccFlag against DCCFlag and AvsResult
 * against AVSResult, and because element names match case-sensitively each class binds only its
 * own spelling.
 */
using System.Xml.Serialization;

namespace Norrotix.OnSitePayments.Providers.Planet3CXml.Models;

[XmlRoot("TransactionData")]
public class Planet3CXmlTransactionData
{
    /// <summary>
    /// Attributes absent from an entry leave these properties null.
    /// </summary>
    [XmlAttribute] public string RequesterLocationId { get; set; }

    [XmlAttribute] public string RequesterTransRefNum { get; set; }

    [XmlAttribute] public string SequenceNumber { get; set; }

    public string EftType { get; set; }
    public string TimeStamp { get; set; }
    /// <summary>
    /// Amount fields are nullable, so an entry without the element stays null rather than 0, while
    /// text that is not a valid XML decimal makes deserialization fail.
    /// </summary>
    public decimal? Amount { get; set; }
    public string AuthCodeInputMethod { get; set; }
    public string BankAuthCode { get; set; }
    public string Currency { get; set; }
    public string Result { get; set; }
    public string ResultReason { get; set; }
    public string Message { get; set; }
    public decimal? AmountUsed { get; set; }
    public decimal? AmountExtra { get; set; }
    public decimal? AmountTotal { get; set; }
    public decimal? LocalAmount { get; set; }
    public string CardSchemeLabel { get; set; }
    public string CardInputMethod { get; set; }
    /// <summary>
    /// CardInputAttempt, AuthCodeInputMethod, Country, ReplyMessageId, DccSponsor and PrintReceipt
    /// have no counterpart on the response class, so these values are readable only per entry.
    /// </summary>
    public string CardInputAttempt { get; set; }
    public string CardNumber { get; set; }
    public string CardExpiryDate { get; set; }
    public string MerchantId { get; set; }
    public string CurrencyUsed { get; set; }
    public string BankResultCode { get; set; }
    public string TransRefNum { get; set; }
    public string CardFunctionId { get; set; }
    public string CardInvoiceCompanyId { get; set; }
    public string CardInvoiceCompanyName { get; set; }
    public string CardSchemeId { get; set; }
    public string CardSchemeName { get; set; }
    public string EmvTransactionStatusInformation { get; set; }
    public string EmvTerminalVerifResult { get; set; }
    public string EmvApplicationId { get; set; }
    public string EmvCryptogram { get; set; }
    public string EmvCryptogramType { get; set; }
    public string EmvUnpredictableNumber { get; set; }
    public string EmvTerminalId { get; set; }
    public string Country { get; set; }
    public string ReplyMessageId { get; set; }
    public string Token { get; set; }
    public string EmvPinVerified { get; set; }
    public string DccFlag { get; set; }
    public string CardStartDate { get; set; }
    public string CardFunctionName { get; set; }
    public string AcquirerReplyCode { get; set; }
    public string DccSponsor { get; set; }
    public string PrintData1 { get; set; }
    public string PrintData2 { get; set; }
    public string PrintReceipt { get; set; }
    public string CardTrack3Data { get; set; }
    public string PosEnvironment { get; set; }
    public string CardIssueNumber { get; set; }
    public string AvsResult { get; set; }
    public string Cvv2Result { get; set; }
    public string InvoiceId { get; set; }
    public decimal? BinRate { get; set; }
    public decimal? BinAmount { get; set; }
    public string BinCurrency { get; set; }
    public string LocalCurrency { get; set; }
    public decimal? DccMarkup { get; set; }
}
