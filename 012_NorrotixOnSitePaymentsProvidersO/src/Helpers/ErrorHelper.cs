namespace Norrotix.OnSitePayments.Providers.Oracle.Helpers;

public static class ErrorHelper
{
  /// <summary>
  /// Null means no usable error body: either the response was blank or it could not be read as an
  /// ApiError.
  /// </summary>
  public static ApiError? GetApiError(string? responseString)
  {
    // return empty information if response content is empty
    if (string.IsNullOrWhiteSpace(responseString))
    {
      return null;
    }

    // A body that fails to deserialize is swallowed so callers only ever see null or a parsed
    // error.
    try
    {
      // pull out specific error information from the response
      var response = ResponseHelper.DeserializeResponse<ApiError>(responseString);

      return response;
    }
    catch
    {
      // not worried about this exception
      // just don't return any unnecessary information
    }

    return null;
  }
}
