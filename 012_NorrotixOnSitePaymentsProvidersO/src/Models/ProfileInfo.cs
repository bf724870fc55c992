/*
 * Record that binds the JSON fields profileIdList and profile, holding ProfileId entries next to
 * one Profile.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

public record ProfileInfo(
    [property: JsonPropertyName("profileIdList")] List<ProfileId> ProfileIdList,
    [property: JsonPropertyName("profile")] Profile Profile);
