/*
 * Builds a LicensePlateRegistrationInfo from the registration set through the base
 * SetVehicleRegistration, passing null if it was never set.
 */
namespace QUALARA.Fennozo.VRS.Models.Builders
{
    public class LicensePlateRegistrationInfoBuilder : VehicleRegistrationInfoBuilder<LicensePlateRegistrationInfo, LicensePlateRegistrationInfoBuilder>
    {
        public override LicensePlateRegistrationInfo Build()
        {
            return new LicensePlateRegistrationInfo(_vehicleRegistration);
        }
    }
}
