/*
 * Carries a registration number with regCountry, usaStateAbbr, cheColorCode and
 * FinlandVehicleTypeCode. Clear resets the strings to null, regCountry to -1 and the two codes to
 * 0.
 */
using QUALARA.Fennozo.Globals.Enums;

namespace QUALARA.Mobile.App.Models
{
    public class RegistrationInfoMessage
    {
        public string regNr { get; set; }
        public QUALARACountry regCountry { get; set; }
        public string usaStateAbbr { get; set; }
        public CheColorCode cheColorCode { get; set; }
        public FinlandVehicleTypeCode FinlandVehicleTypeCode { get; set; }

        public void Clear()
        {
            regNr = null;
            regCountry = (QUALARACountry)(-1);
            usaStateAbbr = null;
            cheColorCode = 0;
            FinlandVehicleTypeCode = 0;
        }

    }
}
