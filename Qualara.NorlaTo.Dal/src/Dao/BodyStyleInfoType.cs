/*
 * Holds one body-style info row: an id, an unsuffixed Info string and twenty suffixed Info
 * strings, whose count and order match the Language members after Unknown. Getters are public but
 * setters are internal, so only this assembly fills a row in, and every string starts as null.
 */
namespace Qualara.NorlaTo.Dal.Dao
{
    /// <summary>
    /// All info would be: null or info_txt
    /// </summary>
    internal sealed class BodyStyleInfoType
    {
       public long Id { get; internal set; }
       /// <summary>
       /// Info and each suffixed string have no initializer, so code picking the text for a
       /// language must handle null.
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
