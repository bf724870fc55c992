using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Oracle.Models
{
    /// <summary>
    /// Guarantee record implementation.
    /// </summary>
    /// <param name="GuaranteeCode">The code for the guarantee.</param>
    /// <param name="ShortDescription">The description of the guarantee.</param>
    public record Guarantee(
    [property: JsonPropertyName("guaranteeCode")] string GuaranteeCode,
    [property: JsonPropertyName("shortDescription")] string ShortDescription
    );
}
