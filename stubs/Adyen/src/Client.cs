// Replacement for the Adyen .NET library's local terminal API subset, written from its callers.
namespace Adyen
{
    public class Config
    {
        public string LocalTerminalApiEndpoint;
        public Model.Environment Environment;
        /// <summary>Milliseconds; 0 leaves the HttpClient default.</summary>
        public int Timeout;
    }

    public class Client
    {
        internal readonly Config Config;
        internal readonly System.Net.Http.HttpClient HttpClient;

        public Client(Config config, System.Net.Http.HttpClient httpClient = null)
        {
            Config = config;
            HttpClient = httpClient ?? new System.Net.Http.HttpClient();
            if (config.Timeout > 0)
            {
                HttpClient.Timeout = TimeSpan.FromMilliseconds(config.Timeout);
            }
        }
    }
}

namespace Adyen.Model
{
    public enum Environment { Test, Live }
}

namespace Adyen.HttpClient
{
    public class HttpClientException : Exception
    {
        public string ResponseBody { get; }

        public HttpClientException(string message, string responseBody) : base(message)
        {
            ResponseBody = responseBody;
        }
    }
}
