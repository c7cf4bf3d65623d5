/*
 * Combines the registration info and request settings collected by the base builder into a
 * LicensePlateVehicleRequestInfo; either one is null if its setter was never called.
 */
namespace QUALARA.Mobile.App.Apis.VRS.Models.Builders;

public class LicensePlateVehicleRequestInfoBuilder : VehicleRequestInfoBuilder<LicensePlateVehicleRequestInfo, LicensePlateVehicleRequestInfoBuilder>
{
    public override LicensePlateVehicleRequestInfo Build() => new LicensePlateVehicleRequestInfo(_vehicleRegistrationInfo,
                                                                                                 _vehicleRequestSettings);
}
