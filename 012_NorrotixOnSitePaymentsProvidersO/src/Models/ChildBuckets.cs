using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

/// <summary>
///     Buckets and corresponding ages for children using the room and arriving or departing on the current date.
///     <para />
///     Returned by the getRoom operation in the Reservation web service when the IncludeChildBuckets option is specified.
///     Each child can only be assigned to one category of bucket
/// </summary>
public record ChildBuckets(
    [property: JsonPropertyName("bucket1Count")]
    int Bucket1Count,
    [property: JsonPropertyName("bucket2Count")]
    int Bucket2Count,
    [property: JsonPropertyName("bucket3Count")]
    int Bucket3Count,
    [property: JsonPropertyName("bucket4Count")]
    int Bucket4Count,
    [property: JsonPropertyName("bucket5Count")]
    int Bucket5Count);
