/*
 * Row shape for a model: id, a make_idp value and name.
 */
namespace QUALARA.Mobile.App.Data.Local
{
    public class models
    {
        public uint id { get; set; }
        public int make_idp { get; set; }
        public string model { get; set; }
    }
}
