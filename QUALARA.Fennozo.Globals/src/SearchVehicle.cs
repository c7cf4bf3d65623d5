/*
 * Holds one vehicle found by a search: make and model names with their ids, a vehicle type number
 * and a normalized description. SearchItemDescription joins the names, e.g. "A" and "B" give "A -
 * B", with a null name read as empty; CategoryName maps VehicleType to a localized Windows
 * resource caption.
 */
namespace QUALARA.Fennozo.Globals
{
    /// <summary>
    ///     Container class to contain vehicle search data.
    /// </summary>
    public class SearchVehicle
    {
        public string MakeName { get; set; }
        public uint MakeID { get; set; }
        public string ModelName { get; set; }
        public uint ModelID { get; set; }
        /// <summary>
        /// A plain int, not the VehicleType enum, though CategoryName reads it with that enum's
        /// numbering.
        /// </summary>
        public int VehicleType { get; set; }
        public string NormalizedItemDescription { get; set; }

        /// <summary>
        ///     Description of the vehicle search result item
        /// </summary>
        public string SearchItemDescription => MakeName + " - " + ModelName;

        /// <summary>
        ///     Name of the category of the vehicle
        /// </summary>
        public string CategoryName
        {
            get
            {
                switch (this.VehicleType)
                {
                    case 1:
                        return Resources.Windows.Resource.MENU_ITEM_CARS_VANS;
                    case 2:
                        return Resources.Windows.Resource.MENU_ITEM_TRUCKS;
                    case 3:
                        return Resources.Windows.Resource.MENU_ITEM_BUSES;
                    case 4:
                        return Resources.Windows.Resource.MENU_ITEM_SPECIAL_VEHICLES;
                    case 5:
                        return Resources.Windows.Resource.MENU_ITEM_CAMPERS;
                    case 6:
                        return Resources.Windows.Resource.MENU_ITEM_MOTORS;
                    case 7:
                        return Resources.Windows.Resource.MENU_ITEM_AGRICULTURAL_VEHICLES;
                    case 8:
                        return Resources.Windows.Resource.MENU_ITEM_CONSTRUCTION_VEHICLES;
                    case 9:
                        return Resources.Windows.Resource.MENU_ITEM_VESSELS;
                    // Catches 0, negatives, and enum values VEHICLE_TYPE_TRAILER (10) and
                    // VEHICLE_TYPE_ENERGY_STORAGE_SYSTEMS (11), which have no caption case here.
                    default:
                        return Resources.Windows.Resource.VEHICLE_TYPE_UNKNOWN;
                }
            }
        }
    }
}
