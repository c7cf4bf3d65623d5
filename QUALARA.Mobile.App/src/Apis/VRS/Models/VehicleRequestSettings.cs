/*
 * Holds seven request settings that are fixed at construction, each mapped to an element name from
 * Constants, and turns them into the settings element through the ToXElement extension.
 * GenerateXElement is virtual so VehicleRequestCustomSettings can append its custom child.
 */
using System.Xml.Linq;
using System.Xml.Serialization;
using QUALARA.Mobile.App.Apis.VRS.Models.Extensions;

namespace QUALARA.Mobile.App.Apis.VRS.Models
{
    [XmlRoot(ElementName = Constants.XE_SETTINGS, Namespace = Constants.XNAMESPACE)]
    public class VehicleRequestSettings
    {
        /// <summary>
        /// Values are stored as given: the language and country ints are not range-checked, and the
        /// strings may be null.
        /// </summary>
        public VehicleRequestSettings(int qualaraLanguage, string idCode, string databaseVersion, string softwareVersion,
            string device, string osVersion, int country)
        {
            this.QUALARALanguage = qualaraLanguage;
            this.IDCode = idCode;
            this.DatabaseVersion = databaseVersion;
            this.SoftwareVersion = softwareVersion;
            this.Device = device;
            this.OSVersion = osVersion;
            this.Country = country;
        }

        [XmlElement(ElementName = Constants.XE_QUALARA_LANGUAGE)]
        public int QUALARALanguage { get; }

        /// <summary>
        /// Declared second, although country is the last constructor parameter.
        /// </summary>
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

        /// <summary>
        /// VehicleRequestInfo calls this to build its settings child.
        /// </summary>
        public virtual XElement GenerateXElement()
        {
            return this.ToXElement();
        }
    }
}
