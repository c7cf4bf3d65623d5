/*
 * Builds the vrd_request document. The constructor pulls the request info and the settings out of
 * a VrdDataRequestInfoBuilder. GenerateVrdDataRequestDocument writes a root named from this type's
 * XmlRoot, with the info element first and the settings element second, and GenerateXml returns
 * that as text without the declaration. Both properties have public setters, so either part can be
 * replaced before generating.
 */
using QUALARA.Fennozo.VRS.Models.Builders;
using QUALARA.Fennozo.VRS.Models.Extensions;
using System;
using System.Reflection;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace QUALARA.Fennozo.VRS.Models
{
    [XmlRoot(ElementName = Constants.XE_REQUEST_VRD_DATA, Namespace = Constants.XNAMESPACE)]
    public class VrdDataRequestInfo 
    {
        public VrdRequestInfo vrdRequestInfo { get; set; }

        public VehicleRequestSettings vrdSettings { get; set; }

        /// <summary>
        /// The builder is read only here, and a null builder throws.
        /// </summary>
        public VrdDataRequestInfo(VrdDataRequestInfoBuilder vrdDataRequestInfoBuilder)  
        {
          this.vrdRequestInfo = vrdDataRequestInfoBuilder.GetVrdRequestInfo();
          this.vrdSettings    = vrdDataRequestInfoBuilder.GetVrdRequestSettings();
        }


        public string GenerateXml()
        {
            return GenerateVrdDataRequestDocument().ToString();
        }

        protected internal XDocument GenerateVrdDataRequestDocument()
        {
            XDocument document = null;
            XElement rootElement = null;
            XElement vrdRequestInfoElement = null;
            XElement vrdRequestSettingsElement = null;

            XmlRootAttribute xmlAttribute = null;
            XNamespace defaultNameSpace = null;

            System.Type root;
            String documentRootName = String.Empty;

            document = new XDocument(new XDeclaration("1.0", "UTF-8", "yes"));

            root = this.GetType();
            xmlAttribute = root.GetCustomAttribute(typeof(XmlRootAttribute)) as XmlRootAttribute;

            if (xmlAttribute != null)
            {
                documentRootName = xmlAttribute.ElementName;
                defaultNameSpace = xmlAttribute.Namespace;
            }
            else
            {
                documentRootName = root.Name;
                defaultNameSpace = Constants.XNAMESPACE_DEFAULT;
            }
            rootElement = new XElement(defaultNameSpace + documentRootName);

            if (rootElement != null)
            {
                document.Add(rootElement);
            }

            // Neither property is null-checked, so a null info object throws here.
            vrdRequestInfoElement = vrdRequestInfo.GenerateXElement();
            if (vrdRequestInfoElement != null)
            {
                rootElement.Add(vrdRequestInfoElement);
            }

            // A null settings object throws here. When present, the settings always follow the
            // info element.
            vrdRequestSettingsElement = vrdSettings.GenerateXElement();
            if (vrdRequestSettingsElement != null)
            {
                rootElement.Add(vrdRequestSettingsElement);
            }
               
            return document;
        }
    }
}
