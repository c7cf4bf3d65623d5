/*
 * Result row of the year-month query, its fields matching the columns GetModelYearMonths selects.
 */
namespace QUALARA.Mobile.App.Data.Local
{
    public class model_years
    {
        public uint id { get; set; }
        public uint graphic_id { get; set; }
        public uint rec_id { get; set; }
        public uint? month_start_id { get; set; }
        public string start { get; set; }
        public uint? month_end_id { get; set; }
        public string end { get; set; }

        /// <summary>
        /// Renders as start-end, for example 2010-2015; a null end leaves a trailing dash.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0:G}-{1:G}", start, end);
        }
    }
}
