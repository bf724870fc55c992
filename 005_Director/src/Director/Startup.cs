using Nancy;
using Nancy.Owin;
using Owin;

namespace Director
{
    /// <summary>
    /// OWIN entry type passed to WebApp.Start; every request in the pipeline goes to Nancy.
    /// </summary>
    public class Startup
    {
        // This code configures Nancy to run as an OWIN app.
        public void Configuration(IAppBuilder app)
        {
            app.UseNancy();
        }
    }
}
