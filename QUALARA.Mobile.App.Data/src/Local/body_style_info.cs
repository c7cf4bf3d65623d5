/*
 * Row of body_style_info; DB_GET_BODY_STYLE_INFO filters on body_style_idp and joins info to
 * style_info_types by its text.
 */
namespace QUALARA.Mobile.App.Data.Local
{
    public class body_style_info
    {
        public uint id
        {
            get;
            set;
        }

        public uint body_style_idp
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
