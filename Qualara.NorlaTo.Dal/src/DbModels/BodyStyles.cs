/*
 * Holds an Id, a base Style text and twenty language variants of it, one for each suffix from Nld
 * to Ukr. The suffixes are the same three-letter codes that LanguageFactory maps to Language
 * values, in the same order. Every string starts as null through default! despite its non-nullable
 * type, so a row built in code has no text until each property is set.
 */
namespace Qualara.NorlaTo.Dal.DbModels;

internal class BodyStyles
{
    internal long Id
    {
        get; set;
    }

    internal string Style
    {
        get; set;
    } = default!;

    internal string StyleNld
    {
        get; set;
    } = default!;

    internal string StyleEnu
    {
        get; set;
    } = default!;

    internal string StyleGer
    {
        get; set;
    } = default!;

    internal string StyleFra
    {
        get; set;
    } = default!;

    internal string StyleEsp
    {
        get; set;
    } = default!;

    internal string StylePor
    {
        get; set;
    } = default!;

    internal string StyleIta
    {
        get; set;
    } = default!;

    internal string StylePol
    {
        get; set;
    } = default!;

    internal string StyleCze
    {
        get; set;
    } = default!;

    internal string StyleSwe
    {
        get; set;
    } = default!;

    internal string StyleDan
    {
        get; set;
    } = default!;

    internal string StyleNor
    {
        get; set;
    } = default!;

    internal string StyleFin
    {
        get; set;
    } = default!;

    internal string StyleHun
    {
        get; set;
    } = default!;

    internal string StyleHrv
    {
        get; set;
    } = default!;

    internal string StyleHeb
    {
        get; set;
    } = default!;

    internal string StyleSlv
    {
        get; set;
    } = default!;

    internal string StyleRus
    {
        get; set;
    } = default!;

    internal string StyleAra
    {
        get; set;
    } = default!;

    internal string StyleUkr
    {
        get; set;
    } = default!;
}
