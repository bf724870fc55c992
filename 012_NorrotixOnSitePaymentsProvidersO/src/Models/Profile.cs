/*
 * Groups a customer, its addresses and a profile type string, read from the JSON keys customer,
 * addresses and profileType.
 */
using System.Text.Json.Serialization;
using JetBrains.Annotations;

namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

[PublicAPI]
public record Profile(
    [property: JsonPropertyName("customer")] Customer Customer,
    [property: JsonPropertyName("addresses")] ProfileAddresses ProfileAddresses,
    [property: JsonPropertyName("profileType")] string ProfileType
    );
