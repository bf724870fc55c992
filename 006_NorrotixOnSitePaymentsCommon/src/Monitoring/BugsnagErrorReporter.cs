using Bugsnag;
using Bugsnag.Payload;

using Norrotix.OnSitePayments.Common.Interfaces;

namespace Norrotix.OnSitePayments.Common.Monitoring;

/// <summary>
/// Sends an error to the Bugsnag client the host registered, with its context and metadata.
/// </summary>
public class BugsnagErrorReporter(IClient client) : IBugsnagErrorReporter
{
    public void Notify(System.Exception exception, string context, Dictionary<string, string> metadata, bool unhandled)
    {
        var handledState = unhandled ? HandledState.ForUnhandledException() : HandledState.ForHandledException();
        client.Notify(exception, handledState, report =>
        {
            report.Event.Context = context;
            report.Event.Metadata.Add(context, metadata);
        });
    }
}
