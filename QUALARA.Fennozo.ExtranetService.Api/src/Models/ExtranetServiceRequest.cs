/*
 * Turns a request into an XML document: a root element named by Root that holds the request's own
 * serialized fragment, returned as text by GenerateXml.
 */
using System.Xml.Serialization;
using System.Xml.Linq;
using QUALARA.Fennozo.ExtranetService.Api.Extensions;

namespace QUALARA.Fennozo.ExtranetService.Api.Models
{
	public abstract class ExtranetServiceRequest : IExtranetServiceRequest
	{

		internal string Root { get; set; }

		public string GenerateXml()
		{
			return GenerateRequestDocument().ToString();
		}

		protected internal virtual XDocument GenerateRequestDocument()
		{
			XDocument doc = new XDocument(new XDeclaration("1.0", "UTF-8", "yes"));

			// Root must be set first, as AppStoreAccountInfo does in its constructor; a null name
			// throws.
			XElement rootElement = new XElement(Root);
			doc.Add(rootElement);

			rootElement.Add(((object)this).ToXElement());

			return doc;
		}
	}
}
