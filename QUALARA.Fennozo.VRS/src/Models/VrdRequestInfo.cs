/*
 * Registration id and data version for a VRD request, written as reg_id and vrd_version inside
 * vrd_request_info. The two constructors fill the same values, one directly and one by reading a
 * VrdRequestInfoBuilder once. Neither value is checked, and both are fixed afterwards.
 */
using QUALARA.Fennozo.VRS.Models.Builders;
using QUALARA.Fennozo.VRS.Models.Extensions;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace QUALARA.Fennozo.VRS.Models
{
    [XmlRoot(ElementName = Constants.XE_VRD_DATA_INFO, Namespace = Constants.XNAMESPACE)]
    public class VrdRequestInfo
    {
        [System.Runtime.Serialization.DataMember(Name = Constants.XE_VRD_ID)]
        [XmlElement(ElementName = Constants.XE_VRD_ID)]
        public string RegistrationId { get; }

        [System.Runtime.Serialization.DataMember(Name = Constants.XE_VRD_VERSION)]
        [XmlElement(ElementName = Constants.XE_VRD_VERSION)]
        public string VrdVersion { get; }
        public VrdRequestInfo(string regId, string vrdVersion)
        {
            RegistrationId = regId;
            VrdVersion = vrdVersion;
        }

        public VrdRequestInfo(VrdRequestInfoBuilder vrdRequestInfoBuilder)
        {
            RegistrationId = vrdRequestInfoBuilder.GetRegistrationId();
            VrdVersion = vrdRequestInfoBuilder.GetVrdVersion();
        }

        public XElement GenerateXElement()
        {
            return XElementExtension.ToXElement(this);
        }

    }
}
