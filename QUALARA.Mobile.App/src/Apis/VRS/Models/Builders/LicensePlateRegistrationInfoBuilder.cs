/*
 * Builds a LicensePlateRegistrationInfo from the registration string held by the base builder,
 * which is null if it was never set.
 */
namespace QUALARA.Mobile.App.Apis.VRS.Models.Builders;

public class LicensePlateRegistrationInfoBuilder : VehicleRegistrationInfoBuilder<LicensePlateRegistrationInfo, LicensePlateRegistrationInfoBuilder>
{
    public override LicensePlateRegistrationInfo Build() => new LicensePlateRegistrationInfo(_vehicleRegistration);
}
