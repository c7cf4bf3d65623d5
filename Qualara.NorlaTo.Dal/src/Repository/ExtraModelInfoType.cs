/*
 * Pairs a numeric id with a name that has no default value.
 */
namespace Qualara.NorlaTo.Dal.Repository;

public sealed class ExtraModelInfoType
{
    public long Id { get; internal set; }
    public string Name { get; internal set; }
}
