/*
 * Root of a VIN reply: a "vc_reply" element in the service namespace holding "vin_code_info" and
 * "settings"; a child element the reply leaves out stays null after deserialization.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace QUALARA.Fennozo.VRS.Models.VRSReply
{
    [DataContract]
    [XmlType(AnonymousType = true)]
    [XmlRoot("vc_reply", IsNullable = false, Namespace = "http://schemas.fennozo.com/service")]
    public class VINReply : IVINReply, IVehicleReply
    {
        [DataMember(Name ="vin_code_info")]
        [XmlElement(ElementName ="vin_code_info")]
        public VINInfo VINInfo { get; set; }

        [DataMember(Name ="settings")]
        [XmlElement(ElementName = "settings")]
        public Settings Settings { get; set; }
    }
}
