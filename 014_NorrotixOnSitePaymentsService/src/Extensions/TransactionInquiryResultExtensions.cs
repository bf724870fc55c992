/*
 * Treats both Approved and Partial inquiry results as approved; any other result value returns
 * false.
 */
using Norrotix.OnSitePayments.Contracts.Payment;

namespace Norrotix.OnSitePayments.Service.Extensions;

public static class TransactionInquiryResultExtensions
{
    public static bool IsApproved(this TransactionInquiryResponse.Types.TransactionInquiryResult approvalResult) => approvalResult is 
        TransactionInquiryResponse.Types.TransactionInquiryResult.Approved or 
        TransactionInquiryResponse.Types.TransactionInquiryResult.Partial;
}
