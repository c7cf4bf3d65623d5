/*
 * Row shape for a year: an id and the year as text.
 */
namespace QUALARA.Mobile.App.Data.Local
{
    public class years
    {
        public uint id { get; set; }
        public string year { get; set; }
    }
}
