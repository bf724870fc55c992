/*
 * Identifies the caller of each Director request from a configurable user header. Authenticate
 * records the name on the shared DirectorConfig and logs it when it changes. When the header is
 * absent it leaves an error text under ContextItemKeys.AuthError. It then sets CurrentUser and
 * returns null in every case, so the before-request hook never stops the request. User is the
 * minimal identity object it assigns.
 */
using Nancy;
using Nancy.Security;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace Director
{

    public class DirectorAuthentication
    {

        private DirectorConfig authConfig;
        private NancyContext authContext;

        public DirectorAuthentication(DirectorConfig config, NancyContext context)
        {

            authConfig = config;
            authContext = context;

        }

        public Response Authenticate()
        {
            // FirstOrDefault gives null when the header is absent, so null and empty are handled
            // alike below.
            string userName = authContext.Request.Headers[authConfig.DirectorUserHeader].FirstOrDefault();

            // LastLoggedInUser lives on the singleton config and is shared across requests. For
            // example, calls from users A, A, B log twice. An empty name never overwrites it.
            if (!string.IsNullOrEmpty(userName) && userName != authConfig.LastLoggedInUser)
            {
                Logger.Info($"Logged in user: {userName}");
                authConfig.LastLoggedInUser = userName;
            }

            if (string.IsNullOrEmpty(userName))
            {
                authContext.Items[ContextItemKeys.AuthError] = "Not authenticated: the " + authConfig.DirectorUserHeader + " header is missing.";
            }

            // CurrentUser is set even when the name is null or empty, so a non-null user alone
            // does not show that the header was present.
            authContext.CurrentUser = new User(userName);

            return null;


        }

        private bool privateKeyIsSet()
        {
            if (authConfig.PrivateKey != string.Empty)
            {
                return true;
            }
            return false;
        }

        private bool digestsMatch()
        {

            var headers = authContext.Request.Headers;

            string providedTimestamp = headers[authConfig.DirectorTimeStampHeader].FirstOrDefault();


            Logger.Debug("digestsMatch Check Provided Time: " + providedTimestamp);

            string providedDigest = headers[authConfig.DirectorAuthHeader].FirstOrDefault() ?? "NOAUTHPROIDED";
            Logger.Debug("digestsMatch Check Provided Digest: " + providedDigest);

            string requestPath = authContext.Request.Path;

            string message = requestPath + providedTimestamp;
            string secret = authConfig.PrivateKey;

            ASCIIEncoding encoding = new ASCIIEncoding();
            byte[] messageBytes = encoding.GetBytes(message);
            byte[] secretBytes = encoding.GetBytes(secret);
            string generatedDigest = string.Empty;

            using (HMACSHA256 hmac = new HMACSHA256(secretBytes))
            {
                generatedDigest = Convert.ToBase64String(hmac.ComputeHash(messageBytes));
            }

            return generatedDigest == providedDigest;

        }

        private bool timeStampIsValid()
        {

            DateTime providedTimestamp;

            DateTime.TryParse(authContext.Request.Headers[authConfig.DirectorTimeStampHeader].FirstOrDefault(), out providedTimestamp);

            Logger.Debug($"Timestamp comparison. Provided = {providedTimestamp}, Actual = {DateTime.Now}," +
                        $" Difference = {(providedTimestamp - DateTime.Now).TotalMinutes}, Return value = {Math.Abs((providedTimestamp - DateTime.Now).TotalMinutes) < 2}");

            return Math.Abs((providedTimestamp - DateTime.Now).TotalMinutes) < 2;
        }
    }

    /// <summary>
    /// Claims stays null unless a caller sets it.
    /// </summary>
    public class User : IUserIdentity
    {
        public string UserName
        {
            get;
            set;
        }
        public System.Collections.Generic.IEnumerable<string> Claims
        {
            get;
            set;
        }

        public User(string userName)
        {
            UserName = userName;
        }

    }
}
