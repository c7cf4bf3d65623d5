/*
 * Model implementing IDataConfig: data release, latest database, release file name and unsigned
 * size, first update, and FinalUpdate defaulting to false.
 */
namespace com.fennozo.DrasaZo.Models
{
    class DbDataConfig : IDataConfig
    {
        public string DataRelease { get; set; }
        public string LatestDatabase { get; set; }
        public string ReleaseFileName { get; set; }
        public ulong ReleaseFileSize { get; set; }
        public string FirstUpdate { get; set; }
        public bool  FinalUpdate { get; set; } = false;
    }
}
