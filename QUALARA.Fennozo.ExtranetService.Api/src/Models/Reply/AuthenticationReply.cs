/*
 * Authentication reply read from an OnlineEditionReply root; the OnlineEditionAccountInfo child
 * element fills Account, and the base class supplies the error fields.
 */
using System.Xml.Serialization;

namespace QUALARA.Fennozo.ExtranetService.Api.Models.Reply
{
	[System.Runtime.Serialization.DataContract]
	[XmlType(AnonymousType = true)]
	[XmlRoot("OnlineEditionReply", IsNullable = false, Namespace = Constants.NS_SERVICE)]
	public class AuthenticationReply : OnlineEditionReply
	{
		[XmlElement("OnlineEditionAccountInfo")]
		public AccountInfo Account { get; set; }
	}
}
