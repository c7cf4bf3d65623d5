/*
 * Loads the SVG engine's translated strings for one locale from the app's SQLite database. At
 * construction it reads two tables, standard and attribute texts, into dictionaries keyed by
 * string id. The lookups return the stored text only when the requested locale equals the one the
 * factory was built for. Otherwise, and for unknown ids or a table that failed to load, they
 * return the id as a decimal string.
 */
using QUALARA.Mobile.App.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using QUALARA.Mobile.App.Services;
using QUALARA.SvgParser;
using QUALARA.Mobile.App.Models;
using SQLite;

namespace QUALARA.Mobile.App
{
    public class SvgTextFactory : ISvgTextFactory
    {
        readonly IQualaraLogger _qualaraLogger;

        /// <summary>
        /// Fixed at construction. A lookup for any other locale always falls back to the id.
        /// </summary>
        private readonly QUALARALocale _locale;
        /// <summary>
        /// Stays null if its query fails, and then every standard lookup falls back.
        /// </summary>
        private readonly Dictionary<long, string> stdTable;
        private readonly Dictionary<long, string> attTable;

        public SvgTextFactory(QUALARALocale locale)
        {
            _qualaraLogger = DependencyService.Get<IQualaraLogManager>().GetLog();
            _locale = locale;

            // Setup DataBase
            string language;
            // Maps the locale to the suffix of the database column. Any locale not listed here
            // uses the English column.
            switch (_locale)
            {
                case QUALARALocale.LOC_ENU:
                    language = "enu";
                    break;
                case QUALARALocale.LOC_NLD:
                    language = "nld";
                    break;
                case QUALARALocale.LOC_GER:
                    language = "ger";
                    break;
                case QUALARALocale.LOC_FRA:
                    language = "fra";
                    break;
                case QUALARALocale.LOC_ESP:
                    language = "esp";
                    break;
                case QUALARALocale.LOC_POR:
                    language = "por";
                    break;
                case QUALARALocale.LOC_ITA:
                    language = "ita";
                    break;
                case QUALARALocale.LOC_POL:
                    language = "pol";
                    break;
                case QUALARALocale.LOC_CZE:
                    language = "cze";
                    break;
                case QUALARALocale.LOC_SWE:
                    language = "swe";
                    break;
                case QUALARALocale.LOC_DAN:
                    language = "dan";
                    break;
                case QUALARALocale.LOC_NOR:
                    language = "nor";
                    break;
                case QUALARALocale.LOC_FIN:
                    language = "fin";
                    break;
                case QUALARALocale.LOC_HUN:
                    language = "hun";
                    break;
                case QUALARALocale.LOC_HRV:
                    language = "hrv";
                    break;
                case QUALARALocale.LOC_HEB:
                    language = "heb";
                    break;
                case QUALARALocale.LOC_SLV:
                    language = "slv";
                    break;
                case QUALARALocale.LOC_RUS:
                    language = "rus";
                    break;
                case QUALARALocale.LOC_ARA:
                    language = "ara";
                    break;
                case QUALARALocale.LOC_UKR:
                    language = "ukr";
                    break;
                default:
                    language = "enu";
                    break;
            }

            // The database is opened read-only, and the connection is closed once both tables are
            // loaded.
            using (var conn = new SQLiteConnection(QUALARAFunctions.DBPath, SQLiteOpenFlags.ReadOnly, true))
            {
                try
                {
                    // The column name is built from the suffix, for example std_text_ger for
                    // LOC_GER, and aliased as text to match TransTextEntry. ToDictionary throws on
                    // a repeated str_id, which is caught here and leaves the table null.
                    stdTable = conn.Query<TransTextEntry>("select str_id, std_text_" + language + " as text from trans_text_std")
                        .ToDictionary(x => x.str_id, x => x.text);
                }
                catch(Exception ex)
                {
                    // A failed table is only logged, so the factory is still created and falls
                    // back to ids.
                    _qualaraLogger.Warn(ex, "Exception during SVG trans_text_std retrieval.");
                }

                try
                {
                    // Same pattern for the attribute table, for example att_text_fra for LOC_FRA.
                    attTable = conn.Query<TransTextEntry>("select str_id, att_text_" + language + " as text from trans_text_att")
                        .ToDictionary(x => x.str_id, x => x.text);
                }
                catch(Exception ex)
                {
                    _qualaraLogger.Warn(ex, "Exception during SVG trans_text_att retrieval.");
                }
            }
        }

        public string GetAttText(long id, QUALARALocale locale)
        {
            // For example, with the factory built for LOC_GER, GetAttText(42, LOC_GER) returns the
            // stored text if id 42 exists, and "42" if it does not. GetAttText(42, LOC_ENU) always
            // returns "42".
            if (_locale == locale && attTable != null)
            {
                if (attTable.TryGetValue(id, out var text))
                    return text;
            }

            return id.ToString();
        }

        public string GetStdText(long id, QUALARALocale locale)
        {
            if (_locale == locale && stdTable != null)
            {
                if (stdTable.TryGetValue(id, out var text))
                    return text;
            }

            return id.ToString();
        }

        /// <summary>
        /// sqlite-net maps query columns to properties by name, so these names must match str_id
        /// and the text alias in the queries.
        /// </summary>
        public class TransTextEntry
        {
            public long str_id { get; set; }
            public string text { get; set; }
        }

    }
}
