/*
 * License-plate form of the registration data. The plate text kept by the base class is exposed
 * read-only as license_plate_reg, under a license_plate_info root in the service namespace.
 */
using System.Xml.Serialization;

namespace QUALARA.Fennozo.VRS.Models
{
    [XmlRoot(ElementName = Constants.XE_LICENSE_PLATE_INFO, Namespace = Constants.XNAMESPACE)]
    public class LicensePlateRegistrationInfo : RegistrationInfo
    {
        public LicensePlateRegistrationInfo(string licensePlate) : base(licensePlate)
        {
        }

        [XmlElement(ElementName = Constants.XE_LICENSE_PLATE_REG)]
        public string LicensePlate { get => _vehicleRegistration; }
    }
}
