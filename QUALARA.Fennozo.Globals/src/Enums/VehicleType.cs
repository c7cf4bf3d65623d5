/*
 * Vehicle types numbered from CAR at 1 to ENERGY_STORAGE_SYSTEMS at 11; values 1 to 9 match the
 * cases of SearchVehicle.CategoryName.
 */
namespace QUALARA.Fennozo.Globals.Enums
{
    public enum VehicleType
    {
        VEHICLE_TYPE_CAR = 1,
        VEHICLE_TYPE_TRUCK,
        VEHICLE_TYPE_BUS,
        VEHICLE_TYPE_SPECIAL,
        VEHICLE_TYPE_CAMPER,
        VEHICLE_TYPE_MOTOR,
        VEHICLE_TYPE_AGRICULTURAL_VEHICLE,
        VEHICLE_TYPE_CONSTRUCTION_VEHICLE,
        VEHICLE_TYPE_VESSEL,
        VEHICLE_TYPE_TRAILER, 
        VEHICLE_TYPE_ENERGY_STORAGE_SYSTEMS
    }
}
