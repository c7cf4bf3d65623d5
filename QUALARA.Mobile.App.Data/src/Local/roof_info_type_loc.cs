/*
 * Row shape for a roof info type: an id and info text.
 */
namespace QUALARA.Mobile.App.Data.Local
{
    public class roof_info_type_loc
    {
        public uint id { get; set; }
        public string info { get; set; }
    }
}
