/*
 * Converts objects to and from XML strings with XmlSerializer, and unescapes JavaScript-style
 * string literals.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace norrotix.OnsitePaymentCommon.Utilities
{
    public static class XMLHelper
    {
        public static string SerializeToXml<T>(T value)
        {
            var serializer = new XmlSerializer(typeof(T));

            using (var stringWriter = new StringWriter())
            {
                // StringWriter reports UTF-16, so the generated XML declaration names utf-16
                // whatever encoding the text is later sent in.
                serializer.Serialize(stringWriter, value);
                return stringWriter.ToString();
            }
        }

        public static T DeserializeFromXml<T>(string xml)
        {
            var serializer = new XmlSerializer(typeof(T));

            using (var stringReader = new StringReader(xml))
            {
                // Throws InvalidOperationException when the XML does not match T's root element or
                // member types.
                return (T)serializer.Deserialize(stringReader);
            }
        }

        public static string JavaScriptStringDecode(string encodedString)
        {
            return System.Text.RegularExpressions.Regex.Replace(
                encodedString,
                @"\\u([0-9A-Fa-f]{4})",
                m => ((char)Convert.ToInt32(m.Groups[1].Value, 16)).ToString())
                .Replace("\\\"", "\"")
                .Replace("\\\'", "\'")
                .Replace(@"\\", "\\")
                .Replace(@"\/", "/")
                .Replace(@"\b", "\b")
                .Replace(@"\f", "\f")
                .Replace(@"\n", "\n")
                .Replace(@"\r", "\r")
                .Replace(@"\t", "\t");
        }
    }
}
