/*
 * Describes a region row: an id, an unsuffixed Region string and twenty suffixed Region strings in
 * the same order as the Language members after Unknown. Everything is internal, and no string has
 * an initializer, so each starts null.
 */
namespace Qualara.NorlaTo.Dal.DbModels;

internal class Regions
{
    internal long Id { get; set; }

    /// <summary>
    /// A language with no text stays null here, so display code needs a fallback.
    /// </summary>
    internal string Region { get; set; }

    internal string RegionNld { get; set; }

    internal string RegionEnu { get; set; }

    internal string RegionGer { get; set; }

    internal string RegionFra { get; set; }

    internal string RegionEsp { get; set; }

    internal string RegionPor { get; set; }

    internal string RegionIta { get; set; }

    internal string RegionPol { get; set; }

    internal string RegionCze { get; set; }

    internal string RegionSwe { get; set; }

    internal string RegionDan { get; set; }

    internal string RegionNor { get; set; }

    internal string RegionFin { get; set; }

    internal string RegionHun { get; set; }

    internal string RegionHrv { get; set; }

    internal string RegionHeb { get; set; }

    internal string RegionSlv { get; set; }

    internal string RegionRus { get; set; }

    internal string RegionAra { get; set; }

    internal string RegionUkr { get; set; }
}
