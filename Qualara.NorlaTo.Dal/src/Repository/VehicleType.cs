/*
 * Gives each vehicle kind a fixed int: -1 for invalid and 1 to 11 for the kinds. No member has 0,
 * so default(VehicleType) names none of them.
 */
namespace Qualara.NorlaTo.Dal.Repository
{
    public enum VehicleType
    {
       VEHICLE_TYPE_INVALID = -1,
       VEHICLE_TYPE_CAR = 1, 
       VEHICLE_TYPE_TRUCK = 2, 
       VEHICLE_TYPE_BUS = 3, 
       VEHICLE_TYPE_SPECIAL = 4, 
       VEHICLE_TYPE_CAMPER = 5, 
       VEHICLE_TYPE_MOTOR = 6, 
       VEHICLE_TYPE_AGRICULTURAL_VEHICLE = 7, 
       VEHICLE_TYPE_CONSTRUCTION_VEHICLE = 8, 
       VEHICLE_TYPE_VESSEL = 9, 
       VEHICLE_TYPE_TRAILER = 10, 
       VEHICLE_TYPE_ENERGY_STORAGE_SYSTEMS = 11, 
    }
}
