/*
 * Holds a record id, a description, and a file name and version. Each value is a private field
 * behind a virtual property, so a subclass can change how it is read or stored. The element names
 * come from Constants and are repeated on DataMember.
 */
using QUALARA.Fennozo.VRS.Models.Builders;
using QUALARA.Fennozo.VRS.Models.Extensions;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace QUALARA.Fennozo.VRS.Models.VRSReply
{
    /// <summary>
    /// One QUALARA result entry in a reply; DataMember has effect only with a DataContract serializer.
    /// </summary>
    public class QUALARAResult
    {
        /// <summary>
        /// Unsigned, so a negative rec_id cannot be held. It stays 0 until a value is set.
        /// </summary>
        private uint _recID;
        private string _description;
        /// <summary>
        /// The file version is kept as text, so its format is never checked.
        /// </summary>
        private string _qualaraFileVersion;
        private string _qualaraFileName;

        [DataMember(Name = Constants.XE_REC_ID)]
        [XmlElement(ElementName = Constants.XE_REC_ID)]
        public virtual uint RecId 
        {
            get 
            {
                return _recID;
            }
            set
            {
                _recID = value;
            }
        }
        [DataMember(Name = Constants.XE_DESC)]
        [XmlElement(ElementName = Constants.XE_DESC)]
        public virtual string Description
        {
            get
            {
                return _description;
            }
            set
            {
                _description = value;
            }
        }
        [DataMember(Name = Constants.XE_QUALARA_FILE_VERSION)]
        [XmlElement(ElementName = Constants.XE_QUALARA_FILE_VERSION)]
        public virtual string QUALARAFileVersion
        {
            get
            {
                return _qualaraFileVersion;
            }
            set
            {
                _qualaraFileVersion = value;
            }
        }
        [DataMember(Name = Constants.XE_QUALARA_FILE_NAME)]
        [XmlElement(ElementName = Constants.XE_QUALARA_FILE_NAME)]
        public virtual string QUALARAFileName
        {
            get
            {
                return _qualaraFileName;
            }
            set
            {
                _qualaraFileName = value;
            }
        }
    }
    
}
