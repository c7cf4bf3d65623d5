/*
 * Row of the body_style table; DB_GET_BODY_STYLES filters on extra_model_info_idp and joins
 * body_style_id to body_styles.
 */
namespace QUALARA.Mobile.App.Data.Local
{
    public class body_style
    {
        public uint id
        {
            get;
            set;
        }

        public int extra_model_info_idp
        {
            get;
            set;
        }

        public int body_style_id
        {
            get;
            set;
        }
    }
}
