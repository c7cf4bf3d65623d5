/*
 * Builds the US registration info from a state string and the base registration string; each is
 * null when its setter is never called.
 */
namespace QUALARA.Fennozo.VRS.Models.Builders
{
    public class LicensePlateRegistrationInfoBuilderUS : VehicleRegistrationInfoBuilder<LicensePlateRegistrationInfoUS, LicensePlateRegistrationInfoBuilderUS>
    {
        private string _usaState;

        public LicensePlateRegistrationInfoBuilderUS SetUSAState(string state)
        {
            _usaState = state;
            return this;
        }

        public override LicensePlateRegistrationInfoUS Build()
        {
            return new LicensePlateRegistrationInfoUS(_usaState, _vehicleRegistration);
        }
    }
}
