using Qualara.NorlaTo.Dal.Repository;

namespace Qualara.NorlaTo.Dal.Dto;

/// <summary>
/// Conversions from the view's lookup rows to the enums the DTOs carry.
/// </summary>
public static class Enums
{
    public static VehicleType ToDtoEnum(this VehicleTypeInfo vehicleTypeInfo) => vehicleTypeInfo.VehicleType;
}
