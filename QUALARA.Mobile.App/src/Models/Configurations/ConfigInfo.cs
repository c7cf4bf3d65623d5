/*
 * Version metadata for a configuration file: ConfigReader pulls ConfigVersion out of this section,
 * and UpdateConfigReader is stored as the enum's name rather than its number.
 */
using QUALARA.Mobile.App.Models.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace QUALARA.Mobile.App.Models.Configurations
{
    public class ConfigInfo
    {
        public string FileVersion { get; set; }
        public string ConfigVersion { get; set; }
        [JsonConverter(typeof(StringEnumConverter))]
        public ConfigReaderType? UpdateConfigReader { get; set; }
    }
}
