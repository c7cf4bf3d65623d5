/*
 * Carries a numeric id and a release name that starts out empty rather than null.
 */
namespace Qualara.NorlaTo.Dal.Dto;

public class DatabaseHistoryType
{
    public long Id { get; internal set; }
    public string ReleaseName { get; internal set; } = string.Empty;
}
