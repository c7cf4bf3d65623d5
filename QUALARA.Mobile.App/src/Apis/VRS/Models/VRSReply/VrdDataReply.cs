/*
 * Root of a vrd_reply document in the service namespace, carrying the VRD info and the settings
 * block. It implements both IVrdDataReply and IVehicleReply.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace QUALARA.Mobile.App.Apis.VRS.Models.VRSReply;

[DataContract]
[XmlRoot("vrd_reply", Namespace = "http://schemas.fennozo.com/service", IsNullable = false)]
[XmlType(AnonymousType = true)]
public class VrdDataReply : IVrdDataReply, IVehicleReply
{
    [DataMember(Name = "vrd_info")]
    [XmlElement(ElementName = "vrd_info")]
    public VrdDataInfo VrdDataInfo { get; set; }

    [DataMember(Name = "settings")]
    [XmlElement(ElementName = "settings")]
    public Settings Settings { get; set; }
}
