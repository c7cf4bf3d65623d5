/*
 * Holds an app version, its minimum OS and its source.
 */
namespace QUALARA.Mobile.App.UpdateEntities;

public class AppConfigViewModel
{
    public string Version { get; set; }
    public string MinOS { get; set; }
    public string Source { get; set; }
}
