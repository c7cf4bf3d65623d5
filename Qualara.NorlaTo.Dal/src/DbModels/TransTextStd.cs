/*
 * Describes a translated standard text row with the same layout as TransTextAtt: an id, a StrId,
 * twenty StdText strings with Enu first, and an optional SearchOrder, all internal.
 */
namespace Qualara.NorlaTo.Dal.DbModels;

internal class TransTextStd
{
    internal long Id { get; set; }

    /// <summary>
    /// StrId cannot be null; an unset row holds 0 here.
    /// </summary>
    internal long StrId { get; set; }

    internal string StdTextEnu { get; set; }

    internal string StdTextNld { get; set; }

    internal string StdTextGer { get; set; }

    internal string StdTextFra { get; set; }

    internal string StdTextEsp { get; set; }

    internal string StdTextPor { get; set; }

    internal string StdTextIta { get; set; }

    internal string StdTextPol { get; set; }

    internal string StdTextCze { get; set; }

    internal string StdTextSwe { get; set; }

    internal string StdTextDan { get; set; }

    internal string StdTextNor { get; set; }

    internal string StdTextFin { get; set; }

    internal string StdTextHun { get; set; }

    internal string StdTextHrv { get; set; }

    internal string StdTextHeb { get; set; }

    internal string StdTextSlv { get; set; }

    internal string StdTextRus { get; set; }

    internal string StdTextAra { get; set; }

    internal string StdTextUkr { get; set; }

    /// <summary>
    /// SearchOrder may be null, so any ordering on it must place rows that have no value.
    /// </summary>
    internal long? SearchOrder { get; set; }
}
