/*
 * Request model for a card check on the terminal, written through Planet3CXmlBase. The terminal
 * and location ids come from configuration, and the root carries the Type, SequenceNumber and
 * RequesterTransRefNum attributes with fixed defaults.
 */
using System.Xml.Serialization;

using Norrotix.OnSitePayments.Common;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Providers.Planet3CXml.Constants;

namespace Norrotix.OnSitePayments.Providers.Planet3CXml.Models
{
    [XmlRoot("Request")]
    public class Planet3CXmlCardReadRequest : Planet3CXmlBase
    {
        public Planet3CXmlCardReadRequest()
        {
        }

        /// <summary>
        /// Only the two ids come from configuration; every other property keeps its default.
        /// </summary>
        public Planet3CXmlCardReadRequest(Planet3CXmlConfiguration config, PaymentConfiguration paymentConfig)
        {
            EmvTerminalId = paymentConfig.TerminalId;
            RequesterLocationId = config.LocationId;
        }

        [XmlElement]
        public string? EmvTerminalId { get; set; }

        [XmlAttribute]
        public string? RequesterLocationId { get; set; }

        [XmlAttribute]
        public RequestType Type { get; set; } = RequestType.CardCheckEmv;

        [XmlAttribute]
        public string SequenceNumber { get; set; } = "1";

        [XmlAttribute]
        public string RequesterTransRefNum { get; set; } = "";

        /// <summary>
        /// Written as a child element named Type, separate from the Type attribute on the root.
        /// </summary>
        [XmlElement("Type")]
        public CardCheckEmvType CardReadType { get; set; } = CardCheckEmvType.CardTerminalRemove;
    }
}
