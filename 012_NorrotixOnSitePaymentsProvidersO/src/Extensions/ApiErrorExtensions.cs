/*
 * Flattens an API error's type, title, status, detail and error code into one space-separated line
 * for logging.
 */
namespace Norrotix.OnSitePayments.Providers.Oracle.Extensions;

public static class ApiErrorExtensions
{
  public static string GetDiagnostics(this ApiError apiError)
  {
    var diagnostics = $"Type:{apiError.Type} Title:{apiError.Title} Status:{apiError.Status} Detail:{apiError.Detail} ErrorCode:{apiError.OErrorCode}";

    return diagnostics;
  }
}
