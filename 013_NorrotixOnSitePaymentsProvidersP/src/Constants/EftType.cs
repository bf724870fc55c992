/*
 * EFT type values; XmlEnum sets the serialised text, and None writes an empty string.
 */
using System;
using System.Xml.Serialization;

namespace Norrotix.OnSitePayments.Providers.Planet3CXml.Constants;

[Serializable]
public enum EftType
{
    [XmlEnum("")]
    None,
    [XmlEnum("Last")]
    Last,
    [XmlEnum("Status")]
    Status,
    [XmlEnum("List")]
    List
}
