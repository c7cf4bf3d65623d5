/*
 * Holds data release settings, including the latest database and the release file's name and size;
 * the size is unsigned, so never negative.
 */
using Newtonsoft.Json;

namespace QUALARA.Fennozo.Business.UpdateEntities
{
    public class DataConfigViewModel
    {
        public string DataRelease { get; set; }

        public string LatestDatabase { get; set; }

        public string ReleaseFileName { get; set; }

        public ulong ReleaseFileSize { get; set; }

        public string FirstUpdate { get; set; }

        public bool FinalUpdate { get; set; }
    }
}
