/*
 * VIN form of the registration data. The text kept by the base class is exposed read-only as
 * vin_code_reg, inside a vin_code_info root in the service namespace.
 */
using System.Xml.Serialization;

namespace QUALARA.Fennozo.VRS.Models
{
    [XmlRoot(ElementName = Constants.XE_VIN_CODE_INFO, Namespace = Constants.XNAMESPACE)]
    public class VINRegistrationInfo : RegistrationInfo
    {
        public VINRegistrationInfo(string vinRegistration) : base(vinRegistration)
        {
        }

        [XmlElement(ElementName = Constants.XE_VIN_CODE_REG)]
        public string VIN { get => _vehicleRegistration; }
    }
}
