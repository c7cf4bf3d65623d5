/*
 * Public row shape for translated attribute text: an id and twenty Text strings, Enu first, with
 * no StrId or SearchOrder unlike TransTextAtt.
 */
namespace Qualara.NorlaTo.Dal.DbModels;

public class TranslationTextAttView
{
    public long Id { get; set; }

    /// <summary>
    /// TextEnu is declared non-nullable and starts empty; the other nineteen are annotated as
    /// nullable, telling readers to expect null.
    /// </summary>
    public string TextEnu { get; set; } = string.Empty;

    public string? TextNld { get; set; }

    public string? TextGer { get; set; }

    public string? TextFra { get; set; }

    public string? TextEsp { get; set; }

    public string? TextPor { get; set; }

    public string? TextIta { get; set; }

    public string? TextPol { get; set; }

    public string? TextCze { get; set; }

    public string? TextSwe { get; set; }

    public string? TextDan { get; set; }

    public string? TextNor { get; set; }

    public string? TextFin { get; set; }

    public string? TextHun { get; set; }

    public string? TextHrv { get; set; }

    public string? TextHeb { get; set; }

    public string? TextSlv { get; set; }

    public string? TextRus { get; set; }

    public string? TextAra { get; set; }

    public string? TextUkr { get; set; }
}
