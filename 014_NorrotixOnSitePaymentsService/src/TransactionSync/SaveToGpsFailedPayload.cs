using Norrotix.OnSitePayments.Common.Models;
using Norrotix.OnSitePayments.Contracts.Payment;

namespace Norrotix.OnSitePayments.Service.TransactionSync
{
    /// <summary>
    /// Payload for "SaveToGpsFailed" transaction type.
    /// </summary>
    public record SaveToGpsFailedPayload(SaleRequest SaleRequest, ProviderSaleResponse ProviderSaleResponse, string OfflineAuthId);
}
