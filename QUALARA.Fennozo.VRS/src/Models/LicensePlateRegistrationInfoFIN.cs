/*
 * Plate registration variant carrying an integer vehicle type, tagged fin_vehicle_type. Its
 * constructor takes the type first and the plate text second.
 */
using System.Xml.Serialization;

namespace QUALARA.Fennozo.VRS.Models
{
    public class LicensePlateRegistrationInfoFIN : LicensePlateRegistrationInfo
    {
        public LicensePlateRegistrationInfoFIN(int vehicleType, string licensePlate) : base(licensePlate)
        {
            VehicleType = vehicleType;
        }

        [XmlElement(ElementName = Constants.XE_FIN_VEHICLE_TYPE)]
        public int VehicleType { get; }
    }
}
