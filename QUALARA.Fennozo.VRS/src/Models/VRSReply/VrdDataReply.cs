/*
 * Reply to a VRD data request: a "vrd_reply" root in the service namespace with "vrd_info" and
 * "settings" children, each null when absent.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace QUALARA.Fennozo.VRS.Models.VRSReply
{
    /// <summary>
    /// The VRD result and its version both arrive as plain strings, and no parsing happens here.
    /// </summary>
    public class VrdDataInfo
    {
        [DataMember(Name = "vrd_result")]
        [XmlElement(ElementName = "vrd_result")]
        public string VrdResult { get; set; }

        [DataMember(Name = "vrd_version")]
        [XmlElement(ElementName = "vrd_version")]
        public string VrdVersion { get; set; }
    }

    [DataContract]
    [XmlType(AnonymousType = true)]
    [XmlRoot("vrd_reply", IsNullable = false, Namespace = "http://schemas.fennozo.com/service")]
    public class VrdDataReply : IVrdDataReply, IVehicleReply
    {
        [DataMember(Name = "vrd_info")]
        [XmlElement(ElementName = "vrd_info")]
        public VrdDataInfo VrdDataInfo { get; set; }

        [DataMember(Name = "settings")]
        [XmlElement(ElementName = "settings")]
        public Settings Settings { get; set; }
    }
}
