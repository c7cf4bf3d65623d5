/*
 * Advanced-settings switches, including an unlock value and startup behaviour, each nullable so
 * that an absent setting stays distinct from false.
 */
namespace QUALARA.Mobile.App.Models.Configurations
{
    public class ExtraSettings
    {
        public bool? AllowAdvancedSettings { get; set; }

        public string UnlockPass { get; set; }

        public bool? UseCustomCountryAsDefault { get; set; }

        public bool? AutoStartApplicationOnStartUp { get; set; }

    }
}
