using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;

namespace norrotix.OnsitePaymentService;

/// <summary>
/// The triPOS tp-authorization header, TP-HMAC-SHA1: an HMAC over the algorithm, the request date,
/// the developer key and the hash of the canonical request (method, path from /api/, sorted query,
/// the headers other than tp-*, their names, and the body's hash), keyed with the HMAC of the
/// request date under nonce + developer secret. Hex is lower case. (The stand-in in stubs/Hosts
/// signs with it too, to check a request.)
/// </summary>
internal class AuthorizationHeader
{
    public string Version, Algorithm, Credential, SignedHeaders, Nonce, RequestDate, Signature;

    public static AuthorizationHeader Create(HttpRequestHeaders headers, Uri target, string data, string method, string version, string algorithm, string nonce, string requestDate, string developerKey, string developerSecret)
    {
        if (algorithm != "TP-HMAC-SHA1")
        {
            throw new NotSupportedException("Signature algorithm " + algorithm);
        }
        var signed = headers.Where(header => !header.Key.StartsWith("tp-", StringComparison.OrdinalIgnoreCase))
            .ToDictionary(header => header.Key.ToLowerInvariant(), header => string.Join(", ", header.Value)).OrderBy(header => header.Key, StringComparer.Ordinal).ToList();
        string signedHeaders = string.Join(";", signed.Select(header => header.Key));
        var query = System.Web.HttpUtility.ParseQueryString(target.Query);
        string canonicalQuery = string.Join("&", query.AllKeys.Where(key => key != null).Order(StringComparer.Ordinal).Select(key => key + "=" + Uri.EscapeDataString(query[key])));
        string path = target.AbsolutePath.Substring(target.AbsolutePath.IndexOf("/api/", StringComparison.OrdinalIgnoreCase)).TrimEnd('/');
        string canonicalRequest = string.Join("\n", method, path, canonicalQuery, string.Join("\n", signed.Select(header => header.Key + ":" + header.Value)), signedHeaders, string.IsNullOrEmpty(data) ? "" : Hash(data));
        string signature = Hmac(Hmac(nonce + developerSecret, requestDate), string.Join("\n", algorithm, requestDate, developerKey, Hash(canonicalRequest)));
        return new AuthorizationHeader { Version = version, Algorithm = algorithm, Credential = developerKey, SignedHeaders = signedHeaders, Nonce = nonce, RequestDate = requestDate, Signature = signature };
    }

    public override string ToString() =>
        $"Version={Version}, Algorithm={Algorithm}, Credential={Credential}, SignedHeaders={SignedHeaders}, Nonce={Nonce}, RequestDate={RequestDate}, Signature={Signature}";

    private static string Hash(string data) => Convert.ToHexStringLower(SHA1.HashData(Encoding.UTF8.GetBytes(data)));

    private static string Hmac(string key, string data) => Convert.ToHexStringLower(HMACSHA1.HashData(Encoding.UTF8.GetBytes(key), Encoding.UTF8.GetBytes(data)));
}
