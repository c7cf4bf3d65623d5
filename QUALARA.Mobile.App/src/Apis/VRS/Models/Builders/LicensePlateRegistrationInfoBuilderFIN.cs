/*
 * Builds the FIN license plate info from a vehicle type code and the base builder's registration
 * string. An unset vehicle type is passed as 0, and the setter returns this so calls can be
 * chained.
 */
namespace QUALARA.Mobile.App.Apis.VRS.Models.Builders;

public class LicensePlateRegistrationInfoBuilderFIN : VehicleRegistrationInfoBuilder<LicensePlateRegistrationInfoFIN, LicensePlateRegistrationInfoBuilderFIN>
{
    int _vehicleType;

    public LicensePlateRegistrationInfoBuilderFIN SetVehicleType(int vehicleType)
    {
        _vehicleType = vehicleType;

        return this;
    }

    public override LicensePlateRegistrationInfoFIN Build() => new LicensePlateRegistrationInfoFIN(_vehicleType,
                                                                                                  _vehicleRegistration);
}
