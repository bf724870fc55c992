/*
 * Three single-letter codes; with no XmlEnum attributes, XmlSerializer writes member names
 * unchanged.
 */
namespace Norrotix.OnSitePayments.Providers.FreedomPay.Models;
public enum Level3SaleCode
{
    S,
    R,
    L,
}
