/*
 * Groups one search result: an optional make, a count of that make's unique models, a region, a
 * single vehicle type and a list of vehicle types.
 */
using Qualara.NorlaTo.Dal.Repository;

namespace Qualara.NorlaTo.Dal.Dto;

public sealed class RegionsAndVehicleTypesByMakeSearchResult
{
    public MakeType? Make { get; internal set; }
    public int UniqueModelsOfMakeCount { get; internal set; }
    public DatabaseRegion Region { get; internal set; }
    public VehicleType VehicleType { get; internal set; }
    public List<VehicleType> VehicleTypes { get; internal set; }
}
