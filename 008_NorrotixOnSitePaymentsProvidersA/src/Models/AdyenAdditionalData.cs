using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Adyen.Models;

/// <summary>
/// Selected entries of the additionalData object, bound by their exact JSON keys; a key absent from
/// the payload leaves its property null.
/// </summary>
public class AdyenAdditionalData
{
    /// <summary>
    /// Authorisation response code returned from Adyen.
    /// </summary>
    [JsonPropertyName("acquirerResponseCode")]
    public string? AcquirerResponseCode { get; init; }
    
    /// <summary>
    /// Offline Authorisation response code.
    /// </summary>
    [JsonPropertyName("offline")]
    public string? Offline { get; init; }
    
    /// <summary>
    /// Recurring Detail Reference returned by Adyen
    /// </summary>
    [JsonPropertyName("recurring.recurringDetailReference")]
    public string? RecurringDetailReference { get; init; }
    
    /// <summary>
    /// Dcc Converted amount value
    /// </summary>
    [JsonPropertyName("dcc.converted.amount.value")]
    public string? DccConvertedAmount { get; init; }
    
    /// <summary>
    /// Adjust when the AEVA is done. 
    /// </summary>
    [JsonPropertyName("adjustAuthorisationData")]
    public string? AuthorisationData { get; init; }
    
    /// <summary>
    /// Card Entry Mode
    /// </summary>
    [JsonPropertyName("posEntryMode")]
    public string? CardEntryMode { get; init; }
}
