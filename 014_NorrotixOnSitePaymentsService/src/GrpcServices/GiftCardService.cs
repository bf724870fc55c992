/*
 * Exposes gift card operations over gRPC. Each of the seven handlers checks the fields of its
 * request with GrpcGuard, then passes that same request object to the injected IGiftCardProvider
 * and returns the provider's response unchanged. No state is kept between calls apart from the
 * provider reference set in the constructor. Activate, BalanceInquiry, Reload and Sale require a
 * card number. SaleReversal, Refund and RefundReversal treat the card number as optional and
 * instead check PaymentReference whenever ProviderTransactionDetails is present. In every handler,
 * optional text fields are length-checked only when non-empty.
 */
using Norrotix.OnSitePayments.Common.Grpc;
using Norrotix.OnSitePayments.Common.Interfaces;
using Norrotix.OnSitePayments.Contracts.GiftCard;
using Norrotix.OnSitePayments.Service.Attributes;
using Norrotix.OnSitePayments.Service.Authorization;
using Grpc.Core;

namespace Norrotix.OnSitePayments.Service.GrpcServices;

/// <summary>
/// Represents the gift card gRPC service implementation.
/// This class handles gift card related gRPC requests.
/// </summary>
[GrpcService]
[BasicAuthorization]
public class GiftCardService : GiftCardContract.GiftCardContractBase
{
    #region Fields/Constructors

    /// <summary>
    /// Provider that carries out the gift card work. Every handler delegates to it after
    /// validation, and the field is readonly, so it stays the instance passed to the constructor.
    /// </summary>
    private readonly IGiftCardProvider _giftCardProvider;

    /// <summary>
    /// Initializes a new instance of the <see cref="GiftCardService"/> class.
    /// </summary>
    /// <param name="giftCardProvider">The gift card provider.</param>
    public GiftCardService(IGiftCardProvider giftCardProvider)
    {
        _giftCardProvider = giftCardProvider;
    }

    #endregion

    #region Public Methods

    public override async Task<ActivateResponse> Activate(ActivateRequest request, ServerCallContext context)
    {
        // Validate Request
        GrpcGuard.IsNotNullOrWhiteSpace(request.CardNumber, "CardNumber");
        // The previous guard rejects whitespace-only values, but this length check counts every
        // character. A 50-character card number passes, while a 51-character one fails here.
        GrpcGuard.HasLengthInRange(request.CardNumber, 1, 50, "CardNumber");
        // Presence is checked before value, so the greater-than-zero guard only sees an Amount
        // that passed the null check. A zero or negative amount is not accepted.
        GrpcGuard.IsNotNull(request.Amount, "Amount");
        GrpcGuard.IsGreaterThanZero(request.Amount, "Amount");

        // Pin is optional, and a null or empty Pin skips the check entirely, so the lower bound of
        // 1 never rejects. An 11-character Pin fails, while a Pin of a single space passes with
        // length 1.
        if (!string.IsNullOrEmpty(request.Pin))
        {
            GrpcGuard.HasLengthInRange(request.Pin, 1, 10, "Pin");
        }

        // Execute
        var response = await _giftCardProvider.ActivateAsync(request);

        // The provider's response goes back to the caller as is; nothing is added or filtered
        // here.
        return response;
    }

    /// <summary>
    /// BalanceInquiry is the only card-number handler without an Amount, so only the card number
    /// and the optional Pin are checked.
    /// </summary>
    public override async Task<BalanceInquiryResponse> BalanceInquiry(BalanceInquiryRequest request, ServerCallContext context)
    {
        // Validate Request
        GrpcGuard.IsNotNullOrWhiteSpace(request.CardNumber, "CardNumber");
        GrpcGuard.HasLengthInRange(request.CardNumber, 1, 50, "CardNumber");

        if (!string.IsNullOrEmpty(request.Pin))
        {
            GrpcGuard.HasLengthInRange(request.Pin, 1, 10, "Pin");
        }

        // Execute
        var response = await _giftCardProvider.BalanceInquiryAsync(request);

        return response;
    }

    /// <summary>
    /// Reload applies the same checks as Activate before calling ReloadAsync.
    /// </summary>
    public override async Task<ReloadResponse> Reload(ReloadRequest request, ServerCallContext context)
    {
        // Validate Request
        GrpcGuard.IsNotNullOrWhiteSpace(request.CardNumber, "CardNumber");
        GrpcGuard.HasLengthInRange(request.CardNumber, 1, 50, "CardNumber");
        GrpcGuard.IsNotNull(request.Amount, "Amount");
        GrpcGuard.IsGreaterThanZero(request.Amount, "Amount");

        if (!string.IsNullOrEmpty(request.Pin))
        {
            GrpcGuard.HasLengthInRange(request.Pin, 1, 10, "Pin");
        }

        // Execute
        var response = await _giftCardProvider.ReloadAsync(request);

        return response;
    }

    public override async Task<SaleResponse> Sale(SaleRequest request, ServerCallContext context)
    {
        // Validate Request
        GrpcGuard.IsNotNullOrWhiteSpace(request.CardNumber, "CardNumber");
        GrpcGuard.HasLengthInRange(request.CardNumber, 1, 50, "CardNumber");
        GrpcGuard.IsNotNull(request.Amount, "Amount");
        GrpcGuard.IsGreaterThanZero(request.Amount, "Amount");

        if (!string.IsNullOrEmpty(request.Pin))
        {
            GrpcGuard.HasLengthInRange(request.Pin, 1, 10, "Pin");
        }

        // Reference is optional like Pin but may be up to 100 characters long; Sale is the only
        // handler here that checks it.
        if (!string.IsNullOrEmpty(request.Reference))
        {
            GrpcGuard.HasLengthInRange(request.Reference, 1, 100, "Reference");
        }

        // Execute
        var response = await _giftCardProvider.SaleAsync(request);

        return response;
    }

    /// <summary>
    /// No card number is required here, and no check demands either a card number or
    /// ProviderTransactionDetails. A request carrying only a positive Amount therefore passes every
    /// guard in this handler.
    /// </summary>
    public override async Task<SaleReversalResponse> SaleReversal(SaleReversalRequest request, ServerCallContext context)
    {
        // Validate Request
        GrpcGuard.IsNotNull(request.Amount, "Amount");
        GrpcGuard.IsGreaterThanZero(request.Amount, "Amount");

        // The details object itself is optional. Once it is present, its PaymentReference must be
        // non-whitespace and at most 100 characters.
        if (request.ProviderTransactionDetails is not null)
        {
            GrpcGuard.IsNotNullOrWhiteSpace(request.ProviderTransactionDetails.PaymentReference, "PaymentReference");
            GrpcGuard.HasLengthInRange(request.ProviderTransactionDetails.PaymentReference, 1, 100, "PaymentReference");
        }

        // When supplied, the card number follows the same 1-to-50 length rule as in Activate; an
        // empty string skips the check.
        if (!string.IsNullOrEmpty(request.CardNumber))
        {
            GrpcGuard.HasLengthInRange(request.CardNumber, 1, 50, "CardNumber");
        }

        if (!string.IsNullOrEmpty(request.Pin))
        {
            GrpcGuard.HasLengthInRange(request.Pin, 1, 10, "Pin");
        }

        // Execute
        var response = await _giftCardProvider.SaleReversalAsync(request);

        return response;
    }

    /// <summary>
    /// Refund repeats the SaleReversal validation pattern and differs only in request type and
    /// provider method.
    /// </summary>
    public override async Task<RefundResponse> Refund(RefundRequest request, ServerCallContext context)
    {
        // Validate Request
        GrpcGuard.IsNotNull(request.Amount, "Amount");
        GrpcGuard.IsGreaterThanZero(request.Amount, "Amount");

        if (request.ProviderTransactionDetails is not null)
        {
            GrpcGuard.IsNotNullOrWhiteSpace(request.ProviderTransactionDetails.PaymentReference, "PaymentReference");
            GrpcGuard.HasLengthInRange(request.ProviderTransactionDetails.PaymentReference, 1, 100, "PaymentReference");
        }

        if (!string.IsNullOrEmpty(request.CardNumber))
        {
            GrpcGuard.HasLengthInRange(request.CardNumber, 1, 50, "CardNumber");
        }

        if (!string.IsNullOrEmpty(request.Pin))
        {
            GrpcGuard.HasLengthInRange(request.Pin, 1, 10, "Pin");
        }

        // Execute
        var response = await _giftCardProvider.RefundAsync(request);

        return response;
    }

    /// <summary>
    /// RefundReversal uses the same optional card number, Pin and payment reference rules as
    /// SaleReversal and Refund.
    /// </summary>
    public override async Task<RefundReversalResponse> RefundReversal(RefundReversalRequest request, ServerCallContext context)
    {
        // Validate Request
        GrpcGuard.IsNotNull(request.Amount, "Amount");
        GrpcGuard.IsGreaterThanZero(request.Amount, "Amount");

        if (request.ProviderTransactionDetails is not null)
        {
            GrpcGuard.IsNotNullOrWhiteSpace(request.ProviderTransactionDetails.PaymentReference, "PaymentReference");
            GrpcGuard.HasLengthInRange(request.ProviderTransactionDetails.PaymentReference, 1, 100, "PaymentReference");
        }

        if (!string.IsNullOrEmpty(request.CardNumber))
        {
            GrpcGuard.HasLengthInRange(request.CardNumber, 1, 50, "CardNumber");
        }

        if (!string.IsNullOrEmpty(request.Pin))
        {
            GrpcGuard.HasLengthInRange(request.Pin, 1, 10, "Pin");
        }

        // Execute
        var response = await _giftCardProvider.RefundReversalAsync(request);

        return response;
    }

    #endregion
}
