namespace Norrotix.OnSitePayments.Common.Interfaces;

/// <summary>
/// Reports an error to Bugsnag with its context and metadata.
/// </summary>
public interface IBugsnagErrorReporter
{
    void Notify(Exception exception, string context, Dictionary<string, string> metadata, bool unhandled);
}
