/*
 * Downloadable file description with name, file name, version, URL, optional size, mutable
 * progress and a read-only type.
 */
namespace com.fennozo.DrasaZo.Models
{
    public interface IFile
    {
        string Name { get; set; }
        string FileName { get; set; }
        string Version { get; set; }
        string Url { get; set; }
        ulong? Size { get; set; }
        double FileProgress { get; set; }
        string Type { get; }
    }
}
