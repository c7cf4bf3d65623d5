/*
 * Reply to a VRS data request: a "vrs_reply" root in the service namespace holding a "vrs_results"
 * list of "vrs_data" items.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace QUALARA.Fennozo.VRS.Models.VRSReply
{
    public class VrsData
    {
        /// <summary>
        /// The request date stays a raw string that callers must parse themselves, while the
        /// response type is read as an int.
        /// </summary>
        [DataMember(Name = "request_date")]
        [XmlElement(ElementName = "request_date")]
        public string RequestDate { get; set; }

        [DataMember(Name = "vrs_response")]
        [XmlElement(ElementName = "vrs_response")]
        public string VrsResponse { get; set; }

        [DataMember(Name = "vrs_response_type")]
        [XmlElement(ElementName = "vrs_response_type")]
        public int VrsResponseType { get; set; }

    }

    /// <summary>
    /// Unlike the VIN and VRD replies, it does not implement IVehicleReply and has no settings
    /// element.
    /// </summary>
    [DataContract]
    [XmlType(AnonymousType = true)]
    [XmlRoot("vrs_reply", IsNullable = false, Namespace = "http://schemas.fennozo.com/service")]
    public class VrsDataReply : IVrsDataReply
    {
        [DataMember(Name = "vrs_results")]
        [XmlArray("vrs_results")]
        [XmlArrayItem("vrs_data")]
        public Results<VrsData> Results { get; set; }
    }
}
