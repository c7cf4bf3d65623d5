/*
 * Queries selectionView for a single database region. GetRegionsAsync lists the distinct region
 * and vehicle-type pairs of rows whose display make name contains a search text. GetMakesAsync
 * lists the makes offered for a region and vehicle type. Each method builds one Entity Framework
 * Core query, and the two share only selectionView.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Qualara.NorlaTo.Dal.Dao;
using Qualara.NorlaTo.Dal.Dto;
using static Qualara.NorlaTo.Dal.Dto.Enums;
using Microsoft.EntityFrameworkCore;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Qualara.NorlaTo.Dal.Repository
{
    public sealed partial class NorlaToRepository
    {
        public async Task<IReadOnlyList<RegionsAndVehicleTypesByMakeSearchResult>> GetRegionsAsync(string makeName, DatabaseRegion databaseRegion, CancellationToken cancellationToken)
        {

            // Distinct runs inside the query, so many rows of the same vehicle type collapse into
            // one pair; a row whose display make name is null fails the Contains test and is left
            // out.
            var result = await selectionView
                           .Where(g => 
                                g.Make.DisplayMake.Name!.Contains(makeName) &&
                                g.DatabaseRegion == databaseRegion )
                            .Select(g => new RegionsAndVehicleTypesByMakeSearchResult
                                {
                                    Region = g.DatabaseRegion,
                                    VehicleType = g.VehicleType.ToDtoEnum()
                                })
                            .Distinct()
                            .ToListAsync(cancellationToken);
           // Sorting happens in memory after the query returns; because the filter fixes the
           // region, every item carries databaseRegion.
           return result.OrderBy(c => c.Region).ToList();
        }



        public async Task<IReadOnlyList<MakeType>> GetMakesAsync(DatabaseRegion databaseRegion, VehicleType vehicleType, CancellationToken cancellationToken)
        {
            // The first branch yields the raw make of rows with no display make name, and the
            // second yields the display make of rows whose display make has both Id and Name;
            // Union drops duplicates across them. A row with a display name but no display Id
            // matches neither branch and adds nothing. Example: a row with make 5 and no display
            // name gives (5, its make name), while a row whose display make is 9 named Y gives (9,
            // Y).
            var result = await selectionView
                .Where(view => view.DatabaseRegion == databaseRegion && view.VehicleType.VehicleType == vehicleType && view.Make.DisplayMake.Name == null)
                .Select(view => new
                {
                    view,
                    make = view.Make.Make
                })
                .Select(h => new MakeType() { Id = h.make.Id, Name = h.make.Name! })
                .Union(selectionView
                .Where(view => view.DatabaseRegion == databaseRegion && view.VehicleType.VehicleType == vehicleType)
                .Select(view => new
                {
                    view,
                    make = view.Make.DisplayMake
                })
                .Where(h => h.make.Id.HasValue && h.make.Name != null)
                .Select(h => new MakeType() { Id = h.make.Id!.Value, Name = h.make.Name! }))
                .Where(x => x.Name != null)
                .Distinct()
                .OrderBy(m => m.Name)
                .ToListAsync(cancellationToken);
            // The list is already ordered by name in the query, so it is returned unchanged.
            return result;
        }
    }
}
