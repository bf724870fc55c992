/*
 * Request kinds; the CheckStatus name also appears as text that IsFinalResponse accepts as final.
 */
namespace Norrotix.OnSitePayments.Providers.Planet3CXml.Constants;

public enum RequestType
{
	CheckStatus,
	EftSettlementEmv,
	EftTerminalStatus,
	EftAuthorizationEmv,
	EftTransactionInquiry,
	CardCheckEmv
}
