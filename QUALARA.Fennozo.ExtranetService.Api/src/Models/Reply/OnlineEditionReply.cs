/*
 * Error fields shared by the online edition replies; Error is null when the reply carries no error
 * element.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace QUALARA.Fennozo.ExtranetService.Api.Models.Reply
{
	public abstract class OnlineEditionReply
	{
		[XmlElement(ElementName = "error", IsNullable = true)]
		[DataMember(Name = "error", IsRequired = false)]
		public int? Error { get; set; }
		/// <summary>
		/// XmlIgnore makes XmlSerializer leave this property unset when reading, whatever its
		/// XmlElement attribute names.
		/// </summary>
		[XmlIgnore]
		[DataMember(Name = "errorDescription", IsRequired = false)]
		[XmlElement(ElementName = "errorDescription", IsNullable = true)]
		public string ErrorDescription { get; set; }
	}
}
