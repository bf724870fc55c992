/*
 * Builds the Request document sent to the payment server, either a completion of an earlier
 * authorization or a top-up re-authorization, from the configuration, an incoming request and a
 * sequence number supplied by the caller.
 */
using System;
using System.Xml.Serialization;
using Norrotix.OnSitePayments.Providers.Planet3CXml.Constants;

namespace Norrotix.OnSitePayments.Providers.Planet3CXml.Models;

[XmlRoot("Request")]
public class PlanetFeServerRequest : Planet3CXmlBase
{
    /// <summary>
    /// These defaults make a parameterless instance a settlement request with an empty sequence
    /// number.
    /// </summary>
    [XmlAttribute] public RequestType Type { get; set; } = RequestType.EftSettlementEmv;

    [XmlAttribute] public string SequenceNumber { get; set; } = "";


    private const string DefaultAuthCodeInputMethod = "A";


    public PlanetFeServerRequest()
    {
    }

    public PlanetFeServerRequest(Contracts.Configuration.Planet3CXmlConfiguration config,
        Contracts.Payment.AuthorizationCaptureRequest opsRequest, string sequenceId)
    {
        EftSettlementType = EftSettlementType.Completion;
        Type = RequestType.EftSettlementEmv;
        RequesterTransRefNum = opsRequest.OriginalReference;
        RequesterLocationId = config.LocationId;
        AuthCodeInputMethod = DefaultAuthCodeInputMethod;
        BankAuthCode = opsRequest.BankAuthCode;
        SequenceNumber = sequenceId;
        // The tip is added to the captured amount, so a transaction of 20 with a tip of 3.5 gives
        // 23.5; each operand is cast to decimal before adding.
        Amount = (decimal)opsRequest.TransactionAmount + (decimal)opsRequest.TipAmount;
    }


    public PlanetFeServerRequest(Contracts.Configuration.Planet3CXmlConfiguration config,
        Contracts.Payment.AuthorizationReAuthRequest opsRequest, string sequenceId)
    {
        EftAuthorizationType = EftAuthorizationType.TopUp;
        // Unlike the capture constructor, this leaves AuthCodeInputMethod and BankAuthCode null,
        // and XmlSerializer omits null strings, so those elements are not sent.
        Type = RequestType.EftAuthorizationEmv;
        RequesterTransRefNum = opsRequest.OriginalReference;
        RequesterLocationId = config.LocationId;
        Amount = (decimal)opsRequest.TransactionAmount;
        SequenceNumber = sequenceId;
    }

    [XmlAttribute] public string RequesterLocationId { get; set; }

    [XmlAttribute] public string RequesterTransRefNum { get; set; }

    /// <summary>
    /// Being non-nullable, Amount, AmountExtra and both enum properties always hold a value;
    /// AmountExtra is 0 because neither constructor sets it.
    /// </summary>
    [XmlElement] public decimal Amount { get; set; }

    [XmlElement] public decimal AmountExtra { get; set; }

    [XmlElement] public EftSettlementType EftSettlementType { get; set; }

    [XmlElement] public EftAuthorizationType EftAuthorizationType { get; set; }

    [XmlElement] public string Token { get; set; }

    [XmlElement] public string AuthCodeInputMethod { get; set; }

    [XmlElement] public string BankAuthCode { get; set; }

    /// <summary>
    /// Stamped from the local clock when the object is created, as fourteen digits running from
    /// year to second.
    /// </summary>
    [XmlElement] public string TimeStamp { get; set; } = $"{DateTime.Now:yyyyMMddHHmmss}";
}
