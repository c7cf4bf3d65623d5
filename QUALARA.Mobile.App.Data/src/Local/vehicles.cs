/*
 * Row shape for a vehicle: ids for region, make, model, body style and start and end dates, plus
 * rec_id, vehicle type and an optional roof type.
 */
namespace QUALARA.Mobile.App.Data.Local
{
    public class vehicles
    {
        public uint id { get; set; }
        public uint graphic_id { get; set; }
        public uint region_id { get; set; }
        public uint make_id { get; set; }
        public uint model_id { get; set; }
        public uint model_info_id { get; set; }
        public uint extra_model_info_id { get; set; }
        public uint body_style_id { get; set; }
        public uint body_style_info_id { get; set; }
        public uint month_start_id { get; set; }
        /// <summary>
        /// GetModelYearMonths joins year_start_id and year_end_id to years.id to read the year
        /// text.
        /// </summary>
        public uint year_start_id { get; set; }
        public uint month_end_id { get; set; }
        public uint year_end_id { get; set; }
        public uint rec_id { get; set; }
        public uint vehicle_type { get; set; }
        public uint? roof_info_type_id { get; set; }
        /// <summary>
        /// Tested alongside make_id when GetModelYearMonths is asked to use the display make.
        /// </summary>
        public uint display_make_id { get; set; }
    }
}
