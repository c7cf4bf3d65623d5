namespace Qualara.NorlaTo.Dal.Repository;

/// <summary>
/// Selection data for management; every member here is declared non-null.
/// </summary>
public sealed class ManagementVehicle
{
    public DatabaseRegion DatabaseRegion { get; internal set; }
    /// <summary>
    /// Uses the Dto type, unlike QualaraVehicle, which holds VehicleTypeInfo.
    /// </summary>
    public Dto.VehicleTypeDto VehicleType { get; internal set; }
    public BodyStyleInfoDto BodyStyleInfo { get; internal set; }
    public ExtraModelInfoType ExtraModelInfo { get; internal set; }
    public RooftopTypeDto RooftopType { get; internal set; }
}
