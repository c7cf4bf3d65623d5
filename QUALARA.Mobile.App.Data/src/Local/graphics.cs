/*
 * Row of the graphics table. DB_GET_GRAPHIC fills id, vehicle_file_nr, components and upd_version.
 * DB_GET_DISTINCT_LIST_FROM_GRAPHIC fills vehicle_file_nr, upd_version, upd_package and release,
 * leaving the other properties at their defaults.
 */
namespace QUALARA.Mobile.App.Data.Local
{
    public class graphics
    {
        public uint id
        {
            get;
            set;
        }

        public string vehicle_file_nr
        {
            get;
            set;
        }

        public string components
        {
            get;
            set;
        }

        public string upd_version
        {
            get;
            set;
        }

        public string upd_package
        {
            get;
            set;
        }

        public string release
        {
            get;
            set;
        }
    }
}
