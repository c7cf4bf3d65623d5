/*
 * Builds a VINRegistrationInfo from the registration string held by the base builder.
 */
namespace QUALARA.Mobile.App.Apis.VRS.Models.Builders;

public class VINRegistrationInfoBuilder : VehicleRegistrationInfoBuilder<VINRegistrationInfo, VINRegistrationInfoBuilder>
{
    public override VINRegistrationInfo Build() => new VINRegistrationInfo(_vehicleRegistration);
}
