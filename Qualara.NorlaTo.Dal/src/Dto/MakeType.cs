/*
 * Pairs a numeric id with a nullable name, both settable only inside this assembly.
 */
namespace Qualara.NorlaTo.Dal.Dto;

public sealed class MakeType
{
    public long Id { get; internal set; }
    public string? Name { get; internal set; }
}
