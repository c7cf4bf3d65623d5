/*
 * Binds an update list document for XmlSerializer. An update_list root with a version attribute
 * holds product elements, each with a target attribute and vehicle_info entries. Each entry gives
 * desc, region and reason text and a rec_ids list of rec_id numbers.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace QUALARA.Mobile.App.Models.Updates {
	[XmlType(AnonymousType = true)]
	[XmlRoot("update_list", IsNullable = false)]
	public class UpdateListDoc {
		[XmlElement("product")]
		public List<product> products { get; set; }

		[XmlAttribute()] public string version { get; set; }
	}

	[XmlType(AnonymousType = true)]
	public class product {
		[XmlAttribute()] public string target { get; set; }
		
		[XmlElement("vehicle_info")] 
		public List<vehicle_info> vehicle_info_list;
	}

	[XmlType(AnonymousType = true)]
	public class vehicle_info {
		public string desc { get; set; }
		public string region { get; set; }

		public string reason { get; set; }

		/// <summary>
		/// Each rec_id must parse as an unsigned 32-bit integer, or deserialization fails.
		/// </summary>
		[XmlArray(ElementName = "rec_ids")]
		[XmlArrayItem(ElementName = "rec_id")]
		public List<uint> rec_ids { get; set; }
	}
}
