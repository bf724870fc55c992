using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Adyen.Models;

/// <summary>
/// Wraps the message under the "SaleToPOIRequest" key so the serialized JSON has that top-level
/// name.
/// </summary>
public class AdyenDisplayRequestWrapper
{
    /// <summary>
    /// The WIP display request to display for the consumer
    /// </summary>
    [JsonPropertyName("SaleToPOIRequest")]
    public AdyenPaymentRequestMessage SaleToPoiRequest { get; set; } = default!;
}
