/*
 * One vrs_data entry: the request date kept as unparsed text, the response text and an integer
 * response type code.
 */
using System.Xml.Serialization;
using System.Runtime.Serialization;

namespace QUALARA.Mobile.App.Apis.VRS.Models.VRSReply;

public class VrsData
{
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
