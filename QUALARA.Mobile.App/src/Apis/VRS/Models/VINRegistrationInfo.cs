/*
 * Sends a VIN as vin_code_reg inside a vin_code_info root, reusing the registration string that
 * RegistrationInfo stores.
 */
using QUALARA.Mobile.App.Apis.VRS;
using System.Xml.Serialization;

namespace QUALARA.Mobile.App.Apis.VRS.Models
{
    [XmlRoot(ElementName = "vin_code_info", Namespace = Constants.XNAMESPACE)]
    public class VINRegistrationInfo : RegistrationInfo
    {
        public VINRegistrationInfo(string vinRegistration) : base(vinRegistration)
        {
        }

        [XmlElement(ElementName = "vin_code_reg")]
        public string VIN
        {
            get { return _vehicleRegistration; }
        }
    }
}
