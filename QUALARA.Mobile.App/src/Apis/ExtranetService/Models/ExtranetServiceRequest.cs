using QUALARA.Mobile.App.Apis.ExtranetService.Extensions;
using System.Reflection;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace QUALARA.Mobile.App.Apis.ExtranetService.Models
{
    /// <summary>
    /// Represents an abstract class for extranet service requests.
    /// </summary>
    public abstract class ExtranetServiceRequest : IExtranetServiceRequest
    {
        /// <summary>
        /// Root must be set by the subclass before GenerateXml; XElement throws if it is null.
        /// </summary>
        internal string Root { get; set; }

        /// <summary>
        /// Generates an XML string representation of the request document.
        /// </summary>
        /// <returns>The XML string representation of the request document.</returns>
        public string GenerateXml() => GenerateRequestDocument().ToString();

        /// <summary>
        /// Generates an XML request document.
        /// </summary>
        /// <returns>The generated XML request document.</returns>
        protected internal virtual XDocument GenerateRequestDocument()
        {
            // The attribute values are read here but not used; the root element always comes from
            // Root.
            XmlRootAttribute rootAttribute = null;
            string elementName = string.Empty;
            XNamespace? namespaceValue;

            // The declaration is not included in the string, because XDocument.ToString leaves it
            // out.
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

            var rootElement = new XElement(Root);
            requestDocument.Add(rootElement);


            // The properties of this object are added as children of the root element.
            rootElement.Add(this.ToXElement());

            return requestDocument;
        }
    }
}
