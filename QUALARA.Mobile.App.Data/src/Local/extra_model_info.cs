/*
 * Row of extra_model_info; DbGetExtraModelInfo filters on model_info_idp and returns id and info.
 */
namespace QUALARA.Mobile.App.Data.Local
{
    public class extra_model_info
    {
        public uint id
        {
            get;
            set;
        }

        public int model_info_idp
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
