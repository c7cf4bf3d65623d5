/*
 * Builds a VINVehicleRequestInfo from the base builder's registration info and request settings,
 * each null if unset.
 */
namespace QUALARA.Mobile.App.Apis.VRS.Models.Builders;

public class VINVehicleRequestInfoBuilder : VehicleRequestInfoBuilder<VINVehicleRequestInfo, VINVehicleRequestInfoBuilder>
{
    public override VINVehicleRequestInfo Build() => new VINVehicleRequestInfo(_vehicleRegistrationInfo, _vehicleRequestSettings);
}
