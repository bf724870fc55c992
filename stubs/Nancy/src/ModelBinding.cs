// Replaces the Nancy 1.x model binding subset Director (005) uses, written from its callers.
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web;
using Nancy.ModelBinding.DefaultBodyDeserializers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace Nancy.ModelBinding
{
	public static class ModuleExtensions
	{
		/// <summary>
		/// Binds the query, then a form or JSON body over it, into a new T: names match case-insensitively,
		/// properties and fields, nested objects and lists. The body stays readable for the next Bind.
		/// </summary>
		public static T Bind<T>(this NancyModule module)
		{
			var request = module.Request;
			var data = new JObject();
			Add(data, request.QueryValues);
			request.Body.Position = 0;
			var body = new StreamReader(request.Body).ReadToEnd();
			request.Body.Position = 0;
			var contentType = (request.Headers["Content-Type"].FirstOrDefault() ?? "").ToLowerInvariant();
			if (contentType.Contains("json") && body.Trim() != "")
				foreach (var property in JsonConvert.DeserializeObject<JObject>(body, BodySettings.Read).Properties())
					data[property.Name] = property.Value;
			else if (contentType.Contains("x-www-form-urlencoded"))
				Add(data, HttpUtility.ParseQueryString(body));
			return data.ToObject<T>(BodySettings.Binder);
		}

		static void Add(JObject data, NameValueCollection values)
		{
			foreach (string key in values)
				if (key != null && values[key] != "")
					data[key] = values[key];
		}
	}
}

namespace Nancy.ModelBinding.DefaultBodyDeserializers
{
	internal static class BodySettings
	{
		internal static readonly JsonSerializerSettings Read = new JsonSerializerSettings { DateParseHandling = DateParseHandling.None, FloatParseHandling = FloatParseHandling.Decimal };

		/// <summary>Null values are skipped (protobuf setters refuse null), and so are members without a setter (protobuf repeated fields).</summary>
		internal static readonly JsonSerializer Binder = JsonSerializer.Create(new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore, ContractResolver = new WritableOnly() });

		sealed class WritableOnly : DefaultContractResolver
		{
			protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
			{
				var property = base.CreateProperty(member, memberSerialization);
				property.Ignored |= !property.Writable;
				return property;
			}
		}
	}
}
