/*
 * Builds the CH license plate info from the plate colour and the base builder's registration
 * string. An unset colour reaches the constructor as 0, and SetLicensePlateColour returns this so
 * calls can be chained.
 */
namespace QUALARA.Mobile.App.Apis.VRS.Models.Builders;

public class LicensePlateRegistrationInfoBuilderCH : VehicleRegistrationInfoBuilder<LicensePlateRegistrationInfoCH, LicensePlateRegistrationInfoBuilderCH>
{
    int _licensePlateColour;

    public LicensePlateRegistrationInfoBuilderCH SetLicensePlateColour(int colour)
    {
        _licensePlateColour = colour;

        return this;
    }

    public override LicensePlateRegistrationInfoCH Build() => new LicensePlateRegistrationInfoCH(_licensePlateColour,
                                                                                                _vehicleRegistration);
}
