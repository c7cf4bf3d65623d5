/*
 * Common settings sent with vehicle and VRD requests. Language and country are integers, and the
 * client id, database, software, device and OS versions are strings, all fixed at construction.
 * GenerateXElement passes the object to XElementExtension.ToXElement and is virtual, so
 * VehicleRequestCustomSettings can append its custom block.
 */
using System.Xml.Linq;
using System.Xml.Serialization;
using QUALARA.Fennozo.VRS.Models.Extensions;

namespace QUALARA.Fennozo.VRS.Models
{
    [XmlRoot(ElementName = Constants.XE_SETTINGS, Namespace = Constants.XNAMESPACE)]
    public class VehicleRequestSettings
    {
        /// <summary>
        /// No argument is checked: nulls and any integer values are stored as given.
        /// </summary>
        public VehicleRequestSettings(int qualaraLanguage, string idCode, string databaseVersion, string softwareVersion, string device, string osVersion, int country)
        {
            QUALARALanguage = qualaraLanguage;
            IDCode = idCode;
            DatabaseVersion = databaseVersion;
            SoftwareVersion = softwareVersion;
            Device = device;
            OSVersion = osVersion;
            Country = country;
        }

        [XmlElement(ElementName = Constants.XE_QUALARA_LANGUAGE)]
        public int QUALARALanguage { get; }
        [XmlElement(ElementName = Constants.XE_COUNTRY)]
        public int Country { get; }
        [XmlElement(ElementName = Constants.XE_ID_CODE)]
        public string IDCode { get; }
        [XmlElement(ElementName = Constants.XE_DATABASE_VERSION)]
        public string DatabaseVersion { get; }
        [XmlElement(ElementName = Constants.XE_SOFTWARE_VERSION)]
        public string SoftwareVersion { get; }
        [XmlElement(ElementName = Constants.XE_DEVICE)]
        public string Device { get; }
        [XmlElement(ElementName = Constants.XE_OS_VERSION)]
        public string OSVersion { get; }

        public virtual XElement GenerateXElement()
        {
            return XElementExtension.ToXElement(this);
        }
    }
}
