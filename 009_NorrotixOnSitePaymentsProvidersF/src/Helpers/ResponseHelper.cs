/*
 * Builds an error response with decision "E" and the given message. The XML deserializer returns
 * one when deserialization yields no response object.
 */
using Norrotix.OnSitePayments.Providers.FreedomPay.Models;

namespace Norrotix.OnSitePayments.Providers.FreedomPay.Helpers
{
    public static class ResponseHelper
    {
        public static FreedomPayResponse BuildErrorResponse(string msg)
        {
            return new FreedomPayResponse()
            {
                Decision = "E",
                Message = msg
            };
        }
    }
}
