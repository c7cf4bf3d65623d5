/*
 * Plain holder of an Id plus the ExtraModelInfoIdp and BodyStyleId long keys.
 */
namespace Qualara.NorlaTo.Dal.DbModels;

internal class BodyStyle
{
    internal long Id
    {
        get; set;
    }

    internal long ExtraModelInfoIdp
    {
        get; set;
    }

    internal long BodyStyleId
    {
        get; set;
    }
}
