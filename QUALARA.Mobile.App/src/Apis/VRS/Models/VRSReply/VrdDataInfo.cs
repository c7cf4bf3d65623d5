/*
 * Holds a reply's VRD result and version as strings, mapped to vrd_result and vrd_version by both
 * serializers' attributes.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace QUALARA.Mobile.App.Apis.VRS.Models.VRSReply;

public class VrdDataInfo
{
    [DataMember(Name = "vrd_result")]
    [XmlElement(ElementName = "vrd_result")]
    public string VrdResult { get; set; }

    [DataMember(Name = "vrd_version")]
    [XmlElement(ElementName = "vrd_version")]
    public string VrdVersion { get; set; }
}
