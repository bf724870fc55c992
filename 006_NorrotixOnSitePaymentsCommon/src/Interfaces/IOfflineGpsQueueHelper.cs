using Norrotix.OnSitePayments.Common.Models;
using Norrotix.OnSitePayments.Contracts.Payment;

namespace Norrotix.OnSitePayments.Common.Interfaces;

/// <summary>
/// Keeps transactions that could not reach GPS for a later retry.
/// </summary>
public interface IOfflineGpsQueueHelper
{
    Task SaveProvisionalApprovalToOfflineQueueAsync(SaleRequest request, ProviderSaleResponse providerSaleResponse, GpsPaymentTransactionDetails gpsResponse);
    Task SaveGpsFailureToOfflineQueueAsync(SaleRequest request, ProviderSaleResponse providerSaleResponse, GpsPaymentTransactionDetails gpsResponse);
    Task<bool> SaveGpsRefundFailureToOfflineQueueAsync(RefundRequest request);
}
