using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Adyen.Models;

/// <summary>
/// Additional response details; every field is nullable because any of them may be missing from the
/// payload.
/// </summary>
public class AdyenAdditionalResponse
{
    /// <summary>
    /// The additional data object in the additionalResponse.
    /// </summary>
    [JsonPropertyName("additionalData")]
    public AdyenAdditionalData? AdditionalData { get; init; }
    
    /// <summary>
    /// Descriptive message of the refusal reason.
    /// </summary>
    [JsonPropertyName("message")]
    public string? Message { get; init; }
    
    /// <summary>
    /// Refusal Reason
    /// </summary>
    [JsonPropertyName("refusalReason")]
    public string? RefusalReason { get; init; }

    /// <summary>
    /// The store reference.
    /// </summary>
    [JsonPropertyName("store")]
    public string? Store { get; init; }
}
