/*
 * Describes a version history row: an id and a Label string, null by default.
 */
namespace Qualara.NorlaTo.Dal.DbModels;

internal class VersionHistory
{
    internal long Id { get; set; }

    internal string Label { get; set; }
}
