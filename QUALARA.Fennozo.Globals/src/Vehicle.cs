/*
 * Holds the selection built up for one vehicle: region and type, then one object per level from
 * make down to graphic, in the same order as SelectionLevel. A new Vehicle starts in DB_REGION_EU
 * as a car with every level null; ResetQUALARAVehicle nulls the levels again but keeps region and
 * type.
 */
using QUALARA.Fennozo.Globals.Enums;

namespace QUALARA.Fennozo.Globals
{
    public class Vehicle
    {
        public DBRegion VehicleRegion { get; set; } = DBRegion.DB_REGION_EU;
        public VehicleType VehicleType { get; set; } = VehicleType.VEHICLE_TYPE_CAR;

        public Make VehicleMake { get; set; } = null;

        public Model VehicleModel { get; set; } = null;

        public ModelInfo VehicleModelInfo { get; set; } = null;

        public ExtraModelInfo VehicleExtraModelInfo { get; set; } = null;

        public BodyStyle VehicleBodyStyle { get; set; } = null;

        public BodyStyleInfo VehicleBodyStyleInfo { get; set; } = null;

        public RooftopType VehicleRooftopType { get; set; } = null;

        public ModelYear VehicleModelYear { get; set; } = null;

        public VehicleGraphic VehicleGraphic { get; set; } = null;

        /// <summary>
        /// Only VEHICLE_TYPE_CAR passes; every other type returns false.
        /// </summary>
        public static bool IsVehicleTypeAvailableInLiteLicense(VehicleType vehicleType)
        {
            return vehicleType == VehicleType.VEHICLE_TYPE_CAR;
        }

        public void ResetQUALARAVehicle()
        {
            VehicleMake = null;
            VehicleModel = null;
            VehicleModelInfo = null;
            VehicleExtraModelInfo = null;
            VehicleBodyStyle = null;
            VehicleBodyStyleInfo = null;
            VehicleRooftopType = null;
            VehicleModelYear = null;
            VehicleGraphic = null;
        }
    }
}
