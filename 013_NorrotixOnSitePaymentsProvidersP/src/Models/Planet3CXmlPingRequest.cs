/*
 * Status-check request for the terminal. Unlike the other request models, it does not derive from
 * Planet3CXmlBase, so the standard XmlSerializer mapping writes it: enum names come from XmlEnum
 * attributes and null strings are omitted.
 */
using System;
using System.Xml.Serialization;

using Norrotix.OnSitePayments.Common;
using Norrotix.OnSitePayments.Contracts.Configuration;
using Norrotix.OnSitePayments.Providers.Planet3CXml.Constants;

namespace Norrotix.OnSitePayments.Providers.Planet3CXml.Models
{
    [XmlRoot("Request")]
    public class Planet3CXmlPingRequest
    {
        public Planet3CXmlPingRequest()
        {
        }

        public Planet3CXmlPingRequest(Planet3CXmlConfiguration config, PaymentConfiguration paymentConfig, bool isPedOnlineToHostCheck)
        {
            Type = RequestType.CheckStatus;
            StatusType = null;
            SequenceNumber = "1";
            RequesterTransRefNum = "";
            // Command stays an empty string unless the host line is to be checked, and the
            // standard serializer still writes an empty Command element.
            if (isPedOnlineToHostCheck)
            {
                Command = "CheckLine";
            }

            EmvTerminalId = paymentConfig.TerminalId;
            RequesterLocationId = config.LocationId;
        }

        /// <summary>
        /// Local time at creation, in the same 14-digit format as the payment request.
        /// </summary>
        [XmlElement]
        public string TimeStamp { get; set; } = $"{DateTime.Now:yyyyMMddHHmmss}";

        [XmlElement]
        public string Command { get; set; } = string.Empty;

        [XmlAttribute]
        public RequestType Type { get; set; }

        /// <summary>
        /// This property and the other uninitialized strings are null after the parameterless
        /// constructor.
        /// </summary>
        [XmlAttribute]
        public string SequenceNumber { get; set; }

        [XmlAttribute]
        public string RequesterLocationId { get; set; }

        [XmlAttribute]
        public string RequesterTransRefNum { get; set; }

        [XmlElement]
        public string? StatusType { get; set; }

        [XmlElement]
        public string EmvTerminalId { get; set; }
    }
}
