using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

/// <summary>
/// The payee of the attachment.
/// </summary>
public record PayeeInfo
{
    /// <summary>
    /// Construct a new instance of PayeeInfo
    /// </summary>
    public PayeeInfo(string PayeeName)
    {
        // The parameter name must stay equal to the property name, ignoring case, because the JSON
        // serializer binds "payeeName" through this constructor.
        this.PayeeName = PayeeName;
    }

    /// <summary>
    /// The payee's name
    /// </summary>
    [JsonPropertyName("payeeName")]
    public string PayeeName { get; init; }

    /// <summary>
    /// Deconstruct this instance into its values
    /// </summary>
    public void Deconstruct(out string PayeeName)
    {
        PayeeName = this.PayeeName;
    }
}
