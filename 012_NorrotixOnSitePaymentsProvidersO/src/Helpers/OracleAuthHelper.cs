/*
 * Obtains a bearer token for the API with the OAuth password grant and caches it in memory, so
 * repeated calls reuse it until shortly before it expires. The public method only unpacks the
 * credentials from the hotel configuration. The internal method does the cache lookup, the token
 * request, the response checks and the cache write. Failures are logged and then raised as
 * UnauthorizedAccessException.
 */
namespace Norrotix.OnSitePayments.Providers.Oracle.Helpers;

public static class OracleAuthHelper
{
  private static readonly Logger _log = LogManager.GetCurrentClassLogger();

  /// <summary>
  /// Suffix added to every token cache key.
  /// </summary>
  private const string CacheOracleTokenKey = "oracle_token";

  public static async Task<string> GetAccessTokenAsync(
    IMemoryCache cache,
    HttpClient httpClientToken,
    OracleHotelConfiguration configuration)
  {
    return await GetAccessTokenInternalAsync(
      cache,
      httpClientToken,
      configuration.ClientId,
      configuration.ClientSecret,
      configuration.Username,
      configuration.Password,
      configuration.AppKey);
  }

  private static async Task<string> GetAccessTokenInternalAsync(
    IMemoryCache cache,
    HttpClient httpClientToken,
    string clientId,
    string clientSecret,
    string username,
    string password,
    string applicationKey)
  {
    // The key joins the client id, the token client's base address and the suffix. For client abc
    // with no base address, string.Join writes the null as empty and gives "abc__oracle_token".
    var cacheKey = CacheKey(clientId, httpClientToken.BaseAddress?.ToString());

    // A cached entry without an access token counts as a miss, and a new token is fetched.
    if (cache.TryGetValue(cacheKey, out TokenResponse? accessTokenResponse) && accessTokenResponse?.AccessToken != null)
    {
      _log.Debug($"Using identity access token from in-memory cache for {httpClientToken.BaseAddress}.");
      return accessTokenResponse.AccessToken;
    }

    _log.Debug($"No identity access token present in the in-memory cache for {httpClientToken.BaseAddress}.");

    var request = new PasswordTokenRequest
    {
      Address = "/oauth/v1/tokens",
      ClientId = clientId,
      ClientSecret = clientSecret,
      UserName = username,
      Password = password,
    };

    // The app key header goes on the token request too, as AddRequestHeaders does for API
    // requests.
    request.Headers.Add("x-app-key", applicationKey);

    var getTokenResponse = await httpClientToken
        .RequestPasswordTokenAsync(request);

    // The failed response's exception, if any, is only logged; the caller receives a new exception
    // carrying just the message.
    if (getTokenResponse.IsError)
    {
      var getTokenErrorMessage = $"Unable to get an identity access token for {httpClientToken.BaseAddress}.";
      _log.Error(getTokenResponse.Exception, getTokenErrorMessage);

      throw new UnauthorizedAccessException(getTokenErrorMessage);
    }

    if (string.IsNullOrEmpty(getTokenResponse.AccessToken))
    {
      var missingAccessTokenMessage = $"Identity access token returned as null or empty for {httpClientToken.BaseAddress}.";
      _log.Error(missingAccessTokenMessage);

      throw new UnauthorizedAccessException(missingAccessTokenMessage);
    }

    // The cache lifetime is cut 30 seconds short so a cached token is not handed out just as it
    // lapses. For example, ExpiresIn 3600 caches it for 3570 seconds.
    var cacheExpirySeconds = TimeSpan.FromSeconds(getTokenResponse.ExpiresIn - 30);
    _log.Debug($"Adding identity access token to the in-memory cache for {cacheExpirySeconds.TotalSeconds}s.");

    // The whole token response is cached, and a cache hit reads AccessToken from it.
    cache.Set(cacheKey, getTokenResponse, cacheExpirySeconds);

    return getTokenResponse.AccessToken!;
  }

  private static string CacheKey(string clientId, string? authBaseAddress) =>
    string.Join("_", clientId, authBaseAddress, CacheOracleTokenKey);
}
