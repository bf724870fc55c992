/*
 * XmlSerializer writes this type as a POSRequest root element carrying a lane ID and a request
 * type that defaults to CardRead. The lane is filled from configuration when the configuration
 * constructor is used.
 */
using System.Xml.Serialization;
using Norrotix.OnSitePayments.Contracts.Configuration;

namespace Norrotix.OnSitePayments.Providers.FreedomPay.Models
{
    [XmlRoot("POSRequest")]
    public class FreedomPayCardReadRequest
    {
        [XmlElement] public string LaneId { get; set; }
        [XmlElement] public RequestType RequestType { get; set; } = RequestType.CardRead;
        
        /// <summary>
        /// XmlSerializer needs a parameterless constructor to create the type.
        /// </summary>
        public FreedomPayCardReadRequest() {}

        public FreedomPayCardReadRequest(FreedomPayConfiguration config)
        {
            SetLaneId(config);
        }

        /// <summary>
        /// For any other communication type LaneId stays null, and XmlSerializer then omits the
        /// LaneId element.
        /// </summary>
        internal void SetLaneId(FreedomPayConfiguration config)
        {
            // USB-connected devices use lane 1
            if (config.FccConfiguration.FccClient.DeviceCommunicationType == FreewayCommerceConnectClientConfiguration.Types.DeviceCommunicationType.Usb)
            {
                LaneId = "1";
            }
        }
    }
}
