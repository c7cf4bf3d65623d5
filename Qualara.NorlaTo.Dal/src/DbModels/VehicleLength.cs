/*
 * Describes a length row tied to a VehicleIdp, with Length kept as text.
 */
namespace Qualara.NorlaTo.Dal.DbModels;

internal class VehicleLength
{
    internal long Id { get; set; }

    internal long VehicleIdp { get; set; }

    internal string Length { get; set; }
}
