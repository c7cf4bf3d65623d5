/*
 * Bundles the selection file, info files, database files, release file and size totals of one
 * available update.
 */
using Newtonsoft.Json;

namespace QUALARA.Mobile.App.UpdateEntities;

public class AvailableUpdateViewModel
{
    /// <summary>
    /// Order values 0 to 4 make Newtonsoft.Json serialize these members in their declared sequence.
    /// </summary>
    [JsonProperty(Order = 0)]
    public DatabaseSelectionFileViewModel DatabaseSelectionFile { get; set; }
    [JsonProperty(Order = 1)]
    public IEnumerable<DatabaseInfoFileViewModel> DatabaseInfoFiles { get; set; }
    [JsonProperty(Order = 2)]
    public IEnumerable<DatabaseUpdateFileViewModel> DatabaseFiles { get; set; }
    [JsonProperty(Order = 3)]
    public ReleaseFileViewModel ReleaseFile { get; set; }
    [JsonProperty(Order = 4)]
    public UpdateInfoViewModel UpdateInfo { get; set; }
}
