using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Microsoft.Owin.Hosting;
using Nancy;
using Nancy.Bootstrapper;
using Nancy.ModelBinding;
using Nancy.TinyIoc;
using Owin;
using Xunit;

public class NancyHostTests
{
	public class Greeting { public string Text = "hi"; }
	public class Line { public int Qty { get; set; } }
	public class Order { public string Name; public List<Line> Lines { get; set; } }

	public class TestStartup { public void Configuration(IAppBuilder app) => app.UseNancy(); }

	public class TestBootstrapper : DefaultNancyBootstrapper
	{
		protected override void ApplicationStartup(TinyIoCContainer container, IPipelines pipelines)
		{
			container.Register(new Greeting());
			pipelines.BeforeRequest += ctx => ctx.Request.Headers["X-Block"].Any() ? (Response)"blocked" : null;
		}
	}

	public class TestModule : NancyModule
	{
		public TestModule(Greeting greeting) : base("/t")
		{
			Get["/hello"] = _ => new { GreetingText = greeting.Text };
			Post["/order"] = _ => { var o = this.Bind<Order>(); return o.Name + ":" + o.Lines[0].Qty; };
		}
	}

	[Fact]
	public void WebApp_ServesModules_WithCamelCaseJson_Binding_AndBeforeRequest()
	{
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		var url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
		probe.Stop();
		using (WebApp.Start<TestStartup>(url))
		using (var web = new WebClient())
		{
			Assert.Equal("{\"greetingText\":\"hi\"}", web.DownloadString(url + "t/hello"));
			web.Headers["Content-Type"] = "application/json";
			Assert.Equal("pen:2", web.UploadString(url + "t/order", "{\"NAME\":\"pen\",\"lines\":[{\"qty\":2}]}"));
			web.Headers["X-Block"] = "1";
			Assert.Equal("blocked", web.DownloadString(url + "t/hello"));
		}
	}
}
