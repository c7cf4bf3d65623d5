/*
 * Builds a VINRegistrationInfo from the base builder's registration string, which is null if never
 * set.
 */
namespace QUALARA.Fennozo.VRS.Models.Builders
{
    public class VINRegistrationInfoBuilder : VehicleRegistrationInfoBuilder<VINRegistrationInfo, VINRegistrationInfoBuilder>
    {
        public override VINRegistrationInfo Build()
        {
            return new VINRegistrationInfo(_vehicleRegistration);
        }
    }
}
