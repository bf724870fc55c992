/*
 * Replaces Nancy's default 404 and 500 responses with a rendered ErrorSplash.html page, keeps the
 * original status code, and then runs CORS handling on the response. Nancy calls HandlesStatusCode
 * first and calls Handle only for the codes it accepts.
 */
using Nancy;
using Nancy.ErrorHandling;
using Nancy.ViewEngines;

namespace Director
{   
    public class CustomErrorHandlers : DefaultViewRenderer, IStatusCodeHandler
    {
        public CustomErrorHandlers(IViewFactory factory) : base(factory)
        {
        }

        public bool HandlesStatusCode(HttpStatusCode statusCode, NancyContext context)
        {
            return statusCode == HttpStatusCode.NotFound || statusCode == HttpStatusCode.InternalServerError;
        }

        public void Handle(HttpStatusCode statusCode, NancyContext context)
        {
            var response = RenderView(context, "ErrorSplash.html", null);

            switch (statusCode)
            {
                case HttpStatusCode.NotFound:
                    response.StatusCode = HttpStatusCode.NotFound;
                    context.Response = response;
                    break;
                case HttpStatusCode.InternalServerError:
                    response.StatusCode = HttpStatusCode.InternalServerError;
                    context.Response = response;
                    break;
                default:
                    // This branch is not reached while HandlesStatusCode accepts only 404 and 500;
                    // any code added there without its own case is sent as 503.
                    response.StatusCode = HttpStatusCode.ServiceUnavailable;
                    context.Response = response;
                    break;
            }
            //If we ever get an unhandled error, add the response here for anything that we need to add
            CorsHandler.HandleCors(context);
        }
    }
}
