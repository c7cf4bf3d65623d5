/*
 * App store reply; its root must be AppStoreReply in the service namespace, and a missing error
 * element leaves Error null.
 */
using System.Xml.Serialization;

namespace QUALARA.Fennozo.ExtranetService.Api.Models.Reply
{
	[System.Runtime.Serialization.DataContract]
	[XmlType(AnonymousType = true)]
	[XmlRoot("AppStoreReply", IsNullable = false, Namespace = Constants.NS_SERVICE)]
	public class AppStoreReply
	{
		[XmlElement(ElementName = "error")]
		public int? Error { get; set; }
	}
}
