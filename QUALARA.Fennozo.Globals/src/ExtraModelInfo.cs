/*
 * Carries an unsigned ID and a name, set through any of the four constructors or the properties; a
 * field that the chosen constructor does not set stays at 0 or null.
 */
namespace QUALARA.Fennozo.Globals
{
    public sealed class ExtraModelInfo
    {
        private uint _extraModelInfoID;
        private string _extraModelInfoName;

        public ExtraModelInfo()
        {
        }

        public ExtraModelInfo(uint extraModelInfoID)
        {
            this._extraModelInfoID = extraModelInfoID;
        }

        public ExtraModelInfo(string extraModelInfoName)
        {
            this._extraModelInfoName = extraModelInfoName;
        }

        public ExtraModelInfo(uint extraModelInfoID, string extraModelInfoName)
        {
            this._extraModelInfoID = extraModelInfoID;
            this._extraModelInfoName = extraModelInfoName;
        }

        public uint ExtraModelInfoID
        {
            get { return this._extraModelInfoID; }
            set { this._extraModelInfoID = value; }
        }

        public string ExtraModelInfoName
        {
            get { return this._extraModelInfoName; }
            set { this._extraModelInfoName = value; }
        }

        /// <summary>
        /// Returns the name as the text form, so an instance built from an ID alone gives null here
        /// until ExtraModelInfoName is set.
        /// </summary>
        public override string ToString()
        {
            return this._extraModelInfoName;
        }
    }
}
