/*
 * Carries an unsigned ID and a name; unlike ExtraModelInfo it has no constructor taking only an
 * ID, and fields left out stay at 0 or null.
 */
namespace QUALARA.Fennozo.Globals
{
    public sealed class ModelInfo
    {
        private uint _modelInfoID;
        private string _modelInfoName;

        public ModelInfo()
        {
        }

        public ModelInfo(string modelInfoName)
        {
            _modelInfoName = modelInfoName;
        }

        public ModelInfo(uint modelInfoID, string modelInfoName)
        {
            _modelInfoID = modelInfoID;
            _modelInfoName = modelInfoName;
        }

        public uint ModelInfoID
        {
            get { return this._modelInfoID; }
            set { this._modelInfoID = value; }
        }

        public string ModelInfoName
        {
            get { return this._modelInfoName; }
            set { this._modelInfoName = value; }
        }

        /// <summary>
        /// Returns the name, so an instance from the parameterless constructor shows null until
        /// ModelInfoName is set.
        /// </summary>
        public override string ToString()
        {
            return this._modelInfoName;
        }
    }
}
