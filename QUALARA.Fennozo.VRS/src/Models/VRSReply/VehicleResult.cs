/*
 * One vehicle match inside a reply, made of a description and ID, a quantity and a status, two
 * nested result lists and the vehicle's properties. Each of these is mapped to a snake_case
 * element name. Each property is a virtual wrapper over a private field with no extra logic.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace QUALARA.Fennozo.VRS.Models.VRSReply
{
    public class VehicleResult
    {
        /// <summary>
        /// Fields keep their defaults until they are set: null for the strings, lists and
        /// properties, and 0 for the quantity.
        /// </summary>
        private string _registrationDescription;
        private string _registrationId;
        /// <summary>
        /// Unsigned; a negative "qualara_qty" makes deserialization fail.
        /// </summary>
        private uint _qualaraQuantity;
        private QUALARAStatus _qualaraStatus;
        /// <summary>
        /// These lists are null until assigned, so a reply that omits the wrapper element leaves
        /// them null.
        /// </summary>
        private Results<QUALARAResult> _qualaraResults;
        private Results<ResultInfo> _resultInfoTable;
        private VehicleProperties _vehicleProperties;

        /// <summary>
        /// The description is free text and is stored without any checks.
        /// </summary>
        [DataMember(Name = "reg_description")]
        [XmlElement(ElementName = "reg_description")]
        public virtual string RegistrationDescription
        {
            get { return _registrationDescription; }
            set{ _registrationDescription = value; }
        }

        /// <summary>
        /// The ID is kept as a string, so leading zeros or letters in "reg_id" survive exactly as
        /// sent.
        /// </summary>
        [DataMember(Name ="reg_id")]
        [XmlElement(ElementName ="reg_id")]
        public virtual string RegistrationId
        {
            get { return _registrationId; }
            set { _registrationId = value; }
        }

        [DataMember(Name ="qualara_qty")]
        [XmlElement(ElementName ="qualara_qty")]
        public virtual uint QUALARAQuantity
        {
            get { return _qualaraQuantity; }
            set{ _qualaraQuantity = value; }
        }

        [DataMember(Name ="qualara_status")]
        [XmlElement(ElementName ="qualara_status")]
        public virtual QUALARAStatus QUALARAStatus
        {
            get{ return _qualaraStatus; }
            set{ _qualaraStatus = value; }
        }

        /// <summary>
        /// Read from a "qualara_results" wrapper holding repeated "qualara_result" items; an empty wrapper
        /// gives an empty list.
        /// </summary>
        [DataMember(Name ="qualara_results")]
        [XmlArray("qualara_results")]
        [XmlArrayItem("qualara_result")]
        public virtual Results<QUALARAResult> QUALARAResults
        {
            get{ return _qualaraResults; }
            set{ _qualaraResults = value; }
        }

        /// <summary>
        /// Read from "result_info_table" with repeated "result_info" items, in the same
        /// wrapper-and-item shape as QUALARAResults.
        /// </summary>
        [DataMember(Name ="result_info_table")]
        [XmlArray("result_info_table")]
        [XmlArrayItem("result_info")]
        public virtual Results<ResultInfo> ResultInfoTable
        {
            get { return _resultInfoTable; }
            set{ _resultInfoTable = value; }
        }

        /// <summary>
        /// Null when the reply has no "vehicle_properties" element, so callers must check it before
        /// reading WeightInKg.
        /// </summary>
        [DataMember(Name ="vehicle_properties")]
        [XmlElement(ElementName = "vehicle_properties")]
        public virtual VehicleProperties VehicleProperties
        {
            get { return _vehicleProperties; }
            set { _vehicleProperties = value; }
        }
    }
}
