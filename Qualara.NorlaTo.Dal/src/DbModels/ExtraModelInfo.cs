/*
 * Holds an Id, a ModelInfoIdp key and an Info text that is null until assigned.
 */
namespace Qualara.NorlaTo.Dal.DbModels;

internal class ExtraModelInfo
{
    internal long Id
    {
        get; set;
    }

    internal long ModelInfoIdp
    {
        get; set;
    }

    internal string Info
    {
        get; set;
    } = default!;
}
