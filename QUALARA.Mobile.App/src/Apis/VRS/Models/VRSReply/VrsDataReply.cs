/*
 * Root of a vrs_reply document. XmlArray and XmlArrayItem map the vrs_results wrapper and its
 * vrs_data items onto Results.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace QUALARA.Mobile.App.Apis.VRS.Models.VRSReply;

[DataContract]
[XmlRoot("vrs_reply", Namespace = "http://schemas.fennozo.com/service", IsNullable = false)]
[XmlType(AnonymousType = true)]
public class VrsDataReply : IVrsDataReply
{
    [DataMember(Name = "vrs_results")]
    [XmlArray(ElementName = "vrs_results")]
    [XmlArrayItem(ElementName = "vrs_data")]
    public Results<VrsData> Results { get; set; }
}
