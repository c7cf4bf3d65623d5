/*
 * Wraps a vehicle type id with raw and localized text, and derives one display text from them.
 */
using Qualara.NorlaTo.Dal.Repository;

namespace Qualara.NorlaTo.Dal.Dto;

public sealed class VehicleTypeDto
{
    public VehicleType Id { get; internal set; }
    public string? Type { get; internal set; }
    public string? LocalizedDescription { get; internal set; }
    /// <summary>
    /// Falls back from localized text to Type, then to empty; for example, LocalizedDescription ""
    /// with Type "Van" gives "Van".
    /// </summary>
    public string Description => !string.IsNullOrEmpty(LocalizedDescription) ? LocalizedDescription : !string.IsNullOrEmpty(Type) ? Type : string.Empty;
}
