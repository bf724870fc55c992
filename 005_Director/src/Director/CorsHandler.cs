/*
 * Adds CORS headers to a Nancy response, but only when the request carries an Origin header. The
 * origin is echoed back, and preflight OPTIONS requests also get a fixed method list, the
 * requested headers and private-network permission.
 */
using Nancy;
using System;
using System.Linq;

namespace Director
{
    class CorsHandler
    {

        public static void HandleCors(NancyContext ctx)
        {
            if (ctx.Request.Headers.Keys.Contains("Origin"))
            {

                // Multiple Origin values are joined with spaces and echoed verbatim.
                var origin = string.Join(" ", ctx.Request.Headers["Origin"]) ?? "";
                ctx.Response.Headers["Access-Control-Allow-Origin"] = origin;

                if (ctx.Request.Method == "OPTIONS" )
                {
                    ctx.Response.Headers["Access-Control-Allow-Methods"] = "GET, POST, PUT, DELETE, OPTIONS";
                    if (ctx.Request.Headers.Keys.Contains("Access-Control-Request-Headers"))
                    {
                        // The requested headers are echoed back, joined by a comma and a space.
                        var allowHeaders = string.Join(", ", ctx.Request.Headers["Access-Control-Request-Headers"]) ?? "";
                        ctx.Response.Headers["Access-Control-Allow-Headers"] = allowHeaders;
                    }

                    if (ctx.Request.Headers.Keys.Contains("Access-Control-Request-Private-Network"))
                    {
                        ctx.Response.Headers["Access-Control-Allow-Private-Network"] = "true";
                    }

                }

            }
        }

    }
}
