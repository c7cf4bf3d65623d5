/*
 * XML shapes of the account part of a reply; boolean fields are read through string properties, so
 * both "True"/"False" and the XML boolean forms are accepted.
 */
using System.Xml;
using System.Xml.Serialization;

namespace QUALARA.Fennozo.ExtranetService.Api.Models.Reply
{
	public class AccountInfo
	{
		/// <summary>
		/// Nullable, so an element missing from the reply leaves the value null.
		/// </summary>
		public uint? UserID { get; set; }
		public string CustomerDebnumber { get; set; }
		[XmlIgnore]
		public bool IsActive { get; set; }
		/// <summary>
		/// XmlSerializer reads and writes this string rather than IsActive, which XmlIgnore hides.
		/// </summary>
		[XmlElement("IsActive")]
		public string IsActiveSerialise
		{
			get { return IsActive ? "True" : "False"; }
			set
			{
				// Exact "True" and "False" are checked first, case-sensitively; anything else goes
				// to XmlConvert.ToBoolean.
				if (value.Equals("True")) IsActive = true;
				else if (value.Equals("False")) IsActive = false;
				else
				{
					// XmlConvert accepts "true", "false", "1" and "0", so "1" sets true; an empty
					// element or "TRUE" throws FormatException.
					IsActive = XmlConvert.ToBoolean(value);
				}
			}
		}
		public SubscriptionInfo SubscriptionInfo { get; set; }
		public QUALARAConfigInfo QUALARAConfig { get; set; }
		public KBAAccountInfo KBAAccountInfo { get; set; }
		public PasswordInfo PasswordInfo { get; set; }
	}

	public class QUALARAConfigInfo
	{
		public bool AutoSelection { get; set; }
		public bool WorstCase { get; set; }
		public bool SearchEnabled { get; set; }
		public bool ManualSelectionSearchFieldEnabled { get; set; }

		[XmlIgnore]
		public bool UserHasConfig { get; set; }
		[XmlElement("UserHasConfig")]
		public string UserHasConfigSerialise
		{
			// Uses the same string mapping as IsActiveSerialise and writes a capitalised "True" or
			// "False".
			get { return UserHasConfig ? "True" : "False"; }
			set
			{
				if (value.Equals("True")) UserHasConfig = true;
				else if (value.Equals("False")) UserHasConfig = false;
				else
				{
					UserHasConfig = XmlConvert.ToBoolean(value);
				}
			}
		}

		[XmlIgnore]
		public bool OemID { get; set; }
		[XmlElement("OemID")]
		public string OemIDSerialise
		{
			get { return OemID ? "True" : "False"; }
			set
			{
				if (value.Equals("True")) OemID = true;
				else if (value.Equals("False")) OemID = false;
				else
				{
					OemID = XmlConvert.ToBoolean(value);
				}
			}
		}
		public uint? LanguageID { get; set; }
		public uint? LicensePlateCountry { get; set; }
		public uint? VinCountry { get; set; }
		public uint? StartPage { get; set; }
	}
}
