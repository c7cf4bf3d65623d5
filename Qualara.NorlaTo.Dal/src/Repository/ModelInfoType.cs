namespace Qualara.NorlaTo.Dal.Repository;

/// <summary>
/// Immutable DTO to be return model type join
/// </summary>
public sealed class ModelInfoType
{
    /// <summary>
    /// Internal setters let only this assembly assign values; other code only reads.
    /// </summary>
    public long Id { get; internal set; }
    public string Name { get; internal set; } = string.Empty;
}
