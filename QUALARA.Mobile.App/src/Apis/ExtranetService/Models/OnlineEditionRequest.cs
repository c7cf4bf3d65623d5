using QUALARA.Mobile.App.Apis.ExtranetService.Extensions;
using System.Reflection;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace QUALARA.Mobile.App.Apis.ExtranetService.Models
{
    /// <summary>
    /// Represents an Online Edition request.
    /// </summary>
    public abstract class OnlineEditionRequest : IOnlineEditionRequest
    {
        /// <summary>
        /// Generates an XML representation of the request.
        /// </summary>
        /// <returns>The XML representation of the request.</returns>
        public string GenerateXml() => GenerateRequestDocument().ToString();

        /// <summary>
        /// Generates an XML document representing the request.
        /// </summary>
        /// <returns>The XML document representing the request.</returns>
        protected internal XDocument GenerateRequestDocument()
        {
            XmlRootAttribute rootAttribute = null;
            string elementName = string.Empty;
            XNamespace? namespaceValue;

            var requestDocument = new XDocument(new XDeclaration("1.0", "UTF-8", "yes"));

            var requestType = GetType();
            rootAttribute = requestType.GetCustomAttribute(typeof(XmlRootAttribute)) as XmlRootAttribute;
            if (rootAttribute != null)
            {
                elementName = rootAttribute.ElementName;
                namespaceValue = rootAttribute.Namespace;
            }
            else
            {
                elementName = requestType.Name;
            }

            // The root element is always named OnlineEditionRequest, whatever the subclass or
            // XmlRoot attribute.
            var rootElement = new XElement(nameof(OnlineEditionRequest));
            requestDocument.Add(rootElement);

            // The subclass properties are added as one child element under that root.
            rootElement.Add(this.ToXElement());

            return requestDocument;
        }
    }
}
