/*
 * Applies a per-provider timeout to an HttpClient.
 */
namespace Norrotix.OnSitePayments.Common.Extensions.Hotels;

public static class HttpRequestExtensions
{
    public static void SetTimeout(this HttpClient httpClient, int defaultTimeoutSeconds, int? providerTimeoutSeconds)
    {
        // The provider value wins when present: (30, null) gives 30 s, and (30, 10) gives 10 s.
        var timeoutTimespan = TimeSpan.FromSeconds(providerTimeoutSeconds ?? defaultTimeoutSeconds);

        // HttpClient throws if Timeout is set after its first request. Assigning only on change
        // lets a reused client carry on when the value is already right.
        if (httpClient.Timeout != timeoutTimespan)
        {
            httpClient.Timeout = timeoutTimespan;
        }
    }
}
