/*
 * Pairs an id that may be absent with a display name.
 */
namespace Qualara.NorlaTo.Dal.Repository;

public sealed class DisplayMakeType
{
    public long? Id { get; internal set; }
    public string Name { get; internal set; }
}
