using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

/// <summary>
/// Description of a Link for a related resource
/// </summary>
public record Link
{
    /// <summary>
    /// Construct a new instance of Link
    /// </summary>
    public Link(string Href, string Rel, bool Templated, string Method, string OperationId)
    {
        // System.Text.Json deserializes through this constructor and matches each parameter to the
        // property of the same name, ignoring case. Renaming a parameter without renaming its
        // property makes deserialization throw. No values are checked, so null strings are stored
        // as given.
        this.Href = Href;
        this.Rel = Rel;
        this.Templated = Templated;
        this.Method = Method;
        this.OperationId = OperationId;
    }

    /// <summary>
    /// Url on the hosting domain for the related resource
    /// </summary>
    [JsonPropertyName("href")]
    public string Href { get; init; }

    /// <summary>
    /// Identifier of the relationship to the resource
    /// </summary>
    [JsonPropertyName("rel")]
    public string Rel { get; init; }

    /// <summary>
    /// Whether the link is templated
    /// </summary>
    [JsonPropertyName("templated")]
    public bool Templated { get; init; }

    /// <summary>
    /// HTTP method of the link
    /// </summary>
    [JsonPropertyName("method")]
    public string Method { get; init; }

    /// <summary>
    /// ID of the operation being referenced
    /// </summary>
    [JsonPropertyName("operationId")]
    public string OperationId { get; init; }

    /// <summary>
    /// Deconstruct this instance into its values
    /// </summary>
    public void Deconstruct(out string Href, out string Rel, out bool Templated, out string Method, out string OperationId)
    {
        // The outputs follow the constructor's order, so `var (href, rel, templated, method,
        // operationId) = link;` mirrors construction. Reordering either one silently swaps the two
        // string positions.
        Href = this.Href;
        Rel = this.Rel;
        Templated = this.Templated;
        Method = this.Method;
        OperationId = this.OperationId;
    }
}
