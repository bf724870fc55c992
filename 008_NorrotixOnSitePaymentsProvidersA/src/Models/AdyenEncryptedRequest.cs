/*
 * Holds the secured terminal message read from the JSON property SaleToPOIRequest, which
 * EncryptionHelper passes to the decryptor.
 */
using System.Text.Json.Serialization;
using Adyen.Security;

namespace Norrotix.OnSitePayments.Providers.Adyen.Models;

public class AdyenEncryptedRequest
{
    /// <summary>
    /// The encrypted information
    /// </summary>
    [JsonPropertyName("SaleToPOIRequest")]
    public SaleToPoiMessageSecured SaleToPoiRequest { get; set; } = default!;
    
}
