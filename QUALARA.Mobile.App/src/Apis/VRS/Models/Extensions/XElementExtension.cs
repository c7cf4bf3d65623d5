/*
 * Turns any object into an XElement by reflection. The root name and namespace come from the
 * type's XmlRoot attribute, or from the type name if there is none. Each public property without
 * XmlIgnore becomes one child element in the root's namespace, named by its XmlElement attribute
 * or else by the property name.
 */
using System.Reflection;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace QUALARA.Mobile.App.Apis.VRS.Models.Extensions;

internal static class XElementExtension
{
    public static XElement ToXElement(this object obj)
    {
        XmlRootAttribute xmlRootAttribute = null;
        XNamespace xmlRootNamespace = null;
        XmlElementAttribute xmlElementAttribute = null;
        XElement resultXElement = null;
        Type objectType = null;
        PropertyInfo[] objectProperties = null;
        string rootElementName = string.Empty;
        string elementName = string.Empty;

        // A null obj throws NullReferenceException here, because this extension method calls
        // GetType on it.
        objectType = obj.GetType();

        xmlRootAttribute = objectType.GetCustomAttribute(typeof(XmlRootAttribute)) as XmlRootAttribute;

        if (xmlRootAttribute != null)
        {
            rootElementName = xmlRootAttribute.ElementName;
            xmlRootNamespace = xmlRootAttribute.Namespace;
        }
        else
        {
            rootElementName = objectType.Name;
            // Without an XmlRoot attribute, the root and all child elements go into the XML Schema
            // instance namespace rather than into no namespace.
            xmlRootNamespace = "http://www.w3.org/2001/XMLSchema-instance";
        }

        objectProperties = objectType.GetProperties().Where(p => p.GetCustomAttribute(typeof(XmlIgnoreAttribute)) == null)
                                                     .ToArray();

        resultXElement = new XElement(xmlRootNamespace + rootElementName);

        if (objectProperties != null && objectProperties.Count() > 0)
        {
            foreach (PropertyInfo property in objectProperties)
            {
                xmlElementAttribute = property.GetCustomAttribute(typeof(XmlElementAttribute)) as XmlElementAttribute;

                if (xmlElementAttribute != null)
                {
                    elementName = xmlElementAttribute.ElementName;
                }
                else
                {
                    elementName = property.Name;
                }

                // Each value is added as content. A null value gives an empty element, and other
                // values are stored as text rather than expanded into child elements. The order of
                // the children follows reflection's property order, which is not guaranteed.
                resultXElement.Add(new XElement(xmlRootNamespace + elementName, property.GetValue(obj)));
            }
        }

        return resultXElement;
    }
}
