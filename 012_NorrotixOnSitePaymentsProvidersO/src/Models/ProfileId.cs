/*
 * Immutable record that maps the JSON fields codeInfo and codeType onto a code list and a type
 * string.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

public record ProfileId(
    [property: JsonPropertyName("codeInfo")] List<CodeInfo> CodeInfo,
    [property: JsonPropertyName("codeType")] string CodeType);
