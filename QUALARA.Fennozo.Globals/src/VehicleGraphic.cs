/*
 * Describes one vehicle graphic with a numeric id, a vehicle file number, a components string, an
 * update version, an update package and a release, each held in a private field behind a plain
 * get/set property. Four constructors fill different subsets; fields a constructor does not take
 * keep their defaults, 0 for the id and null for the strings. VehicleGraphicComparer treats two
 * graphics as equal when file number and update version match, so those two fields alone identify
 * a graphic in sets and dictionaries built with that comparer.
 */
namespace QUALARA.Fennozo.Globals
{
    /// <summary>
    ///     Contains the information for a vehicle graphic
    /// </summary>
    public sealed class VehicleGraphic
    {
        private uint _vehicleGraphicID;
        public uint VehicleGraphicID
        {
            get { return _vehicleGraphicID; }
            set { _vehicleGraphicID = value; }
        }

        private string _vehicleGraphicVehicleFileNr;
        public string VehicleGraphicVehicleFileNr
        {
            get { return _vehicleGraphicVehicleFileNr; }
            set { _vehicleGraphicVehicleFileNr = value; }
        }

        private string _vehicleGraphicComponents;
        public string VehicleGraphicComponents
        {
            get { return _vehicleGraphicComponents; }
            set { _vehicleGraphicComponents = value; }
        }

        private string _vehicleGraphicUpdVersion;
        public string VehicleGraphicUpdVersion
        {
            get { return _vehicleGraphicUpdVersion; }
            set { _vehicleGraphicUpdVersion = value; }
        }
        private string _vehicleGraphicUpdPackage;
        public string VehicleGraphicUpdPackage
        {
            get { return _vehicleGraphicUpdPackage; }
            set { _vehicleGraphicUpdPackage = value; }
        }
        private string _vehicleGraphicRelease;
        public string VehicleGraphicRelease
        {
            get { return _vehicleGraphicRelease; }
            set { _vehicleGraphicRelease = value; }
        }

        public VehicleGraphic() { }
        /// <summary>
        /// Sets only the two fields the comparer uses, so the result compares equal to any graphic
        /// with the same file number and version; the id stays 0 and the other strings null.
        /// </summary>
        public VehicleGraphic(string vehicleGraphicVehicleFileNr, string vehicleGraphicUpdVersion)
        {
            _vehicleGraphicVehicleFileNr = vehicleGraphicVehicleFileNr;
            _vehicleGraphicUpdVersion = vehicleGraphicUpdVersion;
        }
        /// <summary>
        /// Adds package and release to that pair but leaves VehicleGraphicID at 0 and
        /// VehicleGraphicComponents null.
        /// </summary>
        public VehicleGraphic(string vehicleGraphicVehicleFileNr, string vehicleGraphicUpdVersion,
            string vehiclegraphicUpdPackage, string vehicleGraphicRelease)
        {
            _vehicleGraphicVehicleFileNr = vehicleGraphicVehicleFileNr;
            _vehicleGraphicUpdVersion = vehicleGraphicUpdVersion;
            _vehicleGraphicUpdPackage = vehiclegraphicUpdPackage;
            _vehicleGraphicRelease = vehicleGraphicRelease;
        }
        /// <summary>
        /// Takes the id and components instead; package and release stay null.
        /// </summary>
        public VehicleGraphic(uint vehicleGraphicID, string vehicleGraphicVehicleFileNr, 
            string vehicleGraphicComponents, string vehicleGraphicUpdVersion)
        {
            _vehicleGraphicID = vehicleGraphicID;
            _vehicleGraphicVehicleFileNr = vehicleGraphicVehicleFileNr;
            _vehicleGraphicComponents = vehicleGraphicComponents;
            _vehicleGraphicUpdVersion = vehicleGraphicUpdVersion;
        }
        /// <summary>
        /// The only constructor that sets all six fields.
        /// </summary>
        public VehicleGraphic(uint vehicleGraphicID, string vehicleGraphicVehicleFileNr,
            string vehicleGraphicComponents, string vehicleGraphicUpdVersion,
            string vehiclegraphicUpdPackage, string vehicleGraphicRelease)
        {
            _vehicleGraphicID = vehicleGraphicID;
            _vehicleGraphicVehicleFileNr = vehicleGraphicVehicleFileNr;
            _vehicleGraphicComponents = vehicleGraphicComponents;
            _vehicleGraphicUpdVersion = vehicleGraphicUpdVersion;
            _vehicleGraphicUpdPackage = vehiclegraphicUpdPackage;
            _vehicleGraphicRelease = vehicleGraphicRelease;
        }
    }
}
