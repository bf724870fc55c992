/*
 * Command name string used for the online check ping request.
 */
namespace Norrotix.OnSitePayments.Providers.Planet3CXml.Constants;

public static class CommandConstants
{
	public const string OnlineCheckPingCommand = "CheckLine";
}
