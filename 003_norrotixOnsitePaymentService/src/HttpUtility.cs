/*
 * Strips one leading question mark from a query string and passes the rest to HttpValueCollection
 * for parsing. A null query throws ArgumentNullException.
 */
using System;

namespace norrotix.OnsitePaymentService
{
    class HttpUtility
    {
        public static HttpValueCollection ParseQueryString(string query)
        {
            if (query == null)
            {
                throw new ArgumentNullException("query");
            }

            if ((query.Length > 0) && (query[0] == '?'))
            {
                query = query.Substring(1);
            }
            return new HttpValueCollection(query, true);
        }
    }
}
