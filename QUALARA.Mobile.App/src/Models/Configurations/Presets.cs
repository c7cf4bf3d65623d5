/*
 * Groups the optional preset sections under the configuration's Presets key. Any section absent
 * from the JSON stays null.
 */
namespace QUALARA.Mobile.App.Models.Configurations
{
    public class Presets
    {    
        public ExtraSettings ExtraSettings { get; set; }

        public Selection Selection { get; set; }

        public CountrySpecific CountrySpecific { get; set; }

        public RemoteService RemoteService { get; set; }

        public KnowledgeBase KnowledgeBase { get; set; }

        public DownloadUpdates DownloadUpdates { get; set; }

        // Add new sections above...
    }
}
