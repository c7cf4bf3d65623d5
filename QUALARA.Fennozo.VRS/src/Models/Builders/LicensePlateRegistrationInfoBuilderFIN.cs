/*
 * Builds the FIN registration info from an int vehicle type and the base registration string; the
 * type is 0 when SetVehicleType is never called.
 */
namespace QUALARA.Fennozo.VRS.Models.Builders
{
    public class LicensePlateRegistrationInfoBuilderFIN : VehicleRegistrationInfoBuilder<LicensePlateRegistrationInfoFIN, LicensePlateRegistrationInfoBuilderFIN>
    {
        private int _vehicleType;

        public LicensePlateRegistrationInfoBuilderFIN SetVehicleType(int vehicleType)
        {
            _vehicleType = vehicleType;
            return this;
        }

        public override LicensePlateRegistrationInfoFIN Build()
        {
            return new LicensePlateRegistrationInfoFIN(_vehicleType, _vehicleRegistration);
        }
    }
}
