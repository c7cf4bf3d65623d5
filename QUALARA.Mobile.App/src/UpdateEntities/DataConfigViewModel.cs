/*
 * Describes a data release: its latest database, release file name and byte size, and first and
 * final update markers.
 */
namespace QUALARA.Mobile.App.UpdateEntities;

public class DataConfigViewModel
{
    public string DataRelease { get; set; }
    public string LatestDatabase { get; set; }
    public string ReleaseFileName { get; set; }
    public ulong ReleaseFileSize { get; set; }
    public string FirstUpdate { get; set; }
    public bool FinalUpdate { get; set; }
}
