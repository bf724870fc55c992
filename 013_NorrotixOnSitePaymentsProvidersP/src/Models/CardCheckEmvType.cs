/*
 * Card check EMV types; XmlEnum supplies the hyphenated text, and None serialises empty.
 */
using System;
using System.Xml.Serialization;

namespace Norrotix.OnSitePayments.Providers.Planet3CXml.Models;

[Serializable]
public enum CardCheckEmvType
{
    [XmlEnum("")]
    None,
    [XmlEnum("Card-Terminal-Remove")]
    CardTerminalRemove
}
