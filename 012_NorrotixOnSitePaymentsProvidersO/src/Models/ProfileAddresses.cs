/*
 * Wraps the address list, which JSON supplies under the addressInfo key rather than addresses.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using JetBrains.Annotations;

namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

[PublicAPI]
public record ProfileAddresses([property: JsonPropertyName("addressInfo")] List<ProfileAddress> AddressInfo);
