using Norrotix.OnSitePayments.Common.Helpers;
using Norrotix.OnSitePayments.Providers.FreedomPay.Models;
using NLog;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;

namespace Norrotix.OnSitePayments.Providers.FreedomPay.Helpers
{
    public static class XmlSerializerHelper
    {
        private static readonly NLog.Logger _log = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Encoding has no effect when writing to a StringWriter, because the output string is
        /// always UTF-16. Async must be true for the await using disposal below.
        /// </summary>
        private static readonly XmlWriterSettings _xmlSettings = new XmlWriterSettings
        {
            Encoding = Encoding.UTF8, // Preserve Unicode characters while avoiding BOM
            Indent = true,            // For better readability
            OmitXmlDeclaration = true, // Omit the XML declaration (<?xml ... ?>)
            Async = true
        };

        // Create an XmlSerializerNamespaces object and add an empty namespace
        private static readonly XmlSerializerNamespaces _xmlNamespaces;

        static XmlSerializerHelper()
        {
            // Set up XmlSerializerNamespaces with an empty default namespace
            _xmlNamespaces = new XmlSerializerNamespaces();
            // An empty prefix mapped to an empty namespace stops the serializer adding the default
            // xsi/xsd namespace declarations to the root element.
            _xmlNamespaces.Add(string.Empty, string.Empty); // Empty prefix
        }

        /// <summary>
        /// Serializes the request asynchronously into an XML string.
        /// </summary>
        /// <typeparam name="T">The type to serialize.</typeparam>
        /// <param name="request">The request object to serialize.</param>
        /// <returns>A string containing the serialized request.</returns>
        public static async Task<string> SerializeRequestAsync<T>(T request)
        {
            // A new serializer is built on every call. For this constructor overload,
            // XmlSerializer reuses the generated assembly per type.
            var serializer = new XmlSerializer(typeof(T));
            var sb = new StringBuilder();

            await using var stringWriter = new StringWriter(sb);
            await using var xmlWriter = XmlWriter.Create(stringWriter, _xmlSettings);

            // Serialize using the namespace-free XmlWriterSettings and XmlSerializerNamespaces
            serializer.Serialize(xmlWriter, request, _xmlNamespaces);
            // The string is read before the writers are disposed. If the writer has not flushed by
            // this point, the result may be cut short.
            var requestStr = sb.ToString();
            // The XML is sanitized for logging, but the request itself is returned unmodified.
            _log.Info("Serialized Request : " + XmlSanitizeHelper.SanitizeXmlStringForLogging(requestStr));
            return requestStr;
        }

        /// <summary>
        /// Deserializes the XML response to a FreedomPayResponse object.
        /// </summary>
        /// <param name="responseString">The XML string to deserialize.</param>
        /// <returns>A FreedomPayResponse object.</returns>
        public static FreedomPayResponse DeserializeResponse(string responseString)
        {
            var serializer = new XmlSerializer(typeof(FreedomPayResponse));
            using var stream = new StringReader(responseString);
            // A malformed XML string throws InvalidOperationException rather than reaching this
            // fallback. Only a result that is not a FreedomPayResponse becomes an "E" response.
            if (serializer.Deserialize(stream) is not FreedomPayResponse deserializedResponse)
            {
                _log.Error("Error deserializing response");
                deserializedResponse = ResponseHelper.BuildErrorResponse("Error deserializing response");
            }

            return deserializedResponse;
        }
    }
}
