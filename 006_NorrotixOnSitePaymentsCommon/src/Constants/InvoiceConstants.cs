/*
 * Holds one shared constant, an underscore used as the invoice separator.
 */
namespace Norrotix.OnSitePayments.Common.Constants;

public static class InvoiceConstants
{
    public const string InvoiceSeparator = "_";
}
