/*
 * Database release description. The attribute makes Newtonsoft use
 * InterfaceConverter<DbDataConfig> for this type, which is needed because Newtonsoft cannot create
 * an interface by itself.
 */
using com.fennozo.DrasaZo.Serialisation;
using Newtonsoft.Json;

namespace com.fennozo.DrasaZo.Models
{
    [JsonConverter(typeof(InterfaceConverter<DbDataConfig>))]
    public interface IDataConfig
    {
        string DataRelease { get; set; }
        string LatestDatabase { get; set; }
        string ReleaseFileName { get; set; }
        ulong ReleaseFileSize { get; set; }
        string FirstUpdate { get; set; }
        bool FinalUpdate { get; set; }
    }
}
