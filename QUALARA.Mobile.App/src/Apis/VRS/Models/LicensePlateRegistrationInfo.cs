/*
 * Holds license-plate request payloads: the base class exposes the stored registration string
 * under the license_plate_reg element, inside a license_plate_info root. The US, CH and FIN
 * variants each add one more value fixed at construction: a state string, a plate colour int, or a
 * vehicle type int. These element names are string literals equal to the matching Constants
 * values, so renaming a constant does not change them.
 */
using System.Xml.Serialization;
using QUALARA.Mobile.App.Apis.VRS;
using QUALARA.Mobile.App.Apis.VRS.Models;

namespace QUALARA.Mobile.App.Apis.VRS.Models
{
    [XmlRoot(ElementName = "license_plate_info", Namespace = Constants.XNAMESPACE)]
    public class LicensePlateRegistrationInfo : RegistrationInfo
    {
        public LicensePlateRegistrationInfo(string licensePlate) : base(licensePlate)
        {
        }

        [XmlElement(ElementName = "license_plate_reg")]
        public string LicensePlate
        {
            // Read-only; it returns the value that was passed to the base constructor.
            get { return _vehicleRegistration; }
        }
    }

    public class LicensePlateRegistrationInfoUS : LicensePlateRegistrationInfo
    {
        public LicensePlateRegistrationInfoUS(string stateOfUSA, string licensePlate) : base(licensePlate)
        {
            this.USAState = stateOfUSA;
        }

        [XmlElement(ElementName = "usa_state")]
        public string USAState { get; }
    }

    public class LicensePlateRegistrationInfoCH : LicensePlateRegistrationInfo
    {
        /// <summary>
        /// The colour int is stored as given, with no range check.
        /// </summary>
        public LicensePlateRegistrationInfoCH(int licensePlateColour, string licensePlate) : base(licensePlate)
        {
            this.LicensePlateColour = licensePlateColour;
        }

        [XmlElement(ElementName = "che_lp_color")]
        public int LicensePlateColour { get; }
    }

    public class LicensePlateRegistrationInfoFIN : LicensePlateRegistrationInfo
    {
        /// <summary>
        /// The vehicle type int is stored as given, with no range check.
        /// </summary>
        public LicensePlateRegistrationInfoFIN(int vehicleType, string licensePlate) : base(licensePlate)
        {
            this.VehicleType = vehicleType;
        }

        [XmlElement(ElementName = "fin_vehicle_type")]
        public int VehicleType { get; }
    }
}
