/*
 * Serializes to Y or N; NotSet, the zero default, writes empty text.
 */
using System;
using System.Xml.Serialization;

namespace Norrotix.OnSitePayments.Providers.FreedomPay.Models;

[Serializable]
public enum YesNoFlag
{
    [XmlEnum("")]
    NotSet,
    [XmlEnum("N")]
    No,
    [XmlEnum("Y")]
    Yes
}
