/*
 * Code and description pair for result_info_code and result_info_desc. Both are strings, so codes
 * are kept as received, leading zeros included. Comparing a code with a number needs an explicit
 * parse.
 */
using System.Xml.Serialization;

namespace QUALARA.Fennozo.VRS.Models.VRSReply
{
    public class ResultInfo
    {
        private string _resultInfoCode;
        private string _resultInfoDescription;

        [System.Runtime.Serialization.DataMember(Name = Constants.XE_RESULT_INFO_CODE)]
        [XmlElement(ElementName = Constants.XE_RESULT_INFO_CODE)]
        public string ResultInfoCode
        {
            get
            {
                return _resultInfoCode;
            }
            set
            {
                _resultInfoCode = value;
            }
        }
        [System.Runtime.Serialization.DataMember(Name = Constants.XE_RESULT_INFO_DESC)]
        [XmlElement(ElementName = Constants.XE_RESULT_INFO_DESC)]
        public string ResultInfoDescription
        {
            get
            {
                return _resultInfoDescription;
            }
            set
            {
                _resultInfoDescription = value;
            }
        }
    }
}
