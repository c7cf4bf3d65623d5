/*
 * Root object that the JSON configuration deserialises into, with ConfigInfo, LicenceInfo and
 * Presets sections. The helper methods are null-tolerant accessors. Each one takes its parent
 * object as an argument instead of reading this instance's fields, and returns null when that
 * parent is null. That lets callers nest them, for example
 * GetAuthenticationUsername(GetServerAuthentication(server)), without checking each level.
 */
namespace QUALARA.Mobile.App.Models.Configurations
{
    public class EmbeddedConfigFile
    {
        /// <summary>
        /// EmbeddedConfigService compares ConfigInfo.ConfigVersion against the applied version, and
        /// a null ConfigInfo counts as no version.
        /// </summary>
        public ConfigInfo ConfigInfo { get; set; }

        /// <summary>
        /// ConfigReader derives the licence code from this section's IDCode.
        /// </summary>
        public LicenceInfo LicenceInfo { get; set; }

        public Presets Presets { get; set; }

        /// <summary>
        /// Like the other Presets accessors below, this returns one subsection of the presets
        /// passed in, or null when they are null.
        /// </summary>
        public Selection GetSelectionPresets(Presets presets)
        {
            if (presets == null)
                return null;

            return presets.Selection;
        }

        public CountrySpecific GetCountrySpecificPresets(Presets presets)
        {
            if (presets == null)
                return null;

            return presets.CountrySpecific;
        }

        public RemoteService GetRemoteServicePresets(Presets presets)
        {
            if (presets == null)
                return null;

            return presets.RemoteService;
        }

        public KnowledgeBase GetKnowledgeBasePresets(Presets presets)
        {
            if (presets == null)
                return null;

            return presets.KnowledgeBase;
        }

        public DownloadUpdates GetDownloadUpdatesPresets(Presets presets)
        {
            if (presets == null)
                return null;

            return presets.DownloadUpdates;
        }

        public ExtraSettings GetExtraSettings(Presets presets)
        {
            if (presets == null)
                return null;

            return presets.ExtraSettings;
        }

        public string GetAuthenticationUsername(Authentication authentication)
        {
            if (authentication == null)
                return null;

            return authentication.Username;
        }

        public string GetAuthenticationPassword(Authentication authentication)
        {
            if (authentication == null)
                return null;

            return authentication.Password;
        }

        public string GetServerUrl(Server server)
        {
            if (server == null)
                return null;

            return server.Url;
        }

        /// <summary>
        /// Returns ushort?, so a valid port is in the range 0 to 65535, and null means either that
        /// the server is null or that it has no port.
        /// </summary>
        public ushort? GetServerPort(Server server)
        {
            if (server == null)
                return null;

            return server.Port;
        }

        public Authentication GetServerAuthentication(Server server)
        {
            if (server == null)
                return null;

            return server.Authentication;
        }

        // Add new setting sections above
    }
}
