/*
 * Gives derived model classes XML serialization through IXmlSerializable, using reflection over
 * their public properties. Writing emits properties marked with XmlAttribute as attributes, then
 * each other non-null property as a child element: decimals get two places, enums use their
 * XmlEnum names, and List<> properties become a wrapper element around their items. Reading maps
 * attribute names and child element local names to property names and skips unknown elements. It
 * fills List<> properties by creating item instances and populating them one level deep through
 * ReadXmlIntoObject. Both directions share the decimal and enum conversions in
 * SetSimplePropertyValue, GetEnumValueToWrite and GetEnumValueFromString.
 */
namespace Norrotix.OnSitePayments.Providers.FreedomPay.Models;

using System.Collections;
using System.Reflection;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

public class FreedomPayXmlBase : IXmlSerializable
{
    /// <summary>
    /// Element name and namespace pair that GetElementDetails resolves for each property before
    /// writing.
    /// </summary>
    private record ElementDetails(string ElementName, string ElementNamespace);

    /// <summary>
    /// IXmlSerializable expects GetSchema to return null.
    /// </summary>
    public XmlSchema? GetSchema() => null;

    public void ReadXml(XmlReader reader)
    {
        reader.MoveToContent();

        if (reader.HasAttributes)
        {
            for (var i = 0; i < reader.AttributeCount; i++)
            {
                reader.MoveToAttribute(i);
                // Matching uses the attribute's qualified name, and attributes with no property of
                // that name are ignored. Enum attributes are parsed by member name, which is what
                // WriteXmlAttributes produces through ToString(). An unknown name makes Enum.Parse
                // throw.
                var propertyInfo = this.GetType().GetProperty(reader.Name);

                if (propertyInfo != null)
                {
                    propertyInfo.SetValue(
                        this,
                        propertyInfo.PropertyType.IsEnum
                            ? Enum.Parse(propertyInfo.PropertyType, reader.Value)
                            : reader.Value);
                }
            }

            // Returns the reader from the last attribute to the element itself, so the
            // IsEmptyElement test and ReadStartElement below act on the element.
            reader.MoveToElement();
        }

        // This is checked before the start tag is consumed, so it looks at this element, not
        // its first child.
        if (reader.IsEmptyElement)
        {
            // Consumes the self-closing tag so the caller's reader ends up past this element, just
            // as ReadEndElement does in the non-empty case.
            reader.Read();
            return;
        }

        reader.ReadStartElement();

        // Each branch below moves the reader forward, so the loop ends when it reaches this
        // element's own end tag.
        while (reader.NodeType != XmlNodeType.EndElement)
        {
            if (reader.NodeType == XmlNodeType.Element)
            {
                // Children are matched by local name against property names, not against any
                // XmlElement name that the write side uses.
                var property = this.GetType().GetProperty(reader.LocalName);
                if (property == null)
                {
                    reader.Skip();
                    continue;
                }

                var propertyType = property.PropertyType;

                if (propertyType.IsGenericType && propertyType.GetGenericTypeDefinition() == typeof(List<>))
                {
                    ReadCollectionProperties(reader, property);
                    continue;
                }

                // ReadElementContentAsString takes only text content and moves past the child's
                // end tag. A child containing further elements makes it throw.
                var value = reader.ReadElementContentAsString();
                SetSimplePropertyValue(property, this, value);
            }
            else
            {
                reader.Read();
            }
        }

        reader.ReadEndElement();
    }

    private void ReadCollectionProperties(XmlReader reader, PropertyInfo property)
    {
        var propertyType = property.PropertyType;
        var listItemType = propertyType.GetGenericArguments()[0];
        // A list already assigned to the property, for example by an initializer, is reused so
        // items are appended. Otherwise a new list of the property's type is created.
        var listInstance = (IList?)(property.GetValue(this) ?? Activator.CreateInstance(propertyType))!;

        // Consumes the wrapper element's start tag, so the loop below sees the item elements.
        reader.ReadStartElement();

        while (reader.NodeType != XmlNodeType.EndElement)
        {
            // Whitespace and comment nodes between items are stepped over.
            if (reader.NodeType != XmlNodeType.Element)
            {
                reader.Read();
                continue;
            }

            if (listItemType != null)
            {
                var itemInstance = Activator.CreateInstance(listItemType);
                if (itemInstance != null)
                {
                    // Items are filled with the static reflection reader rather than their own
                    // ReadXml. Nested lists inside an item are therefore not read as lists.
                    ReadXmlIntoObject(reader, itemInstance);
                    listInstance.Add(itemInstance);
                }
            }
        }

        reader.ReadEndElement();
        // Assigned even when the list was reused, so a property that was null before now holds the
        // newly created list.
        property.SetValue(this, listInstance);
    }

    // This method reads XML from the reader into a target object using reflection.
    private static void ReadXmlIntoObject(XmlReader reader, object target)
    {
        var type = target.GetType();
        reader.MoveToContent();

        if (reader.HasAttributes)
        {
            for (var i = 0; i < reader.AttributeCount; i++)
            {
                reader.MoveToAttribute(i);
                var propertyInfo = type.GetProperty(reader.Name);
                if (propertyInfo != null)
                {
                    object value = propertyInfo.PropertyType.IsEnum
                        ? Enum.Parse(propertyInfo.PropertyType, reader.Value)
                        : reader.Value;

                    propertyInfo.SetValue(target, value);
                }
            }

            reader.MoveToElement();
        }

        // As in ReadXml, this tests the item element itself before its start tag is consumed,
        // not its first child.
        if (reader.IsEmptyElement)
        {
            reader.Read();
            return;
        }

        reader.ReadStartElement();

        while (reader.NodeType != XmlNodeType.EndElement)
        {
            if (reader.NodeType != XmlNodeType.Element)
            {
                reader.Read();
                continue;
            }

            var property = type.GetProperty(reader.LocalName);
            if (property == null)
            {
                reader.Skip();
                continue;
            }

            var value = reader.ReadElementContentAsString();
            // A List<> property on an item reaches SetSimplePropertyValue as a plain string.
            SetSimplePropertyValue(property, target, value);
        }

        reader.ReadEndElement();
    }

    private static void SetSimplePropertyValue(PropertyInfo property, object target, string value)
    {
        var propertyType = property.PropertyType;

        // For decimal or nullable decimal, parse and set a decimal value if provided; otherwise, set default values.
        if (propertyType == typeof(Decimal?) || propertyType == typeof(Decimal))
        {
            // Parsing uses the invariant culture, so "12.50" reads as twelve and a half under any
            // current culture. An empty element gives null, which reflection stores as 0 when the
            // property is a non-nullable decimal.
            Decimal? decimalValue = !string.IsNullOrEmpty(value)
                ? Decimal.Parse(value, System.Globalization.CultureInfo.InvariantCulture)
                : default(Decimal?);
            property.SetValue(target, decimalValue);
            return;
        }

        // For enum properties, attempt to map the string to an enum value using the helper method.
        if (propertyType.IsEnum)
        {
            // Text that matches no member leaves the property at its existing value instead of
            // throwing.
            object? enumValue = GetEnumValueFromString(value, propertyType);
            if (enumValue != null)
            {
                property.SetValue(target, enumValue);
            }
            return;
        }

        // For all other properties, assume they are strings.
        property.SetValue(target, value);
    }

    public void WriteXml(XmlWriter writer)
    {
        // Attributes have to be written before any element content on the current XmlWriter
        // element, so this order matters.
        this.WriteXmlAttributes(writer);
        this.WriteXmlElements(writer);
    }

    private static string? GetEnumValueToWrite(string valueAsString, Type propertyType)
    {
        if (string.IsNullOrEmpty(valueAsString))
        {
            return null;
        }

        // Looks up the member named by the enum's ToString(). A combined flags text such as "A, B"
        // finds no member and is returned unchanged.
        var memberInfo = propertyType.GetMember(valueAsString).FirstOrDefault();
        if (memberInfo is null)
        {
            return valueAsString;
        }

        var attribute = memberInfo.GetCustomAttributes(false).OfType<XmlEnumAttribute>().FirstOrDefault();
        if (attribute != null)
        {
            // For a member declared as [XmlEnum("sale")] Sale, the text "Sale" becomes "sale".
            return attribute.Name!;
        }

        return valueAsString;
    }

    private static object? GetEnumValueFromString(string attribVal, Type propertyType)
    {
        if (!propertyType.IsEnum)
        {
            throw new ArgumentException("The supplied type is not an Enum.");
        }

        foreach (var val in Enum.GetValues(propertyType))
        {
            // Each value is turned into the text that would be written and compared ordinally with
            // the input. The first exact match wins, so matching is case-sensitive.
            var valueCast = Convert.ChangeType(val, propertyType);
            var valueText = GetEnumValueToWrite(valueCast.ToString()!, propertyType);
            if (valueText == attribVal)
            {
                return val;
            }
        }

        return null;
    }

    private static bool IsAttribute(PropertyInfo property) =>
        property.GetCustomAttribute<XmlAttributeAttribute>() != null;

    private static ElementDetails GetElementDetails(PropertyInfo property)
    {
        var xmlElementAttribute = property.GetCustomAttribute<XmlElementAttribute>();

        // With no XmlElement attribute, or one without an ElementName, the property name is used
        // as written.
        var elementName = !string.IsNullOrEmpty(xmlElementAttribute?.ElementName)
            ? xmlElementAttribute.ElementName
            : property.Name; // These are set to the correct value in the api spec, so we cannot upper-case the first letter.
        var elementNamespace = !string.IsNullOrEmpty(xmlElementAttribute?.Namespace)
            ? xmlElementAttribute.Namespace
            : string.Empty;
        return new ElementDetails(elementName, elementNamespace);
    }

    private void WriteXmlAttributes(XmlWriter writer)
    {
        foreach (var property in this.GetType().GetProperties())
        {
            if (!IsAttribute(property))
            {
                continue;
            }

            var propertyValue = property.GetValue(this);
            // Uses the property name even if XmlAttribute gives a different name. A null value
            // still produces the attribute, with an empty string.
            writer.WriteAttributeString(property.Name, propertyValue?.ToString() ?? string.Empty);
        }
    }

    private void WriteXmlElements(XmlWriter writer)
    {
        foreach (var property in this.GetType().GetProperties())
        {
            var propertyValue = property.GetValue(this);

            // Null properties are left out entirely, so on read they keep whatever value the
            // object was constructed with.
            if (propertyValue == null || IsAttribute(property))
            {
                continue;
            }

            var elementDetails = GetElementDetails(property);

            // Decimal values are written with two decimal places.
            if (property.PropertyType == typeof(decimal?) || property.PropertyType == typeof(decimal))
            {
                // Unboxing works for decimal? too, because a non-null boxed nullable is a plain
                // boxed decimal. For example 12.5 is written as "12.50".
                var decimalValue = (decimal)propertyValue;
                writer.WriteElementString(
                    elementDetails.ElementName,
                    elementDetails.ElementNamespace,
                    decimalValue.ToString("F2", System.Globalization.CultureInfo.InvariantCulture));
            }
            else if (property.PropertyType.IsEnum)
            {
                string? valueString = propertyValue.ToString();
                var valueToWrite = valueString != null ? GetEnumValueToWrite(valueString, property.PropertyType) : string.Empty;
                if (!string.IsNullOrWhiteSpace(valueToWrite))
                {
                    writer.WriteElementString(elementDetails.ElementName, elementDetails.ElementNamespace, valueToWrite);
                }
            }
            else if (property.PropertyType.IsGenericType && property.PropertyType.GetGenericTypeDefinition() == typeof(List<>))
            {
                // This is a list of items. Write parent element and iterate over the list.
                WriteListProperty(writer, elementDetails.ElementName, elementDetails.ElementNamespace, propertyValue);
            }
            else
            {
                // Write the element as a string.
                var valueString = propertyValue.ToString();
                // Empty or whitespace-only strings are not written, so they read back as null.
                if (!string.IsNullOrWhiteSpace(valueString))
                {
                    writer.WriteElementString(elementDetails.ElementName, elementDetails.ElementNamespace, valueString);
                }
            }
        }
    }

    private static void WriteListProperty(XmlWriter writer, string elementName, string elementNamespace, object value)
    {
        if (value == null)
        {
            return;
        }

        IList list = (IList)value;
        if (list.Count == 0)
        {
            return;
        }

        // The wrapper element is started without the property's namespace, unlike the simple
        // elements.
        writer.WriteStartElement(elementName);

        foreach (var item in list)
        {
            if (item is IXmlSerializable xmlSerializable)
            {
                var itemType = item.GetType();
                var xmlRootAttribute = itemType.GetCustomAttribute<XmlRootAttribute>();

                // Each serializable item gets its own element, named by its XmlRoot ElementName or
                // else its type name, with the item writing its own content inside.
                writer.WriteStartElement(!string.IsNullOrEmpty(xmlRootAttribute?.ElementName)
                                        ? xmlRootAttribute.ElementName
                                        : itemType.Name);

                xmlSerializable.WriteXml(writer);
                writer.WriteEndElement();
            }
            else
            {
                var valueString = item?.ToString();
                if (!string.IsNullOrWhiteSpace(valueString))
                {
                    // Otherwise, write the element as a string.
                    writer.WriteElementString(elementName, elementNamespace, valueString);
                }
            }
        }

        writer.WriteEndElement();
    }
}
