/*
 * Holds one translated attribute text row: an id and twenty Text strings, with the Enu string
 * placed first rather than in the order the Language members use. All members are internal, so the
 * type is visible only inside this assembly.
 */
using System.ComponentModel.DataAnnotations;
using Microsoft.EntityFrameworkCore;

namespace Qualara.NorlaTo.Dal.Dao
{
    internal sealed class TranslationTextAttView
    {
       internal long Id { get; set; }
       /// <summary>
       /// Only TextEnu starts as an empty string; the others stay null until set.
       /// </summary>
       internal string TextEnu { get; set; } = string.Empty;
       internal string TextNld { get; set; }
       internal string TextGer { get; set; }
       internal string TextFra { get; set; }
       internal string TextEsp { get; set; }
       internal string TextPor { get; set; }
       internal string TextIta { get; set; }
       internal string TextPol { get; set; }
       internal string TextCze { get; set; }
       internal string TextSwe { get; set; }
       internal string TextDan { get; set; }
       internal string TextNor { get; set; }
       internal string TextFin { get; set; }
       internal string TextHun { get; set; }
       internal string TextHrv { get; set; }
       internal string TextHeb { get; set; }
       internal string TextSlv { get; set; }
       internal string TextRus { get; set; }
       internal string TextAra { get; set; }
       internal string TextUkr { get; set; }
    }
}
