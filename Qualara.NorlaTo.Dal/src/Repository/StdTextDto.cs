/*
 * Carries a numeric id and a text that defaults to empty.
 */
namespace Qualara.NorlaTo.Dal.Repository;

public sealed class StdTextDto
{
    public long Id { get; internal set; }
    public string Text { get; internal set; } = string.Empty;
}
