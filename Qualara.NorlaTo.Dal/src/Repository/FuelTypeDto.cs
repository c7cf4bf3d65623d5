/*
 * Holds a fuel type id with raw and localized text, and a display text that falls back between
 * them.
 */
namespace Qualara.NorlaTo.Dal.Repository;

public sealed class FuelTypeDto
{
    public long Id { get; internal set; }
    public string? Type { get; internal set; }
    public string? LocalizedDescription { get; internal set; }
    /// <summary>
    /// Declared nullable, yet every branch yields a non-null string, empty at worst.
    /// </summary>
    public string? Description => !string.IsNullOrEmpty(LocalizedDescription) ? LocalizedDescription : !string.IsNullOrEmpty(Type) ? Type : string.Empty;
}
