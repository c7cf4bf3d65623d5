/*
 * Plate registration variant carrying a state as free text, tagged usa_state. The state comes
 * first in the constructor, and neither value is checked.
 */
using System.Xml;
using System.Xml.Serialization;

namespace QUALARA.Fennozo.VRS.Models
{
    public class LicensePlateRegistrationInfoUS : LicensePlateRegistrationInfo
    {
        public LicensePlateRegistrationInfoUS(string stateOfUSA, string licensePlate) : base(licensePlate)
        {
            USAState = stateOfUSA;
        }

        [XmlElement(ElementName = Constants.XE_USA_STATE)]
        public string USAState { get; }
    }
}
