/*
 * Carries an unsigned model ID and a model name, set through the constructors or the properties;
 * fields a constructor leaves out keep their defaults of 0 and null.
 */
namespace QUALARA.Fennozo.Globals
{
    public sealed class Model
    {
        private uint _modelID;
        private string _modelName;

        public Model()
        {
        }

        public Model(string modelName)
        {
            this._modelName = modelName;
        }

        public Model(uint modelID, string modelName)
        {
            this._modelID = modelID;
            this._modelName = modelName;
        }

        public uint ModelID
        {
            get { return this._modelID; }
            set { this._modelID = value; }
        }

        public string ModelName
        {
            get { return this._modelName; }
            set { this._modelName = value; }
        }

        /// <summary>
        /// The name is the text form, so an instance built without one returns null.
        /// </summary>
        public override string ToString()
        {
            return this._modelName;
        }
    }
}
