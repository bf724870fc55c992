/*
 * Defines the JSON shape of an error response body, read with System.Text.Json into nullable
 * fields so that any absent member stays null.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Norrotix.OnSitePayments.Providers.Oracle.Models;

namespace Norrotix.OnSitePayments.Providers.Oracle.Dto;

/// <summary>
/// Type through Instance match the RFC 7807 problem-details members. JsonPropertyName maps the
/// colon-prefixed "o:" names onto valid C# identifiers.
/// </summary>
public record ApiError
(
    [property: JsonPropertyName("type")]
    string? Type,
    [property: JsonPropertyName("title")]
    string? Title,
    [property: JsonPropertyName("status")]
    string? Status,
    [property: JsonPropertyName("detail")]
    string? Detail,
    [property: JsonPropertyName("instance")]
    string? Instance,
    [property: JsonPropertyName("o:errorCode")]
    string? OErrorCode,
    [property: JsonPropertyName("o:errorPath")]
    string? OErrorPath,
    [property: JsonPropertyName("o:errorDetails")]
    List<ApiErrorDetail>? OErrorDetails,
    [property: JsonPropertyName("links")]
    List<ApiErrorLink>? Links
);
