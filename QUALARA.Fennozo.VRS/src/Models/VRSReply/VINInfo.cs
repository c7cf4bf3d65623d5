/*
 * Gives the abstract registration and results members of VehicleResultInfo their VIN element names
 * and stores the values in the base class's protected fields. The registration comes from
 * "vin_code_reg", and the results come from a "vin_code_results" wrapper of "vin_code_result"
 * items.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace QUALARA.Fennozo.VRS.Models.VRSReply
{
    public class VINInfo : VehicleResultInfo
    {
        [DataMember(Name = "vin_code_reg")]
        [XmlElement(ElementName = "vin_code_reg")]
        public override string VehicleRegistration
        {
            get { return _vehicleRegistration; }
            set { _vehicleRegistration = value; }
        }

        [DataMember(Name ="vin_code_results")]
        [XmlArray("vin_code_results")]
        [XmlArrayItem("vin_code_result")]
        public override Results<VehicleResult> Results
        {
            get { return _results; }
            set { _results = value; }
        }
    }
}
