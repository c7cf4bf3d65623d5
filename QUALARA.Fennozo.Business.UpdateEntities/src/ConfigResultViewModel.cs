/*
 * Combines application and data configuration with a flag for a newer database update.
 */
namespace QUALARA.Fennozo.Business.UpdateEntities
{
    public class ConfigResultViewModel
    {
        public AppConfigViewModel AppConfig { get; set; }

        public DataConfigViewModel DataConfig { get; set; }

        public bool NewDatabaseUpdateAvailable { get; set; }
    }
}
