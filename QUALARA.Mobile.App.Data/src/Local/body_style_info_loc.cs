/*
 * Receives id and the translated info alias from DB_GET_BODY_STYLE_INFO_LOC.
 */
namespace QUALARA.Mobile.App.Data.Local
{
    public class body_style_info_loc
    {
        public uint id
        {
            get;
            set;
        }

        public string info
        {
            get;
            set;
        }
    }
}
