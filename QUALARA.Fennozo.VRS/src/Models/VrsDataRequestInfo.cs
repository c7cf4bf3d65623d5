/*
 * Builds the vrs_request document. The constructor takes the client licence and start time from a
 * VrsDataRequestInfoBuilder and wraps them in a new VrsRequestInfo. GenerateVrsDataRequestDocument
 * makes that element the only child of a root named by this type's XmlRoot. Unlike the vehicle and
 * VRD requests, no settings element is written.
 */
using QUALARA.Fennozo.VRS.Models.Builders;
using QUALARA.Fennozo.VRS.Models.Extensions;
using System;
using System.Reflection;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace  QUALARA.Fennozo.VRS.Models
{
    [XmlRoot(ElementName = Constants.XE_REQUEST_VRS_DATA, Namespace = Constants.XNAMESPACE)]
    public class VrsDataRequestInfo
    {
        public VrsRequestInfo vrsRequestInfo { get; set; }

        public VrsDataRequestInfo(VrsDataRequestInfoBuilder vrsDataRequestInfoBuilder)
        {
            // The start time is turned into text right away by VrsRequestInfo, so later changes to
            // the builder do not reach this request.
            this.vrsRequestInfo = new VrsRequestInfo(vrsDataRequestInfoBuilder.GetClientLicense(), vrsDataRequestInfoBuilder.GetStartTime());
        }


        public string GenerateXml()
        {
            return GenerateVrsDataRequestDocument().ToString();
        }

        protected internal XDocument GenerateVrsDataRequestDocument()
        {
            XDocument document = null;
            XElement rootElement = null;
            XElement vrsRequestInfoElement = null;
        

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

            // vrsRequestInfo has a public setter, so setting it to null makes this line throw.
            vrsRequestInfoElement = vrsRequestInfo.GenerateXElement();
            if (vrsRequestInfoElement != null)
            {
                rootElement.Add(vrsRequestInfoElement);
            }

            return document;
        }
    }
}
