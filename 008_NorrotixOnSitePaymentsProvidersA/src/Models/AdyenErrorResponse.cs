using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Adyen.Models;

/// <summary>
/// Error body; Errors stays null when the "errors" key is absent.
/// </summary>
public class AdyenErrorResponse
{
    /// <summary>
    /// The transaction's service Id.
    /// </summary>
    [JsonPropertyName("ServiceID")]
    public string? ServiceId { get; init; }
    
    /// <summary>
    /// Error list
    /// </summary>
    [JsonPropertyName("errors")]
    public List<string>? Errors { get; init; }
}
