/*
 * Describes a graphic record: optional graphic and vehicle record ids, plus file number, update,
 * release and package strings that start empty.
 */
namespace Qualara.NorlaTo.Dal.Repository;

public sealed class GraphicType
{
    public long? GraphicId { get; internal set; }
    public long? VehicleRecordId { get; internal set; }
    public string FileNumber { get; internal set; } = string.Empty;
    public string UpdateVersion { get; internal set; } = string.Empty;
    public string ReleaseVersion { get; internal set; } = string.Empty;
    public string UpdatePackage { get; internal set; } = string.Empty;
    /// <summary>
    /// Unlike the strings above, Components has no default and stays null until set.
    /// </summary>
    public string Components { get; internal set; }
}
