/*
 * Carries a numeric id and a text that starts empty, not null.
 */
namespace Qualara.NorlaTo.Dal.Repository;

public sealed class AttTextDto
{
    public long Id { get; internal set; }
    public string Text { get; internal set; } = string.Empty;
}
