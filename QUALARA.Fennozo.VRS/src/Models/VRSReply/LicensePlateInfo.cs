/*
 * Reply model for the license_plate_info section. It overrides the inherited registration and
 * results properties only to give them plate-specific element names, and adds a state and a plate
 * colour. Every accessor passes straight through to a field, so a value that is set is read back
 * unchanged.
 */
using QUALARA.Fennozo.VRS.Models.Builders;
using QUALARA.Fennozo.VRS.Models.Extensions;

namespace QUALARA.Fennozo.VRS.Models.VRSReply
{
    public class LicensePlateInfo : VehicleResultInfo
    {
        private string _usaState;
        /// <summary>
        /// Unsigned here, while the request-side plate colour is an int, so a negative colour
        /// cannot be held in this field.
        /// </summary>
        private uint _cheLpColor;

        [System.Runtime.Serialization.DataMember(Name = Constants.XE_LICENSE_PLATE_REG)]
        [System.Xml.Serialization.XmlElement(ElementName = Constants.XE_LICENSE_PLATE_REG)]
        public override string VehicleRegistration
        {
            get
            {
                return _vehicleRegistration;
            }
            set
            {
                _vehicleRegistration = value;
            }
        }
        [System.Runtime.Serialization.DataMember(Name = Constants.XE_USA_STATE)]
        [System.Xml.Serialization.XmlElement(ElementName = Constants.XE_USA_STATE)]
        public string UsaState
        {
            get
            {
                return _usaState;
            }
            set
            {
                _usaState = value;
            }
        }
        [System.Runtime.Serialization.DataMember(Name = Constants.XE_CHE_LP_COLOUR)]
        [System.Xml.Serialization.XmlElement(ElementName = Constants.XE_CHE_LP_COLOUR)]
        public uint CheLpColor
        {
            get
            {
                return _cheLpColor;
            }
            set
            {
                _cheLpColor = value;
            }
        }
        /// <summary>
        /// Literal names rather than constants. The array wrapper is license_plate_results, and
        /// each entry is license_plate_result.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "license_plate_results")]
        [System.Xml.Serialization.XmlArray(ElementName = "license_plate_results")]
        [System.Xml.Serialization.XmlArrayItem(ElementName = "license_plate_result")]
        public override Results<VehicleResult> Results
        {
            get
            {
                return _results;
            }
            set
            {
                _results = value;
            }
        }
    }

}
