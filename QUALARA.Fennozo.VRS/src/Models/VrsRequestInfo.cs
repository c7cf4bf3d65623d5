/*
 * VRS request body: the client licence code as id_code and the start time as start_time, inside
 * vrs_request_info. Both are fixed at construction.
 */
using QUALARA.Fennozo.VRS.Models.Extensions;
using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace QUALARA.Fennozo.VRS.Models
{
    [XmlRoot(ElementName = Constants.XE_VRS_DATA_INFO, Namespace = Constants.XNAMESPACE)]
    public class VrsRequestInfo
    {
        [DataMember(Name = Constants.XE_ID_CODE)]
        [XmlElement(ElementName = Constants.XE_ID_CODE)]
        public string ClientLicenseCode { get; }

        [DataMember(Name = Constants.XE_START_TIME)]
        [XmlElement(ElementName = Constants.XE_START_TIME)]
        public string From { get; }

        public VrsRequestInfo(string idCode, DateTime startTime)
        {
            ClientLicenseCode = idCode;
            // Formatted with the invariant culture as 24-hour time to the millisecond, so
            // 2:05:09.007 PM is written as 14:05:09.007 after the yyyy-MM-dd date. The DateTime
            // Kind and offset are not written.
            From = startTime.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);

        }

        public XElement GenerateXElement()
        {
            return XElementExtension.ToXElement(this);
        }
    }
}
