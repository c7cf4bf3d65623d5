/*
 * Adds a CustomSettings object to the common settings and builds a VehicleRequestCustomSettings
 * from them.
 */
namespace QUALARA.Fennozo.VRS.Models.Builders
{
    public class VehicleRequestSettingsCustomBuilder : VehicleRequestSettingsBuilder<VehicleRequestCustomSettings, VehicleRequestSettingsCustomBuilder>
    {
        private CustomSettings _customSettings;

        public virtual VehicleRequestSettingsCustomBuilder SetCustomSettings(CustomSettings customSettings)
        {
            _customSettings = customSettings;
            return this;
        }

        public override VehicleRequestCustomSettings Build()
        {
            // Custom settings go first and country goes last; any value never set is passed as
            // null or 0.
            return new VehicleRequestCustomSettings(_customSettings, _qualaraLanguage, _idCode, _databaseVersion,
                _softwareVersion, _device, _osVersion, _country);
        }
    }
}
