/*
 * Holds one body-style row: an id, an unsuffixed Style string and twenty suffixed Style strings
 * whose count and order match the Language members after Unknown. Setters are internal, so code
 * outside this assembly can read a row but not change it.
 */
namespace Qualara.NorlaTo.Dal.Dao
{
    /// <summary>
    /// All body types would be: "coupe,sedan,saloon"
    /// </summary>
    internal sealed class BodyStyleType
    {

       public long Id { get; internal set; }
       /// <summary>
       /// No string here has an initializer, so each stays null until set; unlike FuelType, callers
       /// cannot assume an empty string.
       /// </summary>
       public string Style { get; internal set; }
       public string StyleNld { get; internal set; }
       public string StyleEnu { get; internal set; }
       public string StyleGer { get; internal set; }
       public string StyleFra { get; internal set; }
       public string StyleEsp { get; internal set; }
       public string StylePor { get; internal set; }
       public string StyleIta { get; internal set; }
       public string StylePol { get; internal set; }
       public string StyleCze { get; internal set; }
       public string StyleSwe { get; internal set; }
       public string StyleDan { get; internal set; }
       public string StyleNor { get; internal set; }
       public string StyleFin { get; internal set; }
       public string StyleHun { get; internal set; }
       public string StyleHrv { get; internal set; }
       public string StyleHeb { get; internal set; }
       public string StyleSlv { get; internal set; }
       public string StyleRus { get; internal set; }
       public string StyleAra { get; internal set; }
       public string StyleUkr { get; internal set; }

    }
}
