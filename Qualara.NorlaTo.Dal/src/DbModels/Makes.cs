/*
 * Describes a make row: an id plus Make and Code strings, null by default.
 */
namespace Qualara.NorlaTo.Dal.DbModels;

internal class Makes
{
    internal long Id { get; set; }

    internal string Make { get; set; }

    internal string Code { get; set; }
}
