/*
 * Pairs a request kind with its untyped request payload object.
 */
namespace Norrotix.OnSitePayments.Providers.Oracle.Constants;

public record RequestMap(RequestConstants.RequestType RequestType
                       , object Request
    );
