/*
 * Adds IsTrailer to VehicleType: true only for VEHICLE_TYPE_TRAILER, false for every other value.
 */
using QUALARA.Fennozo.Globals.Enums;

namespace QUALARA.Mobile.App.Models
{
    public static class VehicleTypeExtensions
    {
        public static bool IsTrailer(this VehicleType vehicleType)
        {
            return vehicleType == VehicleType.VEHICLE_TYPE_TRAILER;
        }
    }
}
