using Norrotix.OnSitePayments.Contracts.Payment;

namespace Norrotix.OnSitePayments.Common.Extensions;

public static class ApprovalResultExtensions
{
    /// <summary>
    /// Both Approved and Partial count as approved; every other result does not.
    /// </summary>
    public static bool IsApproved(this ApprovalResult approvalResult)
    {
        return
            (ApprovalResult.Approved == approvalResult) ||
            (ApprovalResult.Partial == approvalResult);
    }
}
