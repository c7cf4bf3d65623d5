/*
 * Holds an Id, a RecId key and a DatNr string that starts as null.
 */
namespace Qualara.NorlaTo.Dal.DbModels;

internal class CrossLink
{
    internal long Id
    {
        get; set;
    }

    internal long RecId
    {
        get; set;
    }

    internal string DatNr
    {
        get; set;
    } = default!;
}
