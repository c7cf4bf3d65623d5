/*
 * Holds one language entry (locale, abbreviation, native name, culture string) and, when built
 * with the parameterless constructor, a table of entries that maps a QUALARALocale name to a
 * culture string. Each table entry is made with the four-argument constructor, so it carries its
 * own empty LanguageList. Only the outer instance is a usable table, and its own locale fields
 * stay at their defaults. GetCultureInfoByLocale therefore needs an instance from the
 * parameterless constructor.
 */
using System.Collections.Generic;
using System.Linq;
using QUALARA.Fennozo.Globals.Enums;

namespace QUALARA.Fennozo.Globals
{
    public class Language
    {
        public QUALARALocale LanguageLocale { get; set; }
        public string    LanguageAbbreviation { get; set; }
        public string    LanguageFullName { get; set; }
        public string    LanguageCultureInfo { get; set; }

        /// <summary>
        /// Initialised for every instance before any constructor body runs, so it is an empty list,
        /// not null, unless reassigned; the four-argument constructor leaves it empty.
        /// </summary>
        public List<Language> LanguageList { get; set; } = new List<Language>();

        /// <summary>
        /// Fills the table with one entry per listed locale through the four-argument constructor,
        /// which does not call this one, so building the table does not recurse.
        /// </summary>
        public Language()
        {
            LanguageList.Add(new Language(QUALARALocale.LOCALE_ARA, "ARA", "العربية",   "ar-AE"));
            LanguageList.Add(new Language(QUALARALocale.LOCALE_CZE, "CZE", "Český",     "cs-CZ"));
            LanguageList.Add(new Language(QUALARALocale.LOCALE_DAN, "DAN", "Dansk",     "da-DK"));
            LanguageList.Add(new Language(QUALARALocale.LOCALE_GER, "GER", "Deutsch",   "de-DE"));
            LanguageList.Add(new Language(QUALARALocale.LOCALE_ENU, "ENU", "English",   "en-US"));
            LanguageList.Add(new Language(QUALARALocale.LOCALE_ESP, "ESP", "Español",   "es-ES"));
            LanguageList.Add(new Language(QUALARALocale.LOCALE_FIN, "FIN", "Suomi",     "fi-FI"));
            LanguageList.Add(new Language(QUALARALocale.LOCALE_FRA, "FRA", "Français",  "fr-FR"));
            LanguageList.Add(new Language(QUALARALocale.LOCALE_HEB, "HEB", "עברית",     "he-IL"));
            LanguageList.Add(new Language(QUALARALocale.LOCALE_HRV, "HRV", "Hrvatski",  "hr-HR"));
            LanguageList.Add(new Language(QUALARALocale.LOCALE_ITA, "ITA", "Italiano",  "it-IT"));
            LanguageList.Add(new Language(QUALARALocale.LOCALE_HUN, "HUN", "Magyar",    "hu-HU"));
            LanguageList.Add(new Language(QUALARALocale.LOCALE_NLD, "NLD", "Nederlands","nl-NL"));
            LanguageList.Add(new Language(QUALARALocale.LOCALE_NOR, "NOR", "Norsk",     "nn-NO"));
            LanguageList.Add(new Language(QUALARALocale.LOCALE_POL, "POL", "Polski",    "pl-PL"));
            LanguageList.Add(new Language(QUALARALocale.LOCALE_POR, "POR", "Português", "pt-PT"));
            LanguageList.Add(new Language(QUALARALocale.LOCALE_RUS, "RUS", "Россию",    "ru-RU"));
            LanguageList.Add(new Language(QUALARALocale.LOCALE_SLV, "SLV", "Slovenščina","sl-SI"));
            LanguageList.Add(new Language(QUALARALocale.LOCALE_SWE, "SWE", "Svenska",   "sv-SE"));
            LanguageList.Add(new Language(QUALARALocale.LOCALE_UKR, "UKR", "Українська","uk-UA"));
        }

        public Language(QUALARALocale languageLocale, string languageAbbreviation, string languageFullName, string languageCultureInfo)
        {
            LanguageLocale       = languageLocale;
            LanguageAbbreviation = languageAbbreviation;
            LanguageFullName     = languageFullName;
            LanguageCultureInfo  = languageCultureInfo;
        }

        public override string ToString()
        {
            return LanguageFullName;
        }
        /// <summary>
        /// Example: "LOCALE_FIN" parses to QUALARALocale.LOCALE_FIN and the single matching entry
        /// yields "fi-FI". On an instance from the four-argument constructor the list is empty and
        /// Single throws.
        /// </summary>
        public string GetCultureInfoByLocale(string locale)
        {
            // Enum.Parse is case-sensitive here and throws on null or on a name that is not a
            // QUALARALocale member, so the en-US fallback below never covers unknown locales.
            QUALARALocale loc = (QUALARALocale)System.Enum.Parse(typeof(QUALARALocale), locale);
            // Single throws if the locale has no entry or more than one, so each QUALARALocale value
            // looked up must appear exactly once in the list.
            string cultureInfoString = LanguageList.Where(l => l.LanguageLocale == loc).Single().LanguageCultureInfo;
            // Only a blank culture string on a matched entry falls back to en-US; every entry
            // added by the parameterless constructor has a non-blank one.
            if (string.IsNullOrWhiteSpace(cultureInfoString))
            {
                cultureInfoString = "en-US";
            }
            return cultureInfoString;
        }
    }   
}
