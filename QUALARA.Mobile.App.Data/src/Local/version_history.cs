/*
 * Row shape for a version history entry: an id and a label.
 */
namespace QUALARA.Mobile.App.Data.Local
{
    public class version_history
    {
        public uint id { get; set; }
        public string label { get; set; }
    }
}
