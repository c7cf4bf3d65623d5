/*
 * Version history entry pairing a numeric id with a label; ToString returns the label, so it gives
 * null for an entry made with the empty constructor.
 */
namespace QUALARA.Fennozo.Globals
{
    /// <summary>
    ///     Contains the information for a version history entry
    /// </summary>
    public sealed class VersionHistory
    {
        private uint _id;
        private string _label;
        public VersionHistory() { }
        public VersionHistory(uint id, string label)
        {
            _id = id;
            _label = label;
        }

        public uint Id
        {
            get { return _id; }
            set { _id = value; }
        }
        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public override string ToString()
        {
            return _label;
        }

    }
}
