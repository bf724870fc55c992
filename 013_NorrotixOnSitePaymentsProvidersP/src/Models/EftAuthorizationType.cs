/*
 * Authorization subtypes; XmlEnum supplies the text written to XML, so PreAuthTerminal becomes
 * PreAuth-Terminal, while None writes an empty string.
 */
using System;
using System.Xml.Serialization;

namespace Norrotix.OnSitePayments.Providers.Planet3CXml.Models;

[Serializable]
public enum EftAuthorizationType
{
    [XmlEnum("")]
    None,
    [XmlEnum("TopUp")]
    TopUp,
    [XmlEnum("PreAuth-Terminal")]
    PreAuthTerminal,
    [XmlEnum("PreAuth-Reversal")]
    PreAuthReversal,
    [XmlEnum("TopUp-Reversal")]
    TopUpReversal,
    [XmlEnum("PreAuth-BankReversal")]
    PreAuthBankReversal
}
