/*
 * Builds the CH registration info from an int plate colour and the base registration string; the
 * colour is 0 when SetLicensePlateColour is never called.
 */
namespace QUALARA.Fennozo.VRS.Models.Builders
{
    public class LicensePlateRegistrationInfoBuilderCH : VehicleRegistrationInfoBuilder<LicensePlateRegistrationInfoCH, LicensePlateRegistrationInfoBuilderCH>
    {
        private int _licensePlateColour;

        public LicensePlateRegistrationInfoBuilderCH SetLicensePlateColour(int colour)
        {
            _licensePlateColour = colour;
            return this;
        }

        public override LicensePlateRegistrationInfoCH Build()
        {
            return new LicensePlateRegistrationInfoCH(_licensePlateColour, _vehicleRegistration);
        }
    }
}
