/*
 * Holds a reply read from XML by XmlSerializer: the root element Response supplies six header
 * attributes, each other public property binds to a child element of the same name, and the
 * TransactionInquiryList element carries zero or more TransactionData records read into
 * Planet3CXmlTransactionData objects. Element names are matched to property names
 * case-sensitively, so a tag with different casing is not bound and its property keeps its
 * default. Values are kept as raw text or nullable decimals; nothing here parses, converts or
 * validates them further.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Norrotix.OnSitePayments.Providers.Planet3CXml;

namespace Norrotix.OnSitePayments.Providers.Planet3CXml.Models;

[XmlRoot("Response")]
public class Planet3CXmlResponse : Planet3CXmlBase
{
    /// <summary>
    /// XmlSerializer calls this parameterless constructor before filling properties, so a reply
    /// with no TransactionInquiryList element leaves an empty list rather than null, and callers
    /// can iterate it without a null check.
    /// </summary>
    public Planet3CXmlResponse()
    {
        TransactionInquiryList = new List<Planet3CXmlTransactionData>();
    }

    /// <summary>
    /// These six properties come from attributes on the Response element itself, not from child
    /// elements; an attribute missing from the reply leaves its property null.
    /// </summary>
    [XmlAttribute] public string Type { get; set; }

    [XmlAttribute] public string RequesterTransRefNum { get; set; }

    [XmlAttribute] public string RequesterLocationId { get; set; }

    [XmlAttribute] public string PaymentReferenceId { get; set; }

    [XmlAttribute] public string RequestId { get; set; }

    [XmlAttribute] public string SequenceNumber { get; set; }

    public string AcquirerReplyCode { get; set; }
    public string AgreementRef { get; set; }
    /// <summary>
    /// Amounts are nullable so that a missing element stays null and can be told apart from one
    /// that reads 0; element text that is not a valid XML decimal makes deserialization throw
    /// instead of yielding a value.
    /// </summary>
    public decimal? Amount { get; set; }
    public decimal? AmountAuthorized { get; set; }
    public decimal? AmountExtra { get; set; }
    public decimal? AmountTotal { get; set; }
    public decimal? AmountUsed { get; set; }
    public string AttendantId { get; set; }
    public string AVSResult { get; set; }
    public string BankAuthCode { get; set; }
    public string BankResultCode { get; set; }
    public decimal? BinAmount { get; set; }
    public string BinCurrency { get; set; }
    public string BinCurrencyDescription { get; set; }
    public decimal? BinRate { get; set; }
    /// <summary>
    /// Expiry and start dates are kept exactly as the text received, with no format enforced, so
    /// any parsing is left to the code that reads them.
    /// </summary>
    public string CardExpiryDate { get; set; }
    public string CardFunctionId { get; set; }
    public string CardFunctionName { get; set; }
    public string CardholderCity { get; set; }
    public string CardholderCompany { get; set; }
    public string CardholderCountry { get; set; }
    public string CardholderEmail { get; set; }
    public string CardholderLanguage { get; set; }
    public string CardHolderName { get; set; }
    public string CardholderNameFirst { get; set; }
    public string CardholderNameLast { get; set; }
    public string CardholderState { get; set; }
    public string CardholderStreetAddress1 { get; set; }
    public string CardholderStreetAddress2 { get; set; }
    public string CardholderZipCode { get; set; }
    public string CardInputMethod { get; set; }
    public string CardInvoiceCompanyId { get; set; }
    public string CardInvoiceCompanyName { get; set; }
    public string CardIssueNumber { get; set; }
    public string CardNumber { get; set; }
    public string CardNumberEncrypted { get; set; }
    public string CardSchemeId { get; set; }
    public string CardSchemeLabel { get; set; }
    public string CardSchemeName { get; set; }
    public string CardStartDate { get; set; }
    public string CardTrack1Data { get; set; }
    public string CardTrack2Data { get; set; }
    public string CardTrack3Data { get; set; }
    public string COFIndicator { get; set; }
    public string Currency { get; set; }
    public string CurrencyUsed { get; set; }
    public string CVV { get; set; }
    public string CVV2Result { get; set; }
    public string DCCFlag { get; set; }
    public decimal? DCCMarkup { get; set; }
    public string EftAuthorizationType { get; set; }
    public string EftSettlementType { get; set; }
    public string SignatureRequired { get; set; }
    public string EmvApplicationId { get; set; }
    public string EmvAuthorized { get; set; }
    public string EmvCryptogram { get; set; }
    public string EmvCryptogramType { get; set; }
    public string EmvIssuerAuthentificationData { get; set; }
    public string EmvPinVerified { get; set; }
    public string EmvScenarioId { get; set; }
    public string EmvTerminalId { get; set; }
    public string EmvTerminalIdManufacturer { get; set; }
    public string EmvTerminalMessage { get; set; }
    public string EmvTerminalVerifResult { get; set; }
    public string EmvTrack2Equivalent { get; set; }
    public string EmvTransactionStatusInformation { get; set; }
    public string EmvUnpredictableNumber { get; set; }
    public string InvoiceId { get; set; }
    public string KsnCardData { get; set; }
    public decimal? LocalAmount { get; set; }
    public string LocalCurrency { get; set; }
    public string MarketData { get; set; }
    public string MerchantId { get; set; }
    public string Message { get; set; }
    public string MITTYpe { get; set; }
    public string OriginalRTRN { get; set; }
    public string PosEnvironment { get; set; }
    public string PrintData1 { get; set; }
    public string PrintData2 { get; set; }
    public string Result { get; set; }
    public string ResultReason { get; set; }
    public string SCATransRef { get; set; }
    public string Status { get; set; }
    public string StatusCode { get; set; }
    public string StatusMessage { get; set; }
    public string UserData1 { get; set; }
    public string UserData2 { get; set; }
    public string UserData3 { get; set; }
    public string UserData4 { get; set; }
    public string TdsAuthentResultCode { get; set; }
    public string TdsAuthentIndicator { get; set; }
    public string TdsAuthentCryptogram { get; set; }
    public string TdsTransIdentifier { get; set; }
    public string TdsVersion { get; set; }
    /// <summary>
    /// Kept as plain text here, unlike the request's TimeStamp, which is built from the local clock
    /// when the request object is created.
    /// </summary>
    public string TimeStamp { get; set; }
    public string Token { get; set; }
    public string TransInitiator { get; set; }
    public string TransRefNum { get; set; }
    public string ZoneId { get; set; }
    public string EftType { get; set; }

    /// <summary>
    /// XmlArray names the wrapper element and XmlArrayItem names each child, so every
    /// TransactionData inside TransactionInquiryList becomes one list entry, in the order the reply
    /// lists them.
    /// </summary>
    [XmlArray("TransactionInquiryList")]
    [XmlArrayItem("TransactionData")]
    public List<Planet3CXmlTransactionData> TransactionInquiryList { get; set; }
}
