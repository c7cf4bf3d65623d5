/*
 * Describes a style-info row with an id, an unsuffixed Info string and twenty suffixed Info
 * strings, the same layout as Dao BodyStyleInfoType and RoofInfoTypes. Members are internal and
 * strings start null.
 */
namespace Qualara.NorlaTo.Dal.DbModels;

internal class StyleInfoTypes
{
    internal long Id { get; set; }

    /// <summary>
    /// Any of these strings may be null, so readers need a fallback text.
    /// </summary>
    internal string Info { get; set; }

    internal string InfoNld { get; set; }

    internal string InfoEnu { get; set; }

    internal string InfoGer { get; set; }

    internal string InfoFra { get; set; }

    internal string InfoEsp { get; set; }

    internal string InfoPor { get; set; }

    internal string InfoIta { get; set; }

    internal string InfoPol { get; set; }

    internal string InfoCze { get; set; }

    internal string InfoSwe { get; set; }

    internal string InfoDan { get; set; }

    internal string InfoNor { get; set; }

    internal string InfoFin { get; set; }

    internal string InfoHun { get; set; }

    internal string InfoHrv { get; set; }

    internal string InfoHeb { get; set; }

    internal string InfoSlv { get; set; }

    internal string InfoRus { get; set; }

    internal string InfoAra { get; set; }

    internal string InfoUkr { get; set; }
}
