/*
 * Carries a fuel ID, a fuel name and a separate translated name; the parameterless constructor
 * leaves all three at 0 or null.
 */
namespace QUALARA.Fennozo.Globals
{
    public class FuelType
    {
        private uint _fuelID;
        private string _fuelName;

        public FuelType()
        {
        }

        public FuelType(uint fuelID, string fuelName, string translatedFuelName)
        {
            _fuelID = fuelID;
            _fuelName = fuelName;
            TranslatedFuelName = translatedFuelName;
        }

        public uint FuelID
        {
            get { return this._fuelID; }
            set { this._fuelID = value; }
        }

        public string FuelName
        {
            get { return this._fuelName; }
            set { this._fuelName = value; }
        }

        public string TranslatedFuelName { get; set; }

        /// <summary>
        /// Returns the untranslated name as the text form, not TranslatedFuelName.
        /// </summary>
        public override string ToString()
        {
            return this._fuelName;
        }
    }
}
