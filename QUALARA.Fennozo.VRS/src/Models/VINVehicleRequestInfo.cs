/*
 * Wraps the same inherited VehicleRequestInfo data under a different XML root, vc_request, in the
 * same namespace as the lp_request variant.
 */
using System.Xml.Serialization;

namespace QUALARA.Fennozo.VRS.Models {
    [XmlRoot(ElementName = "vc_request", Namespace = "http://schemas.vehicledata.example/service")]
    public class VINVehicleRequestInfo : VehicleRequestInfo {
        /// <summary>
        /// Only the root element name differs from the sibling request type; construction is left
        /// entirely to the base class.
        /// </summary>
        public VINVehicleRequestInfo(RegistrationInfo vehicleRegistrationInfo, VehicleRequestSettings vehicleRequestSettings) : base(vehicleRegistrationInfo, vehicleRequestSettings) {
        }
    }
}
