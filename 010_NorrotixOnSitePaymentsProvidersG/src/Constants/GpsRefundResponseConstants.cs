namespace Norrotix.OnSitePayments.Providers.Gps.Constants;

/// <summary>
/// Constants for parsing the json response content of a GPS refund POST request.
/// </summary>
public static class GpsRefundResponseConstants
{
	public const string StatusOk = "OK";
	public const string StatusErrorException = "ERROR_EXCEPTION";
	/// <summary>
	/// Error code, unlike the two status values above; both name categories from the processor's
	/// refund reply.
	/// </summary>
	public const string ErrorNotFound = "RESOURCE_NOT_FOUND";
}
