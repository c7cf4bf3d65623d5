/*
 * Holds a body style id with raw and localized names, and exposes one display text.
 */
namespace Qualara.NorlaTo.Dal.Repository;

public sealed class BodyStyleDto
{
    public long Id { get; internal set; }
    public string? Style { get; internal set; }
    public string? LocalizedDescription { get; internal set; }
    /// <summary>
    /// Localized text wins when non-empty, else Style, else string.Empty, so the result is never
    /// null.
    /// </summary>
    public string Description => !string.IsNullOrEmpty(LocalizedDescription) ? LocalizedDescription : !string.IsNullOrEmpty(Style) ? Style : string.Empty;
}
