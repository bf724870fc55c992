using Norrotix.OnSitePayments.Contracts.Payment;

namespace Norrotix.OnSitePayments.Common.Models;

/// <summary>
/// The card and processor details a provider keeps from a terminal result for GPS.
/// </summary>
public abstract class ProviderResponseDetails
{
    public string? EntryMode { get; set; }
    public bool DccUsed { get; set; }
    public string? ProcessorResponseMessage { get; set; }
    public string? TransactionDateTime { get; set; }
    public string? TransactionReference { get; set; }
    public string? ProviderPaymentToken { get; set; }
    public string? PaymentType { get; set; }
    public string? CardSchemeName { get; set; }
}

/// <summary>
/// A provider's sale result: the contract response and the card details kept for GPS.
/// </summary>
public class ProviderSaleResponse : ProviderResponseDetails
{
    public SaleResponse SaleResponse { get; set; } = new();
}

/// <summary>
/// A provider's authorization result, with the same card details as a sale.
/// </summary>
public class ProviderAuthorizationResponse : ProviderResponseDetails
{
    public AuthorizationResponse AuthorizationResponse { get; set; } = new();
    public string? AuthorizationData { get; set; }
}

/// <summary>
/// A provider's transaction inquiry result, with the card details GPS needs.
/// </summary>
public class ProviderTransactionInquiryResponse : ProviderResponseDetails
{
    public TransactionInquiryResponse TransactionInquiryResponse { get; set; } = new();
    public string? CardExpiryMonth { get; set; }
    public string? CardExpiryYear { get; set; }
    public string? AccountNumber { get; set; }
    public string? AuthorizationData { get; set; }
}
