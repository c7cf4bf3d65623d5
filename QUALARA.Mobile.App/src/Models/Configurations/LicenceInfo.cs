/*
 * Licence section of the configuration. ConfigReader reduces IDCode to an 8-character code, and
 * LicenceType is stored as the enum's name.
 */
using QUALARA.Fennozo.Subscription.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace QUALARA.Mobile.App.Models.Configurations
{
    public class LicenceInfo
    {
        public string IDCode { get; set; }

        [JsonConverter(typeof(StringEnumConverter))]
        public LicenseType LicenceType { get; set; }

        public string ActivationCode { get; set; }
        public string Organisation { get; set; }
    }
}
