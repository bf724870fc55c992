/*
 * Wraps a message in a Planet3CXmlResponse; only Type, set to "Error", and Message are assigned.
 */
using Norrotix.OnSitePayments.Providers.Planet3CXml.Models;

namespace Norrotix.OnSitePayments.Providers.Planet3CXml.Helpers;
public static class ResponseHelper
{
    public static Planet3CXmlResponse BuildErrorResponse(string msg)
    {
        return new Planet3CXmlResponse
        {
            Type = "Error",
            Message = msg
        };
    }
}
