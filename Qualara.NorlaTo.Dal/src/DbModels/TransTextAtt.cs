/*
 * Describes a translated attribute text row: an id, a StrId, twenty AttText strings with Enu
 * first, and an optional SearchOrder. All members are internal and the strings start null.
 */
namespace Qualara.NorlaTo.Dal.DbModels;

internal class TransTextAtt
{
    internal long Id { get; set; }

    /// <summary>
    /// StrId is a non-nullable long, so a row built without setting it holds 0.
    /// </summary>
    internal long StrId { get; set; }

    internal string AttTextEnu { get; set; }

    internal string AttTextNld { get; set; }

    internal string AttTextGer { get; set; }

    internal string AttTextFra { get; set; }

    internal string AttTextEsp { get; set; }

    internal string AttTextPor { get; set; }

    internal string AttTextIta { get; set; }

    internal string AttTextPol { get; set; }

    internal string AttTextCze { get; set; }

    internal string AttTextSwe { get; set; }

    internal string AttTextDan { get; set; }

    internal string AttTextNor { get; set; }

    internal string AttTextFin { get; set; }

    internal string AttTextHun { get; set; }

    internal string AttTextHrv { get; set; }

    internal string AttTextHeb { get; set; }

    internal string AttTextSlv { get; set; }

    internal string AttTextRus { get; set; }

    internal string AttTextAra { get; set; }

    internal string AttTextUkr { get; set; }

    /// <summary>
    /// SearchOrder is nullable, so sorting on it must decide where rows without a value go.
    /// </summary>
    internal long? SearchOrder { get; set; }
}
