namespace Qualara.NorlaTo.Dal.Dto;

/// <summary>
/// Immutable DTO for joined model type
/// </summary>
public sealed class ModelType
{
    public long Id { get; internal set; }
    /// <summary>
    /// Defaults to empty so an unassigned name is never null.
    /// </summary>
    public string Name { get; internal set; } = string.Empty;
}
