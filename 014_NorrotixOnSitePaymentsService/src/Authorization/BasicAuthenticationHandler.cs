/*
 * Authenticates requests from an Authorization: Basic header whose user part must match the
 * machine name and whose password must be a recent Unix timestamp in seconds.
 * HandleAuthenticateAsync checks and decodes the header, then ValidCredentials checks both parts.
 * On success the client id becomes the identity name in a ticket issued for the running scheme.
 */
using System.Text;
using System.Text.Encodings.Web;
using System.Security.Claims;
using Microsoft.Net.Http.Headers;
using Microsoft.Extensions.Options;
using Microsoft.AspNetCore.Authentication;

namespace Norrotix.OnSitePayments.Service.Authorization
{
    public class BasicAuthenticationHandler(
        IOptionsMonitor<AuthenticationSchemeOptions> options,
        ILoggerFactory logger,
        UrlEncoder encoder
    ) : AuthenticationHandler<AuthenticationSchemeOptions>(options, logger, encoder)
    {
        /// <summary>
        /// BasicAuthorizationAttribute selects the scheme by this same string.
        /// </summary>
        public const string AuthenticationScheme = "Basic";

        protected override Task<AuthenticateResult> HandleAuthenticateAsync()
        {
            if (!Request.Headers.ContainsKey(HeaderNames.Authorization))
            {
                return Task.FromResult(AuthenticateResult.Fail("Missing Authorization header."));
            }

            var headerValue = Request.Headers.Authorization.ToString();
            if (!headerValue.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            {
                return Task.FromResult(AuthenticateResult.Fail("Invalid Authorization header."));
            }

            // ClientId Env.MachineName
            // ClientSecret Unixtime in Seconds

            string credentials;
            try
            {
                // Removes the prefix case-insensitively before decoding; input that is not valid
                // Base64 throws FormatException, which becomes a failed result instead of an
                // error.
                credentials = Encoding.UTF8.GetString(Convert.FromBase64String(headerValue.Replace("Basic ", "", StringComparison.OrdinalIgnoreCase)));
            }
            catch (FormatException)
            {
                return Task.FromResult(AuthenticateResult.Fail("Invalid Authorization header."));
            }
            // Splits on the first colon only, so the secret part keeps any later colons; a decoded
            // value with no colon fails here.
            var tokens = credentials.Split(':', 2);
            if (tokens.Length != 2)
            {
                return Task.FromResult(AuthenticateResult.Fail("Invalid Authorization header."));
            }

            var clientId = tokens[0];
            var clientSecret = tokens[1];

            if (!ValidCredentials(clientId, clientSecret))
            {
                return Task.FromResult(AuthenticateResult.Fail("Invalid credentials."));
            }

            var identity = new AuthenticatedClient(AuthenticationScheme, true, clientId);
            var claimsPrincipal = new ClaimsPrincipal(new ClaimsIdentity(identity));
            // Scheme.Name is the name the handler runs under, which can differ from the constant
            // used as the identity's authentication type.
            return Task.FromResult(AuthenticateResult.Success(new AuthenticationTicket(claimsPrincipal, Scheme.Name)));
        }
        private static bool ValidCredentials(string clientId, string clientSecret)
        {
            var validClientId = Environment.MachineName;
            if (!clientId.Equals(validClientId, StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }

            if (!long.TryParse(clientSecret, out var secret))
            {
                return false;
            }

            // Acceptance window: with now = 1,000,000, utcEpoch is 1,000,001 and utcBefore is
            // 996,401, so timestamps 996,402 through 1,000,000 pass, while future ones or ones
            // about an hour old fail. ToUnixTimeSeconds counts from UTC, so the local offset of
            // Now does not matter.
            var utcEpoch = DateTimeOffset.Now.ToUnixTimeSeconds() + 1;
            var utcBefore = utcEpoch - 3600;
            return utcBefore < secret && secret < utcEpoch;
        }
    }
}
