/*
 * Row shape for a style info type: an id, a base info text and further info texts that differ only
 * by a three-letter language suffix.
 */
namespace QUALARA.Mobile.App.Data.Local
{
    public class style_info_types
    {
        public uint id { get; set; }
        public string info { get; set; }
        /// <summary>
        /// The suffixed properties run from info_nld to info_ara, nineteen in all besides the base
        /// info.
        /// </summary>
        public string info_nld { get; set; }
        public string info_enu { get; set; }
        public string info_ger { get; set; }
        public string info_fra { get; set; }
        public string info_esp { get; set; }
        public string info_por { get; set; }
        public string info_ita { get; set; }
        public string info_pol { get; set; }
        public string info_cze { get; set; }
        public string info_swe { get; set; }
        public string info_dan { get; set; }
        public string info_nor { get; set; }
        public string info_fin { get; set; }
        public string info_hun { get; set; }
        public string info_hrv { get; set; }
        public string info_heb { get; set; }
        public string info_slv { get; set; }
        public string info_rus { get; set; }
        public string info_ara { get; set; }
    }
}
