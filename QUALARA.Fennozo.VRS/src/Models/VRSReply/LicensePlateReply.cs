/*
 * Root of a license-plate reply, named with the literal lp_reply, which has the same text as
 * XE_LICENSE_PLATE_REPLY. It holds the plate result section and a settings block, both with public
 * setters.
 */
using QUALARA.Fennozo.VRS.Models.Extensions;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

namespace QUALARA.Fennozo.VRS.Models.VRSReply
{
    [DataContract]
    [XmlRoot("lp_reply", IsNullable = false, Namespace = Constants.XNAMESPACE)]
    [XmlType(AnonymousType = true)]
    public class LicensePlateReply : ILicensePlateReply, IVehicleReply
    {
        [DataMember(Name = Constants.XE_LICENSE_PLATE_INFO)]
        [XmlElement(ElementName = Constants.XE_LICENSE_PLATE_INFO)]
        public LicensePlateInfo LicensePlateInfo { get; set; }

        [DataMember(Name = Constants.XE_SETTINGS)]
        [XmlElement(ElementName = Constants.XE_SETTINGS)]
        public Settings Settings { get; set; }
    }
}
