/*
 * Reflection-driven XML reading and writing for the request and response models that derive from
 * it. It works through IXmlSerializable, so XmlSerializer calls ReadXml and WriteXml instead of
 * using its own mapping. Reading copies root attributes into same-named properties and then walks
 * the child elements: List<T> properties go through ReadCollectionProperties, which builds each
 * item with ReadXmlIntoObject, and every other known element is converted by
 * SetSimplePropertyValue. Writing emits [XmlAttribute] properties first and then the remaining
 * non-null properties as child elements. Element enums are translated through their XmlEnum names
 * in both directions by GetEnumValueToWrite and GetEnumValueFromString, while attribute enums are
 * written with ToString and read with Enum.Parse, so they use plain member names.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Norrotix.OnSitePayments.Providers.Planet3CXml.Models
{
    public class Planet3CXmlBase : IXmlSerializable
    {
        /// <summary>
        /// Returns no schema; the shape of the XML comes only from the reflection below.
        /// </summary>
        public XmlSchema? GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Leaves the reader just past this element's end tag, or past the element itself when it
        /// is empty, which is where XmlSerializer expects it. Properties are matched by exact,
        /// case-sensitive public property name, and names given in XmlElement or XmlAttribute are
        /// not consulted here.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            // Read the root element
            reader.MoveToContent();

            // Read attributes for the root element if any
            if (reader.HasAttributes)
            {
                for (var i = 0; i < reader.AttributeCount; i++)
                {
                    reader.MoveToAttribute(i);
                    var prop = GetType().GetProperty(reader.Name);
                    if (prop != null)
                    {
                        // Attribute text goes in unconverted, except for enums. Enum.Parse matches
                        // those by member name and throws on an unknown value, so attribute-bound
                        // properties need to be strings or enums for SetValue to accept the value.
                        prop.SetValue(this, prop.PropertyType.IsEnum ? Enum.Parse(prop.PropertyType, reader.Value) : reader.Value);
                    }
                }
                // Returns to the element node, because IsEmptyElement and ReadStartElement below
                // act on the element, not on its last attribute.
                reader.MoveToElement(); // Move back to the element
            }

            // This is captured before ReadStartElement moves the reader on. An empty element such
            // as <Request/> has no end tag, so returning early avoids reading an end tag that is
            // not there.
            var isEmptyElement = reader.IsEmptyElement;
            reader.ReadStartElement(); // Read the main element itself
            if (isEmptyElement)
                return;

            // Read child elements
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                // Whitespace, text and comments between children are stepped over one node at a
                // time.
                if (reader.NodeType != XmlNodeType.Element)
                {
                    reader.Read();
                    continue;
                }

                var property = GetType().GetProperty(reader.LocalName);
                if (property == null)
                {
                    // Skip moves over the unknown element and all of its descendants to the next
                    // sibling.
                    reader.Skip();
                    continue;
                }

                var propertyType = property.PropertyType;

                // Handle collections
                if (propertyType.IsGenericType && propertyType.GetGenericTypeDefinition() == typeof(List<>))
                {
                    // The collection reader consumes the whole list element, so the loop resumes
                    // at the following sibling without another Read.
                    ReadCollectionProperties(reader, property);
                    continue;
                }

                // Handle simple properties
                var value = reader.ReadElementContentAsString(); // Get the element's content as a string
                // ReadElementContentAsString returns the text and moves past the end tag. It
                // throws if the element holds child elements, so non-list properties must be flat
                // values.
                SetSimplePropertyValue(property, this, value);
            }

            reader.ReadEndElement(); // Read the end element
        }

        /// <summary>
        /// Every child element of the list element becomes one new T, whatever its name. Items are
        /// appended to the list already on the property, or to a new List&lt;T&gt; if there is
        /// none, and the property is reassigned at the end.
        /// </summary>
        private void ReadCollectionProperties(XmlReader reader, PropertyInfo property)
        {
            // Handle collections
            var propertyType = property.PropertyType;
            var itemType = propertyType.GetGenericArguments()[0];

            // Because the existing list is reused, a second read into the same object adds to the
            // earlier items rather than replacing them.
            var collection = (IList?)property.GetValue(this) ?? (IList?)Activator.CreateInstance(propertyType);

            var isEmptyElement = reader.IsEmptyElement;
            reader.ReadStartElement(); // Move to the content inside the collection
            if (isEmptyElement)
            {
                // An empty list element still leaves a non-null, empty list on the property.
                property.SetValue(this, collection);
                return;
            }

            while (reader.NodeType != XmlNodeType.EndElement)
            {
                if (reader.NodeType != XmlNodeType.Element)
                {
                    reader.Read();
                    continue;
                }

                // Read the collection element itself
                if (itemType != null)
                {
                    // T needs a public parameterless constructor for Activator.CreateInstance.
                    var item = Activator.CreateInstance(itemType);
                    if (item != null)
                    {
                        // ReadXmlIntoObject consumes the item element entirely, which is what
                        // advances this loop.
                        ReadXmlIntoObject(reader, item);
                        collection?.Add(item);
                    }
                }
            }

            reader.ReadEndElement(); // Move past the end element of the collection

            property.SetValue(this, collection);
        }


        /// <summary>
        /// Follows the same steps as ReadXml, but works against any target object and has no
        /// List&lt;T&gt; branch, so each matched child element of an item is read as a simple
        /// value.
        /// </summary>
        private static void ReadXmlIntoObject(XmlReader reader, object target)
        {
            var targetType = target.GetType();

            // Read the root element of the object into the target
            reader.MoveToContent();

            // Read attributes for the root element if any
            if (reader.HasAttributes)
            {
                for (var i = 0; i < reader.AttributeCount; i++)
                {
                    reader.MoveToAttribute(i);
                    var prop = targetType.GetProperty(reader.Name);
                    if (prop != null)
                    {
                        object? attribVal = prop.PropertyType.IsEnum ? Enum.Parse(prop.PropertyType, reader.Value) : reader.Value;
                        prop.SetValue(target, attribVal);
                    }
                }
                reader.MoveToElement(); // Move back to the element
            }

            var isEmptyElement = reader.IsEmptyElement;
            reader.ReadStartElement(); // Read the main element itself
            if (isEmptyElement)
                return;

            // Read child elements
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                if (reader.NodeType != XmlNodeType.Element)
                {
                    reader.Read();
                    continue;
                }

                var property = targetType.GetProperty(reader.LocalName);
                if (property == null)
                {
                    reader.Skip();
                    continue;
                }

                // Handle simple properties
                var value = reader.ReadElementContentAsString(); // Get the element's content as a string
                SetSimplePropertyValue(property, target, value);
            }

            reader.ReadEndElement(); // Read the end element
        }

        /// <summary>
        /// Converts element text to the property's type. Decimal and decimal? are parsed with the
        /// invariant culture, so "12.50" becomes 12.50m. Enums are matched against their written
        /// XML names. Anything else is assigned as the raw string, so other property types must
        /// accept a string.
        /// </summary>
        private static void SetSimplePropertyValue(PropertyInfo property, object target, string value)
        {
            var propertyType = property.PropertyType;

            // Handle basic types
            if (propertyType == typeof(decimal?) || propertyType == typeof(decimal))
            {
                // An empty element yields null here, which leaves a decimal? property null.
                decimal? decimalValue = !string.IsNullOrEmpty(value) ? decimal.Parse(value, CultureInfo.InvariantCulture) : default;
                property.SetValue(target, decimalValue);

                return;
            }

            if (propertyType.IsEnum)
            {
                var enumValue = GetEnumValueFromString(value, propertyType);
                // Text that matches no enum name leaves the property at its current value instead
                // of throwing.
                if (enumValue == null)
                {
                    return;
                }

                property.SetValue(target, enumValue);

                return;
            }

            property.SetValue(target, value);
        }

        /// <summary>
        /// XmlSerializer writes the root start and end tags from XmlRoot, so this method only adds
        /// attributes and children. Attributes get their own first pass because XmlWriter needs
        /// them before any child content.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            // Write properties marked with [XmlAttribute] as attributes
            foreach (var prop in GetType().GetProperties())
            {
                // Attributes are named after the property; a name given inside XmlAttribute is not
                // used.
                var attribute = prop.GetCustomAttribute<XmlAttributeAttribute>();
                if (attribute == null)
                {
                    continue;
                }

                var value = prop.GetValue(this);
                // A null attribute is still written, with an empty value, so every [XmlAttribute]
                // property always appears. Enum attributes use ToString, which gives the plain
                // member name.
                writer.WriteAttributeString(prop.Name, value?.ToString() ?? string.Empty);
            }

            // Write child elements
            foreach (var prop in GetType().GetProperties())
            {
                var value = prop.GetValue(this);
                // Only null values are left out here, so non-nullable decimals and enums always
                // reach the branches below.
                if (value == null)
                {
                    continue;
                }

                // Skip attributes
                if (prop.GetCustomAttribute<XmlAttributeAttribute>() != null)
                {
                    continue;
                }

                // Handle XmlElement name
                var elementAttribute = prop.GetCustomAttribute<XmlElementAttribute>();
                // The XmlElement name is used when one is given, otherwise the property name; a
                // property marked XmlElement("Type") is written as <Type>.
                var elementName = !string.IsNullOrEmpty(elementAttribute?.ElementName) ? elementAttribute.ElementName : prop.Name;

                // Handle nullable decimal or decimal properties
                if (prop.PropertyType == typeof(decimal?) || prop.PropertyType == typeof(decimal))
                {
                    // Unboxing to decimal also works for a non-null decimal?, because it is boxed
                    // as a plain decimal. The invariant culture always writes a dot, and the
                    // value's scale is kept, so 23.50m is written as 23.50.
                    var decimalValue = (decimal)value;
                    writer.WriteElementString(elementName, decimalValue.ToString(CultureInfo.InvariantCulture));
                }
                else if (prop.PropertyType.IsEnum)
                {
                    // Handle enums
                    var enumValue = value.ToString();
                    // The enum is written under its XmlEnum name when the member has one,
                    // otherwise under its member name.
                    var enumValueToWrite = enumValue != null ? GetEnumValueToWrite(enumValue, prop.PropertyType) : string.Empty;
                    if (string.IsNullOrWhiteSpace(enumValueToWrite))
                    {
                        continue;
                    }

                    // Write the enum value as a string
                    writer.WriteElementString(elementName, enumValueToWrite);
                }
                else
                {
                    // Handle other cases (e.g., string, int)
                    var propValue = value.ToString();
                    // Blank strings are dropped entirely, unlike attributes, so such an element
                    // appears only when it has text.
                    if (string.IsNullOrWhiteSpace(propValue))
                    {
                        continue;
                    }

                    writer.WriteElementString(elementName, propValue);
                }
            }
        }

        /// <summary>
        /// Looks up the enum member with exactly this name and returns its XmlEnum name. It returns
        /// the given text when there is no such member or no XmlEnum attribute, and null for empty
        /// input.
        /// </summary>
        private static string? GetEnumValueToWrite(string valueAsString, Type propertyType)
        {
            if (string.IsNullOrEmpty(valueAsString))
            {
                return null;
            }

            var member = propertyType.GetMember(valueAsString).FirstOrDefault();
            if (member == null)
            {
                return valueAsString;
            }

            var attribute = member.GetCustomAttributes(false).OfType<XmlEnumAttribute>().FirstOrDefault();
            return attribute != null ? attribute.Name : valueAsString;
        }

        /// <summary>
        /// Reverse of GetEnumValueToWrite: it computes the written name of every defined value and
        /// returns the first one whose text equals attribVal exactly, case included. It returns
        /// null when none match.
        /// </summary>
        private static object? GetEnumValueFromString(string attribVal, Type propertyType)
        {
            if (!propertyType.IsEnum)
            {
                throw new ArgumentException("The supplied type is not an Enum.");
            }

            foreach (var value in Enum.GetValues(propertyType))
            {
                dynamic valueAsNormalType = Convert.ChangeType(value, propertyType);
                dynamic valueToCompare = GetEnumValueToWrite(valueAsNormalType.ToString(), propertyType);

                // Both sides are strings at run time, so this is ordinal string equality, and a
                // null from GetEnumValueToWrite never matches.
                if (valueToCompare == attribVal)
                {
                    return value;
                }
            }

            return null;
        }
    }
}
