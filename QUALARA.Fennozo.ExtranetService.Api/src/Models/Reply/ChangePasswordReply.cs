/*
 * Change-password reply that shares the OnlineEditionReply root with other replies, so the type
 * the caller picks decides which fields are read; it adds Result and PasswordInfo.
 */
using System.Xml.Serialization;

namespace QUALARA.Fennozo.ExtranetService.Api.Models.Reply
{
	[System.Runtime.Serialization.DataContract]
	[XmlType(AnonymousType = true)]
	[XmlRoot("OnlineEditionReply", IsNullable = false, Namespace = Constants.NS_SERVICE)]
	public class ChangePasswordReply : OnlineEditionReply
	{
		[XmlElement(ElementName = "Result")]
		public string Result { get; set; }

		public PasswordInfo PasswordInfo { get; set; }
	}
}
