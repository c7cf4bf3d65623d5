/*
 * Describes one vehicle row as an id plus seventeen nullable long fields, any of which may be
 * empty, so readers must handle a missing value for each.
 */
namespace Qualara.NorlaTo.Dal.DbModels;

internal class Vehicles
{
    internal long Id { get; set; }

    internal long? GraphicId { get; set; }

    internal long? RegionId { get; set; }

    internal long? MakeId { get; set; }

    internal long? ModelId { get; set; }

    internal long? ModelInfoId { get; set; }

    internal long? ExtraModelInfoId { get; set; }

    internal long? BodyStyleId { get; set; }

    internal long? BodyStyleInfoId { get; set; }

    internal long? MonthStartId { get; set; }

    internal long? YearStartId { get; set; }

    internal long? MonthEndId { get; set; }

    internal long? YearEndId { get; set; }

    internal long? FuelTypeId { get; set; }

    internal long? RecId { get; set; }

    /// <summary>
    /// VehicleType here is a nullable long, not the enum; casting a value other than -1 or 1 to 11
    /// to the enum does not fail.
    /// </summary>
    internal long? VehicleType { get; set; }

    internal long? RoofInfoTypeId { get; set; }

    internal long? DisplayMakeId { get; set; }
}
