/*
 * Converts settings objects to and from a flat XML form. The root element carries a "t" attribute
 * with the object's full type name. Each public property without XmlIgnore becomes a child
 * element, named from its XmlElement ElementName or else from the property name. For example, a
 * type Ns.Foo with [XmlElement("c")] Colour = "red" serialises to <Foo
 * t="Ns.Foo"><c>red</c></Foo>. Deserialising that XML creates Ns.Foo and sets Colour to "red".
 */
using System;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;

namespace QUALARA.Mobile.App.Models.CustomSettings
{
    public class XmlCustomSettingsSerialiser : ICustomSettingsSerialiser
    {
        /// <summary>
        /// Throws for null or blank input, and returns null for text that does not start with
        /// "&lt;" after leading whitespace.
        /// </summary>
        public object Deserialise(string settings)
        {
            XDocument doc = null;
            PropertyInfo propInfo = null;
            object result = null;
            string typeName = string.Empty;
            string settingName = string.Empty;

            if (string.IsNullOrWhiteSpace(settings))
                throw new System.ArgumentNullException("settings");

            if (settings.TrimStart().StartsWith("<")) // Check if xml
            {
                try
                {
                    // Parse errors, a missing "t" attribute, or a type name that cannot be
                    // resolved all surface as exceptions from this block.
                    doc = XDocument.Parse(settings);

                    // Get settings thype
                    typeName = doc.Root.Attribute("t").Value;

                    // An empty "t" value skips object creation, so the method returns null.
                    if (!string.IsNullOrWhiteSpace(typeName))
                    {
                        // Type.GetType needs a name it can resolve from the full name alone, and
                        // the type needs a public parameterless constructor for Activator.
                        result = Activator.CreateInstance(Type.GetType(typeName));
                        foreach (var element in doc.Root.Elements())
                        {
                            // Uses LocalName, so any namespace prefix on the element is ignored
                            // when matching properties.
                            settingName = element.Name.LocalName;

                            // Check if setting parameter name differs from XmlElement attribute ElementName
                            propInfo = result.GetType().GetProperties()
                                             .Where(p => {
                                                 // The XmlElement ElementName match is tried first.
                                                 // SingleOrDefault throws if two properties claim the
                                                 // same element name.
                                                 return p.GetCustomAttributes(typeof(XmlElementAttribute), true)
                                                         .Where(ca => ((XmlElementAttribute)ca).ElementName == settingName).Any();
                                             }).SingleOrDefault();

                            // Else get parameter with name
                            if (propInfo == null)
                                propInfo = result.GetType().GetProperty(settingName);

                            // Set propInfo value
                            if (propInfo != null)
                                propInfo.SetValue(result, element.Value);
                        }

                    }
                }
                catch
                {
                    throw;
                }
            }

            // Element values are assigned as strings through SetValue, so only string properties
            // take values this way; other property types make SetValue throw.
            return result;
        }

        /// <summary>
        /// Throws ArgumentNullException for null. Otherwise it returns the root element's text,
        /// with no XML declaration.
        /// </summary>
        public string Serialise(object customSettings)
        {
            XmlRootAttribute castedAttribute = null;
            XmlElementAttribute castedPropertyAttribute = null;
            XElement result = null;
            Type type = null;
            PropertyInfo[] customSettingProperties = null;
            string rootElementName = string.Empty;
            string propertyElementName = string.Empty;

            if (customSettings == null)
                throw new System.ArgumentNullException("customSettings");

            // The runtime type drives everything, so a derived instance is written under its own
            // type name and its own properties.
            type = customSettings.GetType();

            // Check if type has Root XmlElement attributes
            castedAttribute = type.GetCustomAttribute(typeof(XmlRootAttribute)) as XmlRootAttribute;

            // Get all properties with no XmlIgnore
            customSettingProperties = type.GetProperties()
                                          .Where(p => p.GetCustomAttribute(typeof(XmlIgnoreAttribute)) == null)
                                          .ToArray();

            // Get Root name
            if (castedAttribute != null)
                rootElementName = castedAttribute.ElementName;
            else
                rootElementName = type.Name;

            // Create root element
            result = new XElement(rootElementName);

            // Added type
            result.Add(new XAttribute("t", customSettings.GetType().ToString()));

            // Add settngs properties
            if (customSettingProperties != null && customSettingProperties.Count() > 0)
            {
                // Each property's value is added as element content. A null value produces an
                // empty element, which reads back as an empty string.
                foreach (PropertyInfo pi in customSettingProperties)
                {
                    // Get element name (Check if XmlElement is present in property declaration)
                    castedPropertyAttribute = pi.GetCustomAttribute(typeof(XmlElementAttribute)) as XmlElementAttribute;
                    // When a property has no XmlElement attribute, its own name is used as the
                    // element name.
                    if (castedPropertyAttribute != null)
                        propertyElementName = castedPropertyAttribute.ElementName;
                    else
                        propertyElementName = pi.Name;

                    // Add XmlElement
                    result.Add(new XElement(propertyElementName, pi.GetValue(customSettings)));
                }
            }


            // Return string
            return result.ToString();
        }
    }
}
