/*
 * Builds a license-plate request from the base builder's registration info and request settings,
 * passing null for either one that was never set.
 */
namespace QUALARA.Fennozo.VRS.Models.Builders
{
    public class LicensePlateVehicleRequestInfoBuilder : VehicleRequestInfoBuilder<LicensePlateVehicleRequestInfo, LicensePlateVehicleRequestInfoBuilder>
    {
        public override LicensePlateVehicleRequestInfo Build()
        {
            return new LicensePlateVehicleRequestInfo(_vehicleRegistrationInfo, _vehicleRequestSettings);
        }
    }
}
