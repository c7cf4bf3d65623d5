/*
 * Has the same shape as BodyStyleDto: an id, raw and localized style text, and a derived display
 * text.
 */
namespace Qualara.NorlaTo.Dal.Repository;

public sealed class BodyStyleInfoDto
{
    public long Id { get; internal set; }
    public string? Style { get; internal set; }
    public string? LocalizedDescription { get; internal set; }
    /// <summary>
    /// When both sources are null or empty the result is string.Empty, so callers never get null
    /// here.
    /// </summary>
    public string Description => !string.IsNullOrEmpty(LocalizedDescription) ? LocalizedDescription : !string.IsNullOrEmpty(Style) ? Style : string.Empty;
}
