/*
 * Reply holding only password state and the base error fields, read from an OnlineEditionReply
 * root in the service namespace.
 */
using System.Xml.Serialization;

namespace QUALARA.Fennozo.ExtranetService.Api.Models.Reply
{
	[System.Runtime.Serialization.DataContract]
	[XmlType(AnonymousType = true)]
	[XmlRoot("OnlineEditionReply", IsNullable = false, Namespace = Constants.NS_SERVICE)]
	public class PasswordInfoReply : OnlineEditionReply
	{
		public PasswordInfo PasswordInfo { get; set; }
	}
}
