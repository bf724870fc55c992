// Replacement for the Adyen .NET library's local terminal API subset, written from its callers.
using System.Text;
using Adyen.Model.TerminalApi;
using Adyen.Model.TerminalApi.Message;
using Adyen.Security;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace Adyen.ApiSerialization
{
    public class SaleToPoiMessageSerializer
    {
        internal static readonly JsonSerializerSettings Settings = new()
        {
            NullValueHandling = NullValueHandling.Ignore,
            DateParseHandling = DateParseHandling.None,
            DateFormatString = "yyyy-MM-dd'T'HH:mm:ss.fffK",
        };

        public string Serialize(SaleToPOIRequest request)
        {
            return JsonConvert.SerializeObject(new { SaleToPOIRequest = request }, Settings);
        }

        public SaleToPOIResponse Deserialize(string json)
        {
            return JsonConvert.DeserializeObject<Dictionary<string, SaleToPOIResponse>>(json, Settings)["SaleToPOIResponse"];
        }
    }

    public class SaleToPoiMessageSecuredSerializer
    {
        /// <summary>The root is "SaleToPOIResponse" for a response header, otherwise "SaleToPOIRequest".</summary>
        public string Serialize(SaleToPoiMessageSecured message)
        {
            var root = message.MessageHeader.MessageType == MessageType.Response ? "SaleToPOIResponse" : "SaleToPOIRequest";
            return JsonConvert.SerializeObject(new Dictionary<string, SaleToPoiMessageSecured> { [root] = message }, SaleToPoiMessageSerializer.Settings);
        }

        public SaleToPoiMessageSecured Deserialize(string json)
        {
            return JsonConvert.DeserializeObject<Dictionary<string, SaleToPoiMessageSecured>>(json, SaleToPoiMessageSerializer.Settings).Values.First();
        }
    }

    /// <summary>
    /// Writes a message's fields by name, except MessagePayload, which goes under its type name
    /// ("PaymentRequest", ...); reading maps such a key back to the Adyen.Model.TerminalApi type of that name.
    /// </summary>
    internal class NexoMessageConverter : JsonConverter
    {
        public override bool CanConvert(Type objectType) => false;

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            var json = new JObject();
            foreach (var field in value.GetType().GetFields())
            {
                var fieldValue = field.GetValue(value);
                if (fieldValue != null)
                {
                    json[field.Name == "MessagePayload" ? fieldValue.GetType().Name : field.Name] = JToken.FromObject(fieldValue, serializer);
                }
            }

            json.WriteTo(writer);
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            if (reader.TokenType == JsonToken.Null)
            {
                return null;
            }

            var message = Activator.CreateInstance(objectType);
            foreach (var property in JObject.Load(reader).Properties())
            {
                var field = objectType.GetField(property.Name);
                // A property that is neither a field of the message nor the name of a class in
                // this namespace is dropped. So an EventNotification, a LoginResponse or any other
                // payload without a class here leaves MessagePayload null, while the Adyen library
                // has model classes for those.
                var type = field?.FieldType ?? typeof(Response).Assembly.GetType(typeof(Response).Namespace + "." + property.Name);
                if (type != null)
                {
                    (field ?? objectType.GetField("MessagePayload")).SetValue(message, property.Value.ToObject(type, serializer));
                }
            }

            return message;
        }
    }

    /// <summary>SaleToAcquirerData travels as a base64 string of camel-cased JSON.</summary>
    internal class SaleToAcquirerDataConverter : JsonConverter
    {
        private static readonly JsonSerializerSettings CamelCase = new()
        {
            NullValueHandling = NullValueHandling.Ignore,
            ContractResolver = new DefaultContractResolver { NamingStrategy = new CamelCaseNamingStrategy() },
        };

        public override bool CanConvert(Type objectType) => false;

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue(Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value, CamelCase))));
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            var token = JToken.Load(reader);
            if (token.Type != JTokenType.String)
            {
                return token.ToObject(objectType, serializer);
            }

            // Key=value text (the other form the terminal allows) is not read.
            try
            {
                return JsonConvert.DeserializeObject(Encoding.UTF8.GetString(Convert.FromBase64String((string)token)), objectType);
            }
            catch (FormatException)
            {
                return null;
            }
        }
    }
}
