namespace Norrotix.OnSitePayments.Providers.Oracle.Models;

/// <summary>
/// One entry of an error reply's "o:errorDetails"; every field is nullable like <see cref="Dto.ApiError"/>.
/// </summary>
public record ApiErrorDetail(
    [property: JsonPropertyName("type")] string? Type,
    [property: JsonPropertyName("title")] string? Title,
    [property: JsonPropertyName("detail")] string? Detail,
    [property: JsonPropertyName("o:errorCode")] string? OErrorCode,
    [property: JsonPropertyName("o:errorPath")] string? OErrorPath);
