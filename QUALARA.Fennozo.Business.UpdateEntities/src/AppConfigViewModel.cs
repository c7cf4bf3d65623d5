/*
 * Holds three string settings: a version, a minimum OS value and a source.
 */
namespace QUALARA.Fennozo.Business.UpdateEntities
{
    public class AppConfigViewModel
    {
        public string Version { get; set; }

        public string MinOS { get; set; }

        public string Source { get; set; }
    }
}
