/*
 * Aggregates one vehicle's full description: make with its display form, model and model info,
 * body style, model year, graphic, region and vehicle type info. Extra model info, body style info
 * and rooftop are declared nullable, so callers must expect them to be absent.
 */
namespace Qualara.NorlaTo.Dal.Repository;

public sealed class QualaraVehicle
{
    public MakePropperties Make { get; internal set; }
    public Dto.ModelType Model { get; internal set; }
    public ModelInfoType ModelInfo { get; internal set; }
    public ExtraModelInfoType? ExtraModelInfo { get; internal set; }
    public BodyStyleDto BodyStyle { get; internal set; }
    public BodyStyleInfoDto? BodyStyleInfo { get; internal set; }
    public RooftopTypeDto? RooftopType { get; internal set; }
    public ModelYearType ModelYear { get; internal set; }
    public GraphicType Graphic { get; internal set; }
    public DatabaseRegion DatabaseRegion { get; internal set; }
    public VehicleTypeInfo VehicleType { get; internal set; }
}
