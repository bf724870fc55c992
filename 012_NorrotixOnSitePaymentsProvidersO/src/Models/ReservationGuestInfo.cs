/*
 * Record holding one guest's name, contact, language, address and accompanying-guest details as
 * System.Text.Json reads them. Each constructor parameter is bound to a camelCase JSON key by the
 * attribute on its property.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

#pragma warning  disable CS1591

/// <summary>
/// Vip and Anonymization are typed as object, so System.Text.Json stores them as raw JsonElement
/// values that callers must inspect. Reference-typed members such as AccompanyGuests stay null when
/// their key is missing.
/// </summary>
public record ReservationGuestInfo(
    [property: JsonPropertyName("givenName")]
    string GivenName,
    [property: JsonPropertyName("middleName")]
    string MiddleName,
    [property: JsonPropertyName("surname")]
    string Surname,
    [property: JsonPropertyName("nameTitle")]
    string NameTitle,
    [property: JsonPropertyName("phoneNumber")]
    string PhoneNumber,
    [property: JsonPropertyName("email")]
    string Email,
    [property: JsonPropertyName("language")]
    string Language,
    [property: JsonPropertyName("vip")]
    object Vip,
    [property: JsonPropertyName("address")]
    AddressInfo AddressInfo,
    [property: JsonPropertyName("anonymization")]
    object Anonymization,
    [property: JsonPropertyName("accompanyGuests")]
    List<AccompanyGuest> AccompanyGuests,
    [property: JsonPropertyName("guestRestricted")]
    bool GuestRestricted,
    [property: JsonPropertyName("nameType")]
    string NameType,
    [property: JsonPropertyName("id")]
    string Id,
    [property: JsonPropertyName("type")]
    string Type
);
