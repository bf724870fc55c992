// Replaces the Nancy 1.x subset Director (005) uses (context, request, response, modules, bootstrapper),
// written from its callers.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Dynamic;
using System.IO;
using System.Linq;
using System.Text;
using Nancy.Bootstrapper;
using Nancy.Conventions;
using Nancy.Owin;
using Nancy.Responses;
using Nancy.Security;
using Nancy.TinyIoc;

namespace Nancy
{
	/// <summary>
	/// Only six codes are defined in this stub, where Nancy's HttpStatusCode enum covers the whole
	/// HTTP set.
	/// </summary>
	public enum HttpStatusCode { OK = 200, NoContent = 204, Unauthorized = 401, NotFound = 404, InternalServerError = 500, ServiceUnavailable = 503 }

	public class NancyContext
	{
		public Request Request { get; set; }
		public Response Response { get; set; }
		public IDictionary<string, object> Items { get; } = new Dictionary<string, object>();
		public IUserIdentity CurrentUser { get; set; }
	}

	public class Request
	{
		internal readonly NameValueCollection QueryValues;

		internal Request(string method, string path, NameValueCollection headers, NameValueCollection query, Stream body)
		{
			Method = method;
			Path = path;
			Headers = new RequestHeaders(headers);
			QueryValues = query;
			Query = new DynamicDictionary(query);
			Body = body;
		}

		public string Method { get; }
		public string Path { get; }
		public RequestHeaders Headers { get; }
		public dynamic Query { get; }
		public Stream Body { get; }
	}

	public class RequestHeaders
	{
		readonly NameValueCollection headers;
		internal RequestHeaders(NameValueCollection headers) => this.headers = headers;
		public IEnumerable<string> this[string name] => headers.GetValues(name) ?? new string[0];
		public IEnumerable<string> Keys => headers.AllKeys;
	}

	/// <summary>Query or route values read by member name (case-insensitive); a missing name gives a value without HasValue.</summary>
	public class DynamicDictionary : DynamicObject
	{
		readonly NameValueCollection values;
		internal DynamicDictionary(NameValueCollection values) => this.values = values;
		public dynamic this[string name] => new DynamicDictionaryValue(values[name]);

		public override bool TryGetMember(GetMemberBinder binder, out object result)
		{
			result = this[binder.Name];
			return true;
		}
	}

	public class DynamicDictionaryValue
	{
		readonly string value;
		internal DynamicDictionaryValue(string value) => this.value = value;
		public bool HasValue => value != null;
		/// <summary>
		/// Only a conversion to string exists in this stub, where Nancy's DynamicDictionaryValue
		/// also converts to numbers, bool, Guid and DateTime.
		/// </summary>
		public static implicit operator string(DynamicDictionaryValue v) => v.value;
	}

	public class Response
	{
		public HttpStatusCode StatusCode { get; set; } = HttpStatusCode.OK;
		public string ContentType { get; set; } = "text/html";
		public Action<Stream> Contents { get; set; } = s => { };
		public IDictionary<string, string> Headers { get; set; } = new Dictionary<string, string>();

		public static implicit operator Response(string contents) => new Response
		{
			Contents = s => { var bytes = Encoding.UTF8.GetBytes(contents); s.Write(bytes, 0, bytes.Length); }
		};
	}

	public interface ISerializer
	{
		void Serialize(object model, Stream outputStream);
	}

	public interface IResponseFormatter { }

	public static class FormatterExtensions
	{
		public static Response AsJson<TModel>(this IResponseFormatter formatter, TModel model) => new JsonResponse(model, new DefaultJsonSerializer());
	}

	/// <summary>Routes are collected when the module is built; the host builds a module per request.</summary>
	public abstract class NancyModule
	{
		internal readonly Dictionary<string, Func<dynamic, dynamic>> Routes = new Dictionary<string, Func<dynamic, dynamic>>(StringComparer.OrdinalIgnoreCase);
		sealed class Formatter : IResponseFormatter { }

		protected NancyModule() : this("") { }

		protected NancyModule(string modulePath)
		{
			Get = new RouteBuilder(this, "GET", modulePath);
			Post = new RouteBuilder(this, "POST", modulePath);
		}

		/// <summary>
		/// Only GET and POST route builders exist in this stub, where Nancy's module also offers
		/// Put, Delete, Patch, Head and Options.
		/// </summary>
		public RouteBuilder Get { get; }
		public RouteBuilder Post { get; }
		public Func<NancyContext, Response> Before { get; set; }
		public NancyContext Context { get; set; }
		public Request Request => Context.Request;
		public IResponseFormatter Response { get; } = new Formatter();

		public class RouteBuilder
		{
			readonly NancyModule module;
			readonly string method, modulePath;

			internal RouteBuilder(NancyModule module, string method, string modulePath)
			{
				this.module = module;
				this.method = method;
				this.modulePath = modulePath;
			}

			public Func<dynamic, dynamic> this[string path] { set => module.Routes[NancyHost.Key(method, modulePath + "/" + path)] = value; }
		}
	}

	public class DefaultNancyBootstrapper
	{
		protected virtual void ApplicationStartup(TinyIoCContainer container, IPipelines pipelines) { }
		protected virtual void RequestStartup(TinyIoCContainer container, IPipelines pipelines, NancyContext context) { }
		protected virtual void ConfigureConventions(NancyConventions nancyConventions) { }

		internal void Start(TinyIoCContainer container, IPipelines pipelines, NancyConventions conventions)
		{
			ApplicationStartup(container, pipelines);
			ConfigureConventions(conventions);
		}

		internal void StartRequest(TinyIoCContainer container, IPipelines pipelines, NancyContext context) => RequestStartup(container, pipelines, context);
	}

	public class ErrorPipeline
	{
		internal readonly List<Func<NancyContext, Exception, dynamic>> Items = new List<Func<NancyContext, Exception, dynamic>>();
		public void AddItemToEndOfPipeline(Func<NancyContext, Exception, dynamic> item) => Items.Add(item);
	}
}

namespace Nancy.Bootstrapper
{
	public interface IPipelines
	{
		Func<NancyContext, Response> BeforeRequest { get; set; }
		Action<NancyContext> AfterRequest { get; set; }
		ErrorPipeline OnError { get; }
	}

	internal sealed class Pipelines : IPipelines
	{
		public Func<NancyContext, Response> BeforeRequest { get; set; }
		public Action<NancyContext> AfterRequest { get; set; }
		public ErrorPipeline OnError { get; } = new ErrorPipeline();

		/// <summary>Per-request copy, so RequestStartup's additions end with the request.</summary>
		internal Pipelines Copy()
		{
			var copy = new Pipelines { BeforeRequest = BeforeRequest, AfterRequest = AfterRequest };
			copy.OnError.Items.AddRange(OnError.Items);
			return copy;
		}
	}
}

namespace Nancy.Security
{
	public interface IUserIdentity
	{
		string UserName { get; }
		IEnumerable<string> Claims { get; }
	}

	public static class ModuleSecurity
	{
		/// <summary>In a constructor: a module Before hook; inside a route: checked at once.</summary>
		public static void RequiresAuthentication(this NancyModule module)
		{
			Func<NancyContext, Response> check = ctx => string.IsNullOrEmpty(ctx.CurrentUser?.UserName) ? new Response { StatusCode = HttpStatusCode.Unauthorized } : null;
			if (module.Context == null)
				module.Before += check;
			else if (check(module.Context) is Response response)
				throw new EarlyExitException(response);
		}
	}

	internal sealed class EarlyExitException : Exception
	{
		internal readonly Response Response;
		internal EarlyExitException(Response response) => Response = response;
	}
}

namespace Nancy.Responses
{
	public class JsonResponse : Response
	{
		public JsonResponse(object model, ISerializer serializer)
		{
			ContentType = "application/json; charset=utf-8";
			Contents = s => serializer.Serialize(model, s);
		}
	}

	/// <summary>camelCase member names, ISO dates; dictionary keys as given.</summary>
	public class DefaultJsonSerializer : ISerializer
	{
		/// <summary>
		/// Serialization goes through Newtonsoft.Json in this stub, where Nancy 1.x's
		/// DefaultJsonSerializer uses Nancy's own built-in JSON serializer.
		/// </summary>
		static readonly Newtonsoft.Json.JsonSerializer Json = Newtonsoft.Json.JsonSerializer.Create(new Newtonsoft.Json.JsonSerializerSettings
		{
			ContractResolver = new Newtonsoft.Json.Serialization.DefaultContractResolver { NamingStrategy = new Newtonsoft.Json.Serialization.CamelCaseNamingStrategy() }
		});

		public void Serialize(object model, Stream outputStream)
		{
			using (var writer = new StreamWriter(outputStream, new UTF8Encoding(false), 1024, true))
				Json.Serialize(writer, model);
		}
	}
}

namespace Nancy.Responses.Negotiation
{
	/// <summary>A route's return value as a Response: a Response as is, a string as text/html, anything else as JSON.</summary>
	internal static class ResultConverter
	{
		internal static Response ToResponse(object result) => result as Response ?? (result is string s ? (Response)s : new JsonResponse(result, new DefaultJsonSerializer()));
	}
}

namespace Nancy.Conventions
{
	public class NancyConventions
	{
		/// <summary>Each gets the context and the root path and returns a file response or null.</summary>
		public IList<Func<NancyContext, string, Response>> StaticContentsConventions { get; } = new List<Func<NancyContext, string, Response>>();
	}

	public static class StaticContentConventionBuilder
	{
		/// <summary>
		/// Only the requested path is taken, and files come from the folder of that name under the
		/// root; Nancy's AddDirectory also takes a separate content path and a list of allowed
		/// extensions.
		/// </summary>
		public static Func<NancyContext, string, Response> AddDirectory(string requestedPath) => (ctx, root) =>
		{
			var prefix = "/" + requestedPath.Trim('/') + "/";
			if (!ctx.Request.Path.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
				return null;
			var dir = Path.GetFullPath(Path.Combine(root, requestedPath));
			var file = Path.GetFullPath(Path.Combine(dir, ctx.Request.Path.Substring(prefix.Length)));
			if (!file.StartsWith(dir, StringComparison.OrdinalIgnoreCase) || !File.Exists(file))
				return null;
			return new Response
			{
				ContentType = System.Web.MimeMapping.GetMimeMapping(file),
				Contents = s => { using (var f = File.OpenRead(file)) f.CopyTo(s); }
			};
		};
	}
}

namespace Nancy.ErrorHandling
{
	/// <summary>Found in the loaded assemblies, built once; the first that handles a response's status code runs.</summary>
	public interface IStatusCodeHandler
	{
		bool HandlesStatusCode(HttpStatusCode statusCode, NancyContext context);
		void Handle(HttpStatusCode statusCode, NancyContext context);
	}
}

namespace Nancy.ViewEngines
{
	public interface IViewFactory { }

	internal sealed class ViewFactory : IViewFactory { }

	/// <summary>Views are plain files beside the program, returned as they are.</summary>
	public class DefaultViewRenderer
	{
		/// <summary>
		/// The factory argument is ignored in this stub.
		/// </summary>
		public DefaultViewRenderer(IViewFactory factory) { }

		/// <summary>
		/// The model is ignored and the file comes back as plain text, where Nancy renders the view
		/// through its view engines; a missing file gives an empty page with status OK in this
		/// stub.
		/// </summary>
		public Response RenderView(NancyContext context, string viewName, object model)
		{
			var file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, viewName);
			return File.Exists(file) ? File.ReadAllText(file) : "";
		}
	}
}
