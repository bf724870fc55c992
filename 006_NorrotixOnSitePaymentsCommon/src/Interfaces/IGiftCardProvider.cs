using Norrotix.OnSitePayments.Contracts.GiftCard;

namespace Norrotix.OnSitePayments.Common.Interfaces;

/// <summary>
/// A gift card (stored value) provider, as the gift card service calls it.
/// </summary>
public interface IGiftCardProvider
{
    Task<ActivateResponse> ActivateAsync(ActivateRequest request);
    Task<BalanceInquiryResponse> BalanceInquiryAsync(BalanceInquiryRequest request);
    Task<ReloadResponse> ReloadAsync(ReloadRequest request);
    Task<SaleResponse> SaleAsync(SaleRequest request);
    Task<SaleReversalResponse> SaleReversalAsync(SaleReversalRequest request);
    Task<RefundResponse> RefundAsync(RefundRequest request);
    Task<RefundReversalResponse> RefundReversalAsync(RefundReversalRequest request);
}
