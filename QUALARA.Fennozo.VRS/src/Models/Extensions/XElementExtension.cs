/*
 * Turns any object into a flat XElement by reflection. The root name and namespace come from
 * XmlRootAttribute when present; otherwise they are the type name and the XML Schema instance
 * namespace. Each public property not marked XmlIgnore becomes a child element in that same
 * namespace, and nested objects are not expanded into further elements.
 */
using System.Linq;
using System.Xml.Serialization;
using System.Xml.Linq;
using System.Reflection;

namespace QUALARA.Fennozo.VRS.Models.Extensions
{
    internal static class XElementExtension
    {
        public static XElement ToXElement(this object obj)
        {
            XmlRootAttribute xmlRootAttribute = null;
            XNamespace ns = null;
            PropertyInfo[] properties = null;
            XmlElementAttribute xmlElementAttribute = null;
            XElement xElement = null;
            // A null obj throws NullReferenceException here, since the extension is invoked on it.
            var tipo = obj.GetType();
            string rootElementName = string.Empty;
            string elementName = string.Empty;

            xmlRootAttribute = tipo.GetCustomAttribute(typeof(XmlRootAttribute)) as XmlRootAttribute;

            if (xmlRootAttribute != null)
            {
                rootElementName = xmlRootAttribute.ElementName;
                ns = xmlRootAttribute.Namespace;
            }
            else
            {
                rootElementName = tipo.Name;
                ns = "http://www.w3.org/2001/XMLSchema-instance";
            }

            // Reflection does not guarantee property order, so the order of child elements follows
            // whatever GetProperties returns.
            properties = tipo.GetProperties()
                             .Where(p => p.GetCustomAttribute(typeof(XmlIgnoreAttribute)) == null)
                             .ToArray();

            xElement = new XElement(ns + rootElementName);

            if (properties != null && properties.Count() > 0)
            {
                foreach (var prop in properties)
                {
                    // Only XmlElementAttribute renames a child; XmlArray and other serialization
                    // attributes are not consulted.
                    xmlElementAttribute = prop.GetCustomAttribute(typeof(XmlElementAttribute)) as XmlElementAttribute;

                    if (xmlElementAttribute != null)
                    {
                        elementName = xmlElementAttribute.ElementName;
                    }
                    else
                    {
                        elementName = prop.Name;
                    }

                    // A null property value adds nothing, which leaves the child element empty.
                    xElement.Add(new XElement(ns + elementName, prop.GetValue(obj)));
                }
            }

            return xElement;
        }
    }
}
