/*
 * Row of the body_styles table: a base style text plus one translated column per language suffix.
 * The Constants queries pick one of these columns through style_{0}, so the abbreviation given to
 * string.Format must match a suffix here, such as enu or ger. A suffix without a matching table
 * column makes SQLite reject the query with a no-such-column error.
 */
namespace QUALARA.Mobile.App.Data.Local
{
    public class body_styles
    {
        public uint id
        {
            get;
            set;
        }

        /// <summary>
        /// Base text with no language suffix; the body style queries in Constants read a suffixed
        /// column instead.
        /// </summary>
        public string style
        {
            get;
            set;
        }

        /// <summary>
        /// Per-language columns start here; supporting another language needs both a property and a
        /// matching style_ column in the table.
        /// </summary>
        public string style_nld
        {
            get;
            set;
        }

        public string style_enu
        {
            get;
            set;
        }

        public string style_ger
        {
            get;
            set;
        }

        public string style_fra
        {
            get;
            set;
        }

        public string style_esp
        {
            get;
            set;
        }

        public string style_por
        {
            get;
            set;
        }

        public string style_ita
        {
            get;
            set;
        }

        public string style_pol
        {
            get;
            set;
        }

        public string style_cze
        {
            get;
            set;
        }

        public string style_swe
        {
            get;
            set;
        }

        public string style_dan
        {
            get;
            set;
        }

        public string style_nor
        {
            get;
            set;
        }

        public string style_fin
        {
            get;
            set;
        }

        public string style_hun
        {
            get;
            set;
        }

        public string style_hrv
        {
            get;
            set;
        }

        public string style_heb
        {
            get;
            set;
        }

        public string style_slv
        {
            get;
            set;
        }

        public string style_rus
        {
            get;
            set;
        }

        public string style_ara
        {
            get;
            set;
        }
    }
}
