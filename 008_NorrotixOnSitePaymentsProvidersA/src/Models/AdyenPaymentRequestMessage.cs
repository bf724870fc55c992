using Adyen.Model.TerminalApi;

namespace Norrotix.OnSitePayments.Providers.Adyen.Models;

/// <summary>
/// Request body with one slot per request kind; only ReversalRequest is declared nullable, the
/// others are marked non-null with default!.
/// </summary>
public class AdyenPaymentRequestMessage
{
    /// <summary>
    /// Request header fields
    /// </summary>
    public MessageHeader MessageHeader { get; set; } = default!;
    
     /// <summary>
    /// Payment request
    /// </summary>
    public PaymentRequest PaymentRequest { get; set; } = default!;
    
    /// <summary>
    /// Payment reversal request.
    /// </summary>
    public ReversalRequest? ReversalRequest { get; set; }
    
    /// <summary>
    /// Gets or sets TransactionStatusRequest.
    /// </summary>
    public TransactionStatusRequest TransactionStatusRequest { get; set; } = default!;
    
    /// <summary>
    /// Gets or sets AbortRequest.
    /// </summary>
    public AbortRequest AbortRequest { get; set; } = default!;

    /// <summary>
    /// Gets or sets DisplayRequest.
    /// </summary>
    public DisplayRequest DisplayRequest { get; set; } = default!;
}
