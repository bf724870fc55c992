/*
 * Describes a device-information request used to query the payment device. The lane id is set to 1
 * only when the configured device link is USB; otherwise it stays null and is not written.
 */
using System.Xml.Serialization;
using Norrotix.OnSitePayments.Contracts.Configuration;

namespace Norrotix.OnSitePayments.Providers.FreedomPay.Models
{
    [XmlRoot("POSRequest")]
    public class FreedomPayPingRequest
    {
        [XmlElement]
        public string LaneId { get; set; }

        [XmlElement]
        public RequestType RequestType { get; set; } = RequestType.SupportDeviceInfo;

        public FreedomPayPingRequest() { }

        public FreedomPayPingRequest(FreedomPayConfiguration config)
        {
            SetLaneId(config);
        }

        internal void SetLaneId(FreedomPayConfiguration config)
        {
            if (config.FccConfiguration.FccClient.DeviceCommunicationType ==
                FreewayCommerceConnectClientConfiguration.Types.DeviceCommunicationType.Usb)
                LaneId = "1";
        }
    }
}
