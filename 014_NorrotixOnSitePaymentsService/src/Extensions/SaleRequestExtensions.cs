/*
 * Decides whether a sale carries enough GPS subsequent-payment data and whether to redo it through
 * the provider.
 */
using Norrotix.OnSitePayments.Common.Extensions;
using Norrotix.OnSitePayments.Contracts.Payment;

namespace Norrotix.OnSitePayments.Service.Extensions;

public static class SaleRequestExtensions
{
    /// <summary>
    /// Needs a customer id plus at least one of payment reference or offline auth id.
    /// </summary>
    public static bool IsValidGpsRequest(this SaleRequest saleRequest)
    {
        return saleRequest.GpsSubsequentPaymentRequest is not null &&
               !string.IsNullOrWhiteSpace(saleRequest.GpsSubsequentPaymentRequest.CustomerId) &&
               (!string.IsNullOrWhiteSpace(saleRequest.GpsSubsequentPaymentRequest.PaymentReference) ||
                !string.IsNullOrWhiteSpace(saleRequest.GpsSubsequentPaymentRequest.OfflineAuthId));
    }

    /// <summary>
    /// A null response counts as not approved through the ?? false default.
    /// </summary>
    public static bool ShouldFallbackToProviderSale(this SaleRequest saleRequest,
        SaleResponse? saleResponse) =>
        !string.IsNullOrWhiteSpace(saleRequest.PaymentToken) &&
        !(saleResponse?.Result.IsApproved() ?? false);
}
