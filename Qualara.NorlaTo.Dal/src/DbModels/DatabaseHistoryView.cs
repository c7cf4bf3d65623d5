/*
 * Public holder of an Id and a ReleaseName string, null until set.
 */
namespace Qualara.NorlaTo.Dal.DbModels;

public class DatabaseHistoryView
{
    public long Id
    {
        get; set;
    }

    public string ReleaseName
    {
        get; set;
    } = default!;
}
