/*
 * Builds a plain VehicleRequestSettings from the common fields, language first and country last,
 * with unset values passed as null or 0.
 */
namespace QUALARA.Fennozo.VRS.Models.Builders
{
    public class VehicleRequestSettingsDefaultBuilder : VehicleRequestSettingsBuilder<VehicleRequestSettings, VehicleRequestSettingsDefaultBuilder>
    {
        public override VehicleRequestSettings Build()
        {
            return new VehicleRequestSettings(_qualaraLanguage, _idCode, _databaseVersion, _softwareVersion, _device, _osVersion, _country);
        }
    }
}
