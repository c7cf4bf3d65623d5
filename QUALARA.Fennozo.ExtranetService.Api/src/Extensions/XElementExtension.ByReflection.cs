/*
 * Turns any object into an XElement by reflection. The root name and namespace come from the
 * type's XmlRoot attribute, or the type name with no namespace is used. Each public property
 * without XmlIgnore becomes a child element in the root's namespace. The child is named by its
 * XmlElement attribute or by the property name, and holds the property's value. For example, an
 * unattributed Foo whose property A is 1 yields <Foo><A>1</A></Foo>.
 */
using QUALARA.Fennozo.ExtranetService.Api.Models;
using System;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace QUALARA.Fennozo.ExtranetService.Api.Extensions
{
    internal static partial class XElementExtension
    {
        public static XElement ToXElement(this object obj)
        {
            XmlRootAttribute xmlRootAttrib = null;
            XNamespace xNs = null;
            XmlElementAttribute xmlElementAttrib = null;
            XElement xObject = null;
            Type tObject = null;
            PropertyInfo[] propertyInfos = null;
            string sElementName = string.Empty;
            string sPropertyName = string.Empty;

            tObject = obj.GetType();
            xmlRootAttrib = tObject.GetCustomAttribute(typeof(XmlRootAttribute)) as XmlRootAttribute;
            
            if (xmlRootAttrib != null)
            {
                sElementName = xmlRootAttrib.ElementName;
                xNs = xmlRootAttrib.Namespace;
            }
            else
            {
                sElementName = tObject.Name;
                xNs = "";
            }

            // Properties marked XmlIgnore are filtered out here, before any element is created.
            propertyInfos = tObject.GetProperties().Where(p => p.GetCustomAttribute(typeof(XmlIgnoreAttribute)) == null).ToArray();
            xObject = new XElement(xNs + sElementName);

            if (propertyInfos != null && propertyInfos.Count() > 0)
            {
                foreach (PropertyInfo propertyInfo in propertyInfos)
                {
                    xmlElementAttrib = propertyInfo.GetCustomAttribute(typeof(XmlElementAttribute)) as XmlElementAttribute;

                    if (xmlElementAttrib != null)
                    {
                        sPropertyName = xmlElementAttrib.ElementName;
                    }
                    else
                    {
                        sPropertyName = propertyInfo.Name;
                    }

                    // The property value becomes the element's content under the usual XElement
                    // rules. A null value gives an empty element, and values that are not nodes
                    // are written as their text form.
                    xObject.Add(new XElement(xNs + sPropertyName, propertyInfo.GetValue(obj)));
                }
            }

            return xObject;
        }
    }
}
