/*
 * Lists request kinds whose XML text matches each member name, except None, which serializes as an
 * empty string.
 */
using System;
using System.Xml.Serialization;

namespace Norrotix.OnSitePayments.Providers.FreedomPay.Models;
[Serializable]
public enum RequestType
{
    /// <summary>
    /// Empty text maps to None, so deserializing an empty value yields None instead of failing.
    /// </summary>
    [XmlEnum("")]
    None,
    [XmlEnum("SupportDeviceInfo")]
    SupportDeviceInfo,
    [XmlEnum("Sale")]
    Sale,
    [XmlEnum("Refund")]
    Refund,
    [XmlEnum("Void")]
    Void,
    [XmlEnum("Auth")]
    Auth,
    [XmlEnum("Capture")]
    Capture,
    [XmlEnum("Abort")]
    Abort,
    [XmlEnum("Cancel")]
    Cancel,
    [XmlEnum("GetReplayStatus")]
    GetReplayStatus,
    [XmlEnum("CardRead")]
    CardRead,
}
