using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

/// <summary>
/// Description of the card type.
/// </summary>
public record PaymentCard
{
    /// <summary>
    /// Construct a new instance of PaymentCard
    /// </summary>
    public PaymentCard(string CardType)
    {
        // The parameter name must stay equal to the property name, ignoring case, because the JSON
        // serializer binds "cardType" through this constructor.
        this.CardType = CardType;
    }

    /// <summary>
    /// Card Type
    /// </summary>
    [JsonPropertyName("cardType")]
    public string CardType { get; init; }

    /// <summary>
    /// Deconstruct this instance into its values
    /// </summary>
    public void Deconstruct(out string CardType)
    {
        CardType = this.CardType;
    }
}
