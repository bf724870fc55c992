/*
 * Settlement subtypes; XmlEnum supplies the text written to XML, so SaleReversal becomes
 * Sale-Reversal, and Completion and CompletionTerminal stay distinct values.
 */
using System;
using System.Xml.Serialization;

namespace Norrotix.OnSitePayments.Providers.Planet3CXml.Models;

[Serializable]
public enum EftSettlementType
{
    [XmlEnum("")]
    None,
    [XmlEnum("Sale-Terminal")]
    SaleTerminal,
    [XmlEnum("Refund-Terminal")]
    RefundTerminal,
    [XmlEnum("Completion-Terminal")]
    CompletionTerminal,
    [XmlEnum("Completion")]
    Completion,
    [XmlEnum("Sale-Reversal")]
    SaleReversal,
    [XmlEnum("Refund-Reversal")]
    RefundReversal,
    [XmlEnum("Completion-Reversal")]
    CompletionReversal
}
