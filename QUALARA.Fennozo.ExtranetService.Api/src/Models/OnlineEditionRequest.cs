/*
 * Base for online edition requests; it wraps the serialized request in a fixed
 * OnlineEditionRequest root element.
 */
using System.Xml.Linq;
using System.Xml.Serialization;
using QUALARA.Fennozo.ExtranetService.Api.Extensions;

namespace QUALARA.Fennozo.ExtranetService.Api.Models
{
	public abstract class OnlineEditionRequest : IOnlineEditionRequest
	{
		/// <summary>
		/// XDocument.ToString omits the XML declaration, so the returned text starts at the root
		/// element.
		/// </summary>
		public string GenerateXml()
		{
			return GenerateRequestDocument().ToString();
		}

		protected internal XDocument GenerateRequestDocument()
		{
			XDocument doc = new XDocument(new XDeclaration("1.0", "UTF-8", "yes"));

			XElement root = new XElement("OnlineEditionRequest");
			doc.Add(root);

			root.Add(((object)this).ToXElement());

			return doc;
		}
	}
}
