/*
 * Row of cross_link, returned in full by DB_GET_REC_IDS_FROM_CROSSLINK for one dat_nr.
 */
namespace QUALARA.Mobile.App.Data.Local
{
    public class cross_link
    {
        public uint id
        {
            get;
            set;
        }

        public int rec_id
        {
            get;
            set;
        }

        public string dat_id
        {
            get;
            set;
        }
    }
}
