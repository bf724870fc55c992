using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

/// <summary>
/// The name of this person.
/// </summary>
public record PersonName
{
    /// <summary>
    /// Construct a new instance of PersonName
    /// </summary>
    public PersonName(string GivenName, string Surname, string NameType)
    {
        // Parameter names must keep matching the property names, ignoring case, for
        // constructor-based deserialization. The three strings are positional, so swapping given
        // name and surname still compiles.
        this.GivenName = GivenName;
        this.Surname = Surname;
        this.NameType = NameType;
    }

    /// <summary>
    /// The given name of this person
    /// </summary>
    [JsonPropertyName("givenName")]
    public string GivenName { get; init; }

    /// <summary>
    /// The surname of this person.
    /// </summary>
    [JsonPropertyName("surname")]
    public string Surname { get; init; }

    /// <summary>
    /// The type of name
    /// </summary>
    [JsonPropertyName("nameType")]
    public string NameType { get; init; }

    /// <summary>
    /// Deconstruct this instance into its values
    /// </summary>
    public void Deconstruct(out string GivenName, out string Surname, out string NameType)
    {
        // This keeps the constructor's order, so a record deconstructs back to the same arguments
        // it was built from.
        GivenName = this.GivenName;
        Surname = this.Surname;
        NameType = this.NameType;
    }
}
