/*
 * Holds one roof-top row: an id, an unsuffixed Info string and twenty suffixed Info strings, laid
 * out the same way as BodyStyleInfoType. Public getters with internal setters let other assemblies
 * read a row while only this assembly fills it in.
 */
namespace Qualara.NorlaTo.Dal.Dao
{
    /// <summary>
    /// A roof top type (Can this be 'Sun roof', 'Hard top' etc? ). All Roofs would be :bra,canvas,closed_cabin,electric_panoramic,hard_top_electric,hardtop,kit_doras,magnetic_panoramic,panoramico_magnetico,panoramico_stacca,sliding,sliding_electric,soft_top,sunroof,tin_top,tinbody
    /// </summary>
    internal sealed class RooftopType
    {
       public long Id { get; internal set; }
       /// <summary>
       /// None of the strings has an initializer, so each is null until assigned, and a lookup for
       /// a language whose text was never filled returns null.
       /// </summary>
       public string Info { get; internal set; }
       public string InfoNld { get; internal set; }
       public string InfoEnu { get; internal set; }
       public string InfoGer { get; internal set; }
       public string InfoFra { get; internal set; }
       public string InfoEsp { get; internal set; }
       public string InfoPor { get; internal set; }
       public string InfoIta { get; internal set; }
       public string InfoPol { get; internal set; }
       public string InfoCze { get; internal set; }
       public string InfoSwe { get; internal set; }
       public string InfoDan { get; internal set; }
       public string InfoNor { get; internal set; }
       public string InfoFin { get; internal set; }
       public string InfoHun { get; internal set; }
       public string InfoHrv { get; internal set; }
       public string InfoHeb { get; internal set; }
       public string InfoSlv { get; internal set; }
       public string InfoRus { get; internal set; }
       public string InfoAra { get; internal set; }
       public string InfoUkr { get; internal set; }
    }
}
