/*
 * Groups the update files offered for download with a download-size summary; Json.NET writes
 * members by their Order values rather than by declaration order.
 */
using System.Collections.Generic;

using Newtonsoft.Json;

namespace QUALARA.Fennozo.Business.UpdateEntities
{
    public class AvailableUpdateViewModel
    {
        [JsonProperty(Order = 0)]
        public DatabaseSelectionFileViewModel DatabaseSelectionFile { get; set; }

        /// <summary>
        /// Order 2 puts this after DatabaseInfoFiles (Order 1) when serialized, although it is
        /// declared first.
        /// </summary>
        [JsonProperty(Order = 2)]
        public IEnumerable<DatabaseUpdateFileViewModel> DatabaseFiles { get; set; }

        [JsonProperty(Order = 1)]
        public IEnumerable<DatabaseInfoFileViewModel> DatabaseInfoFiles { get; set; }

        [JsonProperty(Order = 3)]
        public ReleaseFileViewModel ReleaseFile { get; set; }

        [JsonProperty(Order = 4)]
        public UpdateInfoViewModel UpdateInfo { get; set; }
    }
}
