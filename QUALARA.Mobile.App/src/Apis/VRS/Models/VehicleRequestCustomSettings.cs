/*
 * Extends the request settings with an optional CustomSettings child, which is appended inside the
 * settings element.
 */
using System.Xml.Linq;
using System.Xml.Serialization;

namespace QUALARA.Mobile.App.Apis.VRS.Models
{
    public class VehicleRequestCustomSettings : VehicleRequestSettings
    {
        public VehicleRequestCustomSettings(CustomSettings customSettings, int qualaraLanguage, string idCode, string databaseVersion, string softwareVersion,
            string device, string osVersion, int country) : base(qualaraLanguage, idCode, databaseVersion, softwareVersion, device, osVersion, country)
        {
            this.CustomSettings = customSettings;
        }

        public CustomSettings CustomSettings { get; }

        /// <summary>
        /// The custom element becomes the last child of the settings element. If CustomSettings is
        /// null, or either element comes back null, the base settings element is returned
        /// unchanged.
        /// </summary>
        public override XElement GenerateXElement()
        {
            var settingsEl = base.GenerateXElement();
            XElement? customEl = null;
            if (this.CustomSettings != null)
                customEl = this.CustomSettings.GenerateXElement();

            if (settingsEl != null && customEl != null)
                settingsEl.Add(customEl);

            return settingsEl;
        }
    }
}
