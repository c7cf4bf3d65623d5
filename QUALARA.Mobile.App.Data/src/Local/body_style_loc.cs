/*
 * Receives id and the translated style alias from the body style queries in Constants.
 */
namespace QUALARA.Mobile.App.Data.Local
{
    public class body_style_loc
    {
        public uint id
        {
            get;
            set;
        }

        public string style
        {
            get;
            set;
        }
    }
}
