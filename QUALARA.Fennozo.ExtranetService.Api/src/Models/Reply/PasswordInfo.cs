/*
 * Password state from a reply; the two flags use the same string round trip as the account reply
 * and accept "True"/"False" as well as the XML booleans.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace QUALARA.Fennozo.ExtranetService.Api.Models.Reply
{
	public class PasswordInfo
	{
		[XmlIgnore]
		public bool IsAboutToExpire { get; set; }
		[XmlElement("IsAboutToExpire")]
		public string IsAboutToExpireSerialise
		{
			get { return IsAboutToExpire ? "True" : "False"; }
			set
			{
				// An exact case-sensitive match comes first; "0" or "false" falls through to
				// XmlConvert, and any other text throws FormatException.
				if (value.Equals("True")) IsAboutToExpire = true;
				else if (value.Equals("False")) IsAboutToExpire = false;
				else
				{
					IsAboutToExpire = XmlConvert.ToBoolean(value);
				}
			}
		}
		[XmlIgnore]
		public bool IsExpired { get; set; }
		[XmlElement("IsExpired")]
		public string IsExpiredSerialise
		{
			get { return IsExpired ? "True" : "False"; }
			set
			{
				if (value.Equals("True")) IsExpired = true;
				else if (value.Equals("False")) IsExpired = false;
				else
				{
					IsExpired = XmlConvert.ToBoolean(value);
				}
			}
		}
		/// <summary>
		/// The nullable count and dates stay null when their elements are absent.
		/// </summary>
		public int? DaysToExpire { get; set; }
		public DateTime? PasswordDate { get; set; }
		public DateTime? DayOfExpiry { get; set; }
	}
}
