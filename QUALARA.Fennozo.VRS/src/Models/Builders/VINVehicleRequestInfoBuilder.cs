/*
 * Builds a VIN request from the base builder's registration info and request settings, either of
 * which may be null.
 */
namespace QUALARA.Fennozo.VRS.Models.Builders
{
    public class VINVehicleRequestInfoBuilder : VehicleRequestInfoBuilder<VINVehicleRequestInfo, VINVehicleRequestInfoBuilder>
    {
        public override VINVehicleRequestInfo Build()
        {
            return new VINVehicleRequestInfo(_vehicleRegistrationInfo, _vehicleRequestSettings);
        }
    }
}
