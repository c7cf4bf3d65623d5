/*
 * Request settings that also carry a country-specific CustomSettings block. The base settings are
 * turned into an element first. The custom block, when present, is then appended as the last child
 * of that element. The block is fixed at construction, and with null the output is the plain
 * settings element.
 */
using QUALARA.Fennozo.VRS.Models.Extensions;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace QUALARA.Fennozo.VRS.Models
{
    public  class VehicleRequestCustomSettings : VehicleRequestSettings
    {
        public VehicleRequestCustomSettings(CustomSettings customSettings, 
                                      int qualaraLanguage, 
                                      string idCode, 
                                      string databaseVersion, 
                                      string softwareVersion, 
                                      string device, 
                                      string osVersion, 
                                      int country) 
            : base(qualaraLanguage, idCode, databaseVersion, softwareVersion, device, osVersion, country)
        {
            CustomSettings = customSettings;
        }

        public CustomSettings CustomSettings { get; }

        public override XElement GenerateXElement()
        {
            XElement element = base.GenerateXElement();
            XElement customSettingsElement = null;

            if (CustomSettings != null)
            {
                customSettingsElement = CustomSettings.GenerateXElement();
            }

            // Both checks matter. With no custom block, or with no base element, the base result
            // is returned as it is, instead of calling Add on null.
            if (element != null && customSettingsElement != null)
            {
                element.Add(customSettingsElement);
            }

            return element;
        }
    }
}
