/*
 * Holds the vehicle's weight from "weight_in_kg"; the value is a nullable unsigned number, so it
 * stays null when the reply gives no weight.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace QUALARA.Fennozo.VRS.Models.VRSReply
{
    public class VehicleProperties
    {
        private uint? _weightInKg;

        [DataMember(Name ="weight_in_kg")]
        [XmlElement(ElementName ="weight_in_kg")]
        public uint? WeightInKg
        {
            get { return _weightInKg; }
            set { _weightInKg = value; }
        }
    }
}
