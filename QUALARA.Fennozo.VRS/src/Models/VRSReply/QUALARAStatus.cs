/*
 * Extended status pair, status_code_ext and status_desc_ext. Both are kept as strings, so any code
 * text is accepted as it is. RequestStatus maps the same two element names but types the code as
 * int.
 */
using System.Xml.Serialization;

namespace QUALARA.Fennozo.VRS.Models.VRSReply
{
    public class QUALARAStatus 
    {
        private string _statusCodeExt;
        private string _statusCodeDescExt;

        [System.Runtime.Serialization.DataMember(Name = Constants.XE_STATUS_CODE_EXT)]
        [XmlElement(ElementName = Constants.XE_STATUS_CODE_EXT)]
        public string StatusCodeExt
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
        public string StatusCodeDescExt
        {
            get
            {
                return _statusCodeDescExt;
            }
            set
            {
                _statusCodeDescExt = value;
            }
        }
    }


}
