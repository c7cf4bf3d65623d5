/*
 * Receives fuel type rows; translated_type is filled only by the queries that alias type_{0} to
 * that name.
 */
namespace QUALARA.Mobile.App.Data.Local
{
    public class fuel_types
    {
        public uint id
        {
            get;
            set;
        }

        public string type
        {
            get;
            set;
        }

        public string translated_type
        {
            get;
            set;
        }
    }
}
