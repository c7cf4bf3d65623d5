/*
 * Result of a config check: app and data config, plus a new-database flag.
 */
namespace QUALARA.Mobile.App.UpdateEntities;

public class ConfigResultViewModel
{
    public AppConfigViewModel AppConfig { get; set; }
    public DataConfigViewModel DataConfig { get; set; }
    public bool NewDatabaseUpdateAvailable { get; set; }
}
