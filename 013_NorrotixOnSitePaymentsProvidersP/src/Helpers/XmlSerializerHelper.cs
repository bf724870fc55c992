/*
 * Converts between provider XML and model objects with XmlSerializer: requests of any type are
 * written to an indented string without an XML declaration or namespace attributes, and replies
 * are read back into Planet3CXmlResponse.
 */
using Norrotix.OnSitePayments.Common.Helpers;
using Norrotix.OnSitePayments.Providers.Planet3CXml.Models;
using NLog;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace Norrotix.OnSitePayments.Providers.Planet3CXml.Helpers;

public static class XmlSerializerHelper
{
    private static readonly Logger _log = LogManager.GetCurrentClassLogger();

    private static readonly XmlWriterSettings _xmlSettings = new()
    {
        Encoding = Encoding.UTF8,
        Indent = true,
        OmitXmlDeclaration = true,
        Async = true
    };

    /// <summary>
    /// An empty prefix-and-namespace pair stops the serializer from adding the default xsi and xsd
    /// namespace declarations to the root element.
    /// </summary>
    private static readonly XmlSerializerNamespaces _xmlNamespaces = new([new XmlQualifiedName(string.Empty, string.Empty)]);

    public static async Task<string> SerializeRequestAsync<T>(T request)
    {
        XmlSerializer serializer = new(typeof(T));

        StringBuilder sb = new();

        await using (StringWriter textWriter = new(sb))
        {
            await using (XmlWriter _xmlWriter = XmlWriter.Create(textWriter, _xmlSettings))
            {
                serializer.Serialize(_xmlWriter, request, _xmlNamespaces);
                var xmlString = sb.ToString();
                // Only the logged copy is sanitized; the caller gets the unaltered XML.
                _log.Info("Serialized Request : " + XmlSanitizeHelper.SanitizeXmlStringForLogging(xmlString));
                return xmlString;
            }
        }
    }

    public static Planet3CXmlResponse DeserializeResponse(string responseString)
    {
        XmlSerializer xmlSerializer = new (typeof(Planet3CXmlResponse));

        // A null or non-matching result becomes an error response built by ResponseHelper;
        // malformed XML throws from Deserialize instead of reaching this branch.
        if (xmlSerializer.Deserialize(new StringReader(responseString)) is not Planet3CXmlResponse response)
        {
            _log.Error("Error deserializing response");
            response = ResponseHelper.BuildErrorResponse("Error deserializing response");
        }

        return response;
    }
}
