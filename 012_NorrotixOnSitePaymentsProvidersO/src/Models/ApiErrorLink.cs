using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

/// <summary>
///     Link to additional info about this error, if any.
/// </summary>
public record ApiErrorLink(
    [property: JsonPropertyName("href")] string Href,
    [property: JsonPropertyName("rel")] string Rel,
    [property: JsonPropertyName("templated")]
    bool Templated,
    [property: JsonPropertyName("method")] string Method,
    [property: JsonPropertyName("targetSchema")]
    string TargetSchema,
    [property: JsonPropertyName("operationId")]
    string OperationId,
    [property: JsonPropertyName("title")] string Title);
