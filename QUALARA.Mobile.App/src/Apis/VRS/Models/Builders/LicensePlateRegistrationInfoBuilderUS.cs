/*
 * Builds the US license plate info from a state string and the base builder's registration string.
 * An unset state is passed as null, and SetUSAState returns this for chaining.
 */
namespace QUALARA.Mobile.App.Apis.VRS.Models.Builders;

public class LicensePlateRegistrationInfoBuilderUS : VehicleRegistrationInfoBuilder<LicensePlateRegistrationInfoUS, LicensePlateRegistrationInfoBuilderUS>
{
    string _usaState;

    public LicensePlateRegistrationInfoBuilderUS SetUSAState(string state)
    {
        _usaState = state;

        return this;
    }

    public override LicensePlateRegistrationInfoUS Build() => new LicensePlateRegistrationInfoUS(_usaState,
                                                                                                 _vehicleRegistration);
}
