// Replaces the OWIN / Microsoft.Owin.Hosting / Nancy.Owin subset Director (005) uses, written from its callers:
// WebApp.Start runs the startup class, whose UseNancy serves the Nancy application on System.Net.HttpListener.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using Nancy;
using Nancy.Bootstrapper;
using Nancy.Conventions;
using Nancy.ErrorHandling;
using Nancy.Responses.Negotiation;
using Nancy.Security;
using Nancy.TinyIoc;
using Nancy.ViewEngines;

namespace Microsoft.Owin.Hosting
{
	public static class WebApp
	{
		/// <summary>Calls TStartup.Configuration(IAppBuilder); its failures come out as TargetInvocationException.</summary>
		public static IDisposable Start<TStartup>(string url)
		{
			var app = new global::Owin.AppBuilder { Url = url };
			// Configuration is found by name and called on a new startup instance, and the
			// returned server is only what UseNancy set, so a startup that never calls UseNancy
			// gives null here, unlike Microsoft.Owin.Hosting, which returns the started server.
			typeof(TStartup).GetMethod("Configuration").Invoke(Activator.CreateInstance(typeof(TStartup)), new object[] { app });
			return app.Server;
		}
	}
}

namespace Owin
{
	public interface IAppBuilder { }

	internal sealed class AppBuilder : IAppBuilder
	{
		internal string Url;
		internal IDisposable Server;
	}

	public static class AppBuilderExtensions
	{
		public static IAppBuilder UseNancy(this IAppBuilder app)
		{
			var builder = (AppBuilder)app;
			builder.Server = new Nancy.Owin.NancyHost(builder.Url);
			return app;
		}
	}
}

namespace Nancy.Owin
{
	/// <summary>
	/// Starts the one DefaultNancyBootstrapper subclass found in the loaded assemblies, builds each module once
	/// to learn its routes, then serves each request: static content, BeforeRequest, the route's module built anew
	/// (its Before hooks, then the route), AfterRequest; on an exception OnError, else 500; then the status code handler.
	/// </summary>
	internal sealed class NancyHost : IDisposable
	{
		static readonly string Root = AppDomain.CurrentDomain.BaseDirectory;
		readonly HttpListener listener = new HttpListener();
		readonly TinyIoCContainer container = new TinyIoCContainer();
		readonly Pipelines pipelines = new Pipelines();
		readonly NancyConventions conventions = new NancyConventions();
		readonly DefaultNancyBootstrapper bootstrapper;
		readonly Dictionary<string, Type> routes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase);
		readonly List<IStatusCodeHandler> statusCodeHandlers;

		internal NancyHost(string url)
		{
			var name = typeof(NancyHost).Assembly.GetName().Name;
			var types = AppDomain.CurrentDomain.GetAssemblies()
				.Where(a => !a.IsDynamic && a.GetReferencedAssemblies().Any(r => r.Name == name))
				.SelectMany(Types).Where(t => t.IsClass && !t.IsAbstract).ToList();
			bootstrapper = (DefaultNancyBootstrapper)Activator.CreateInstance(types.Single(t => t.IsSubclassOf(typeof(DefaultNancyBootstrapper))));
			container.Register<IViewFactory>(new ViewFactory());
			bootstrapper.Start(container, pipelines, conventions);
			foreach (var type in types.Where(t => t.IsSubclassOf(typeof(NancyModule))))
				foreach (var route in ((NancyModule)container.Resolve(type)).Routes.Keys)
					routes[route] = type;
			statusCodeHandlers = types.Where(typeof(IStatusCodeHandler).IsAssignableFrom).Select(t => (IStatusCodeHandler)container.Resolve(t)).ToList();
			listener.Prefixes.Add(url.TrimEnd('/') + "/");
			listener.Start();
			new Thread(Listen) { IsBackground = true }.Start();
		}

		static IEnumerable<Type> Types(Assembly assembly)
		{
			try { return assembly.GetTypes(); }
			catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
		}

		internal static string Key(string method, string path) => method.ToUpperInvariant() + " /" + string.Join("/", path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries));

		void Listen()
		{
			while (true)
			{
				HttpListenerContext context;
				try { context = listener.GetContext(); }
				catch (Exception) { return; }
				ThreadPool.QueueUserWorkItem(_ => Serve(context));
			}
		}

		void Serve(HttpListenerContext http)
		{
			try
			{
				var body = new MemoryStream();
				http.Request.InputStream.CopyTo(body);
				body.Position = 0;
				var request = new Request(http.Request.HttpMethod, Uri.UnescapeDataString(http.Request.Url.AbsolutePath), http.Request.Headers, http.Request.QueryString, body);
				var context = Handle(new NancyContext { Request = request });
				var output = new MemoryStream();
				context.Response.Contents(output);
				http.Response.StatusCode = (int)context.Response.StatusCode;
				http.Response.ContentType = context.Response.ContentType;
				foreach (var header in context.Response.Headers)
					http.Response.Headers[header.Key] = header.Value;
				http.Response.ContentLength64 = output.Length;
				http.Response.OutputStream.Write(output.GetBuffer(), 0, (int)output.Length);
				http.Response.Close();
			}
			catch (Exception)
			{
				http.Response.Abort();
			}
		}

		NancyContext Handle(NancyContext context)
		{
			var requestPipelines = pipelines.Copy();
			try
			{
				bootstrapper.StartRequest(container, requestPipelines, context);
				context.Response = conventions.StaticContentsConventions.Select(c => c(context, Root)).FirstOrDefault(r => r != null)
					?? First(requestPipelines.BeforeRequest, context) ?? Route(context);
				requestPipelines.AfterRequest?.Invoke(context);
			}
			catch (Exception e)
			{
				try
				{
					context.Response = requestPipelines.OnError.Items.Select(item => (object)item(context, e)).Where(r => r != null)
						.Select(ResultConverter.ToResponse).FirstOrDefault() ?? new Response { StatusCode = HttpStatusCode.InternalServerError };
				}
				catch (Exception)
				{
					context.Response = new Response { StatusCode = HttpStatusCode.InternalServerError };
				}
			}
			statusCodeHandlers.FirstOrDefault(h => h.HandlesStatusCode(context.Response.StatusCode, context))?.Handle(context.Response.StatusCode, context);
			return context;
		}

		Response Route(NancyContext context)
		{
			var key = Key(context.Request.Method, context.Request.Path);
			// Routes match only by literal method and path, so a route declared with a template
			// segment such as {id} never matches a real request here, unlike Nancy, which matches
			// route templates.
			if (!routes.TryGetValue(key, out var type))
				return new Response { StatusCode = HttpStatusCode.NotFound };
			var module = (NancyModule)container.Resolve(type);
			module.Context = context;
			try
			{
				// The route always gets an empty parameters dictionary, unlike Nancy, which passes
				// it the captured route segments.
				return First(module.Before, context) ?? ResultConverter.ToResponse((object)module.Routes[key](new DynamicDictionary(new System.Collections.Specialized.NameValueCollection())));
			}
			catch (EarlyExitException e)
			{
				return e.Response;
			}
		}

		/// <summary>Runs the hooks in order; the first response ends the request.</summary>
		static Response First(Func<NancyContext, Response> hooks, NancyContext context) =>
			hooks?.GetInvocationList().Cast<Func<NancyContext, Response>>().Select(h => h(context)).FirstOrDefault(r => r != null);

		public void Dispose() => listener.Close();
	}
}
