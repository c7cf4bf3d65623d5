/*
 * Maps a three-letter language abbreviation, the same suffixes used on the localized columns, to a
 * Language value; the method carries an Obsolete attribute.
 */
using Qualara.NorlaTo.Dal.Dao;
using Qualara.NorlaTo.Dal.Dto;

namespace Qualara.NorlaTo.Dal.Repository;

public static class LanguageFactory
{
    [Obsolete("Legacy QUALARA-three-letter language abbreviation")]
    public static Language FromLanguageAbbreviation(string abbreviation)
    {
        // Lowercasing with the invariant culture lets "NLD" or "Nld" match "nld". Any other input,
        // including an empty string, falls back to English, and a null abbreviation throws before
        // the switch is reached.
        return abbreviation.ToLowerInvariant() switch
        {
            "nld" => Language.Dutch,
            "enu" => Language.English,
            "ger" => Language.German,
            "fra" => Language.French,
            "esp" => Language.Spanish,
            "por" => Language.Portuguese,
            "ita" => Language.Italian,
            "pol" => Language.Polish,
            "cze" => Language.Czech,
            "swe" => Language.Swedish,
            "dan" => Language.Danish,
            "nor" => Language.Norwegian,
            "fin" => Language.Finnish,
            "hun" => Language.Hungarian,
            "hrv" => Language.Croatian,
            "heb" => Language.Hebrew,
            "slv" => Language.Slovenian,
            "rus" => Language.Russian,
            "ara" => Language.Arabic,
            "ukr" => Language.Ukrainian,
            _ => Language.English,
        };
    }
}
