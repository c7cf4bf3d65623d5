/*
 * Gives VehicleRequestInfo its own XML root, so serializing this type writes lp_request in the
 * service namespace around the inherited data.
 */
using System.Xml.Serialization;

namespace QUALARA.Fennozo.VRS.Models {
    [XmlRoot(ElementName = "lp_request", Namespace = "http://schemas.vehicledata.example/service")]
    public class LicensePlateVehicleRequestInfo : VehicleRequestInfo {
        /// <summary>
        /// Adds no state of its own; both arguments go unchanged to the base constructor.
        /// </summary>
        public LicensePlateVehicleRequestInfo(RegistrationInfo vehicleRegistrationInfo, VehicleRequestSettings vehicleRequestSettings) : base(vehicleRegistrationInfo, vehicleRequestSettings) {
        }
    }
}
