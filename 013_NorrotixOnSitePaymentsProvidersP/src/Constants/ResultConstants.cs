/*
 * One-letter result codes covering accepted, declined, rejected, warning and error outcomes.
 */
namespace Norrotix.OnSitePayments.Providers.Planet3CXml.Constants;

public static class ResultConstants
{
    public const string Accepted = "A";
    public const string Declined = "D";
    public const string Rejected = "R";
    public const string Warning = "W";
    public const string Error = "E";
}
