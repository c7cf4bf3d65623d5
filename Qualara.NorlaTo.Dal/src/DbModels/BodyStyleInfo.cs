/*
 * Holds an Id, a BodyStyleIdp key and an Info text that is null until assigned.
 */
namespace Qualara.NorlaTo.Dal.DbModels;

internal class BodyStyleInfo
{
    internal long Id
    {
        get; set;
    }

    internal long BodyStyleIdp
    {
        get; set;
    }

    internal string Info
    {
        get; set;
    } = default!;
}
