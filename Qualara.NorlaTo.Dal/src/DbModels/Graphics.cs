/*
 * Describes a graphics row: an id and five strings, Release among them, with no defaults, so each
 * starts null.
 */
namespace Qualara.NorlaTo.Dal.DbModels;

internal class Graphics
{
    internal long Id { get; set; }

    internal string VehicleFileNr { get; set; }

    internal string Components { get; set; }

    internal string UpdVersion { get; set; }

    internal string UpdPackage { get; set; }

    internal string Release { get; set; }
}
