/*
 * Row shape for a make: id, name, code and logo.
 */
namespace QUALARA.Mobile.App.Data.Local
{
    public class makes
    {
        public uint id { get; set; }

        public string make { get; set; }

        public string code { get; set; }

        public string logo { get; set; }
    }
}
