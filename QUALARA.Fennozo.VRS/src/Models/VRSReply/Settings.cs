/*
 * Reply settings block read from the "country" and "database_version" elements. The country is
 * unsigned, so a negative value makes XML deserialization fail, and the database version stays a
 * raw string.
 */
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace QUALARA.Fennozo.VRS.Models.VRSReply
{
    public class Settings
    {
        private uint _country;
        private string _databaseVersion;

        [DataMember(Name = "country")]
        [XmlElement(ElementName = "country")]
        public virtual uint Country
        {
            get { return _country; }
            set { _country = value; }
        }

        [DataMember(Name = "database_version")]
        [XmlElement(ElementName = "database_version")]
        public virtual string DatabaseVersion
        {
            get { return _databaseVersion; }
            set { _databaseVersion = value; }
        }
    }
}
