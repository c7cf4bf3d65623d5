/*
 * Holds a rooftop id with raw info and localized text, plus a derived display text.
 */
namespace Qualara.NorlaTo.Dal.Repository;

public sealed class RooftopTypeDto
{
    public long Id { get; internal set; }
    public string? Info { get; internal set; }
    public string? LocalizedDescription { get; internal set; }
    /// <summary>
    /// Prefers localized text, then Info, then string.Empty.
    /// </summary>
    public string Description => !string.IsNullOrEmpty(LocalizedDescription) ? LocalizedDescription : !string.IsNullOrEmpty(Info) ? Info : string.Empty;
}
