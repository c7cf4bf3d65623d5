/*
 * Row shape with an id, a model_idp value and info text.
 */
namespace QUALARA.Mobile.App.Data.Local
{
    public class model_info
    {
        public uint id { get; set; }
        public int model_idp { get; set; }
        public string info { get; set; }
    }
}
