/*
 * Plate registration variant that adds an integer plate colour, tagged che_lp_color. Its
 * constructor takes the colour before the plate text.
 */
using System.Xml.Serialization;

namespace QUALARA.Fennozo.VRS.Models
{
    public class LicensePlateRegistrationInfoCH : LicensePlateRegistrationInfo
    {
        public LicensePlateRegistrationInfoCH(int licensePlateColour, string licensePlate) : base(licensePlate)
        {
            LicensePlateColour = licensePlateColour;
        }

        [XmlElement(ElementName = Constants.XE_CHE_LP_COLOUR)]
        public int LicensePlateColour { get; }
    }
}
