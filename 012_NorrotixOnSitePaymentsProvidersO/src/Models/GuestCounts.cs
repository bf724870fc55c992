using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Oracle.Models
{
    /// <summary>
    /// Record definition for guest counts.
    /// </summary>
    /// <param name="ChildBuckets">Ages of children.</param>
    /// <param name="Adults">Number of adults.</param>
    /// <param name="Children">Number of children.</param>
    public record GuestCounts(
    [property: JsonPropertyName("childBuckets")] ChildBuckets ChildBuckets,
    [property: JsonPropertyName("adults")] int Adults,
    [property: JsonPropertyName("children")] int Children
    );
}
