using Norrotix.OnSitePayments.Contracts.Payment;

namespace Norrotix.OnSitePayments.Service.TransactionSync
{
    /// <summary>
    /// Payload for failed GPS refund transactions that need to be processed during transaction sync
    /// Contains the refund request that originally failed to be saved to GPS
    /// </summary>
    public record GpsRefundFailedPayload(RefundRequest RefundRequest);
}
