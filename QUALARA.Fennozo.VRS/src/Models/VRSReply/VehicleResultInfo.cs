/*
 * Abstract base for the vehicle section of a reply. It maps the request status and the
 * registration count itself, and leaves the registration and the results to subclasses, which
 * choose their element names.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace QUALARA.Fennozo.VRS.Models.VRSReply
{
    public abstract class VehicleResultInfo
    {
        private RequestStatus _requestStatus;
        private uint _registrationQuantity;
        /// <summary>
        /// Protected so that subclass overrides keep their values here, which gives every subclass
        /// one shared storage.
        /// </summary>
        protected string _vehicleRegistration;
        protected Results<VehicleResult> _results;

        [DataMember(Name = "req_status")]
        [XmlElement(ElementName = "req_status")]
        public virtual RequestStatus RequestStatus
        {
            get { return _requestStatus; }
            set { _requestStatus = value; }
        }

        [DataMember(Name = "reg_qty")]
        [XmlElement(ElementName = "reg_qty")]
        public virtual uint RegistrationQuantity
        {
            get { return _registrationQuantity; }
            set { _registrationQuantity = value; }
        }

        /// <summary>
        /// Both abstract members are ignored here and get their element names from overrides such
        /// as those in VINInfo.
        /// </summary>
        [IgnoreDataMember]
        [XmlIgnore]
        public abstract string VehicleRegistration
        {
            get;
            set;
        }

        [IgnoreDataMember]
        [XmlIgnore]
        public abstract Results<VehicleResult> Results
        {
            get;
            set;
        }
    }
}
