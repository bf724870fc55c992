using Bugsnag;

namespace Norrotix.OnSitePayments.Common.Monitoring;

/// <summary>
/// Reports an error raised before the host (and its Bugsnag client) exists, with the release
/// stage rules the host uses: only the Production stage sends.
/// </summary>
public static class BugsnagStartupReporter
{
    private const string ApiKey = "YOUR_BUGSNAG_API_KEY";

    public static void Notify(System.Exception exception, string groupingHash)
    {
        var configuration = new Bugsnag.Configuration(ApiKey)
        {
            ReleaseStage = Environment.GetEnvironmentVariable("DOTNET_ENVIRONMENT") ?? "Production",
            NotifyReleaseStages = ["Production"]
        };
        new Client(configuration).Notify(exception, report => report.Event.GroupingHash = groupingHash);
    }
}
