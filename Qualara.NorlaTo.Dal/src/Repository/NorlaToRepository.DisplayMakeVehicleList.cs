/*
 * Builds vehicle search data from selectionView for one database region. The list method merges
 * rows that have a display make with rows whose display make name is null, which fall back to the
 * plain make, then removes duplicates and sorts by make name, model name and vehicle type. The
 * single-make lookup uses display makes only.
 */
using Microsoft.EntityFrameworkCore;
using Qualara.NorlaTo.Dal.Dao;
using Qualara.NorlaTo.Dal.Dto;

namespace Qualara.NorlaTo.Dal.Repository;

public sealed partial class NorlaToRepository
{
    public async Task<IReadOnlyList<SearchVehicle>> GetQualaraVehicleListAsync(DatabaseRegion databaseRegion, CancellationToken cancellationToken)
    {
        // The first branch needs both a display make id and a name. A row with a display id but a
        // null display name reaches the second branch instead, which uses the plain make.
        return await selectionView
            .Where(view => view.DatabaseRegion == databaseRegion)
            .Select(view => new { view, make = view.Make.DisplayMake})
            .Where(h => h.make.Id != null && h.make.Name != null)
            .Select(h => new { MakeId = h.make.Id!.Value, MakeName = h.make.Name, h.view.Model, VehicleType = h.view.VehicleType.VehicleType })
            .Union(
                selectionView
                    .Where(view => view.DatabaseRegion == databaseRegion)
                    .Where(view => view.Make.DisplayMake.Name == null)
                    .Select(view => new { view, make = view.Make.Make })
                    .Select(h => new { MakeId = h.make.Id, MakeName = h.make.Name, h.view.Model, VehicleType = h.view.VehicleType.VehicleType })
            )
            .Where(vehicle => vehicle.MakeName != null)
            .Distinct()
            .Select(vehicle => new SearchVehicle
            {
                Make = new MakeType { Id = vehicle.MakeId, Name = vehicle.MakeName},
                Model = new ModelType { Id = vehicle.Model.Id, Name = vehicle.Model.Name },
                VehicleType = vehicle.VehicleType
            })
            .OrderBy(vehicle => vehicle.Make.Name)
            .ThenBy(vehicle => vehicle.Model.Name)
            .ThenBy(vehicle => vehicle.VehicleType)
            .ToListAsync(cancellationToken);
    }

    public async Task<MakeType?> GetMakeAsync(DatabaseRegion databaseRegion, long makeId, CancellationToken cancellationToken)
    {
        // Only display make ids are matched, so an id without a display make returns null. If one
        // id carries several names, the alphabetically first is returned.
        return await selectionView
            .Where(view => view.DatabaseRegion == databaseRegion)
            .Select(view => new { view, make = view.Make.DisplayMake })
            .Where(h => h.make.Id != null && h.make.Id == makeId)
            .Select(h => new MakeType { Id = h.make.Id!.Value, Name = h.make.Name })
            .Distinct()
            .OrderBy(m => m.Name)
            .FirstOrDefaultAsync(cancellationToken);
    }
}
