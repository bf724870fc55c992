/*
 * Ping status codes kept as strings, so they are compared as text, not numbers.
 */
namespace Norrotix.OnSitePayments.Providers.Planet3CXml.Constants;

public static class PingStatusConstants
{
	public const string InActive = "0";
	public const string Active = "1";
	public const string Unknown = "2";
}
