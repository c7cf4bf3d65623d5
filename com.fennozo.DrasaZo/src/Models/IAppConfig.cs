/*
 * App release description as strings: version, minimum OS and source.
 */
namespace com.fennozo.DrasaZo.Models
{
    public interface IAppConfig
    {
        string Version { get; set; }
        string MinOS { get; set; }
        string Source { get; set; }
    }
}
