/*
 * Status block of a reply. It holds the primary status_code and status_desc, plus the extended
 * pair under the names QUALARAStatus also uses. Every property is virtual and backed by its own
 * private field.
 */
using System.Xml.Serialization;

namespace QUALARA.Fennozo.VRS.Models.VRSReply
{
    public class RequestStatus
    {
        /// <summary>
        /// The numeric codes start at 0, so the value alone cannot tell a received zero from a code
        /// that was never set.
        /// </summary>
        private int _statusCode;
        private string _statusDescription;
        private int _statusCodeExt;
        private string _statusDescriptionExt;
        /// <summary>
        /// Typed int, so status_code must be a whole number to be held here.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = Constants.XE_STATUS_CODE)]
        [XmlElement(ElementName = Constants.XE_STATUS_CODE)]
        public virtual int StatusCode
        {
            get
            {
                return _statusCode;
            }
            set
            {
                _statusCode = value;
            }
        }
        [System.Runtime.Serialization.DataMember(Name = Constants.XE_STATUS_DESC)]
        [XmlElement(ElementName = Constants.XE_STATUS_DESC)]
        public virtual string StatusDescription
        {
            get
            {
                return _statusDescription;
            }
            set
            {
                _statusDescription = value;
            }
        }
        /// <summary>
        /// Typed int here, so a non-numeric status_code_ext that QUALARAStatus would accept makes this
        /// fail.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = Constants.XE_STATUS_CODE_EXT)]
        [XmlElement(ElementName = Constants.XE_STATUS_CODE_EXT)]
        public virtual int StatusCodeExt
        {
            get
            {
                return _statusCodeExt;
            }
            set
            {
                _statusCodeExt = value;
            }
        }
        [System.Runtime.Serialization.DataMember(Name = Constants.XE_STATUS_DESC_EXT)]
        [XmlElement(ElementName = Constants.XE_STATUS_DESC_EXT)]
        public virtual string StatusDescriptionExt
        {
            get
            {
                return _statusDescriptionExt;
            }
            set
            {
                _statusDescriptionExt = value;
            }
        }
    }

}
