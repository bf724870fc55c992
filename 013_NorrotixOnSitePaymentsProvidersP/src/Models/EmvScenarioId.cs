/*
 * EMV scenario identifiers serialised as two-letter codes; with no None member, the default value
 * is DirectTerminal, written as DT.
 */
using System;
using System.Xml.Serialization;

namespace Norrotix.OnSitePayments.Providers.Planet3CXml.Models;

[Serializable]
public enum EmvScenarioId
{
    [XmlEnum("DT")]
    DirectTerminal,
    [XmlEnum("DU")]
    DirectUnique,
    [XmlEnum("DL")]
    DirectList
}
