using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Qualara.NorlaTo.Dal.Dao;
using Qualara.NorlaTo.Dal.Dto;
using Microsoft.EntityFrameworkCore;

namespace Qualara.NorlaTo.Dal.Repository
{
    public sealed partial class NorlaToRepository
    {
        /// <summary>
        /// Lists the makes that have at least one vehicle of the given type in the region.
        /// Duplicates are removed before sorting, and names are lower-cased so the order ignores
        /// case.
        /// </summary>
        public async Task<IReadOnlyList<MakeType>> GetMakes(VehicleType vehicleType, DatabaseRegion databaseRegion,
            CancellationToken cancellationToken = default)
        {
            return await this.selectionView
                .Where(view => view.VehicleType.VehicleType == vehicleType)
                .Where(view => view.DatabaseRegion == databaseRegion)
                .Select(view => view.Make.Make)
                .Distinct()
                .OrderBy(make => make.Name.ToLower())
                .ToListAsync(cancellationToken)
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Returns null when the make has no row in the region. Every matching row has the same
        /// make id, so taking the first one needs no ordering.
        /// </summary>
        public async Task<MakeType?> GetMake(long makeId, DatabaseRegion databaseRegion,
            CancellationToken cancellationToken = default)
        {
            // Unlike the other lookups, this matches only the real make, not the display make, and
            // does not filter by vehicle type.
            return await this.selectionView
                .Where(view => view.Make.Make.Id == makeId)
                .Where(view => view.DatabaseRegion == databaseRegion)
                .Select(view => view.Make.Make)
                .FirstOrDefaultAsync(cancellationToken);
        }

        /// <summary>
        /// Lists the models of a make for one vehicle type and region. The id may be a real make id
        /// or a display make id.
        /// </summary>
        public async Task<IReadOnlyList<ModelType>> GetModelsOfMake(long makeId, VehicleType vehicleType,
            DatabaseRegion databaseRegion, CancellationToken cancellationToken = default)
        {
            // A make id matches a row through either its own make or the make shown for it, so
            // models listed under a display make are found too.
            return await this.selectionView
                .Where(view => view.Make.Make.Id == makeId || view.Make.DisplayMake.Id == makeId)
                .Where(view => view.DatabaseRegion == databaseRegion)
                .Where(view => view.VehicleType.VehicleType == vehicleType)
                .Select(view => new ModelType { Id = view.Model.Id, Name = view.Model.Name })
                .Distinct()
                .OrderBy(model => model.Name.ToLower())
                .ToListAsync(cancellationToken)
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Lists the variants of a model. When useWorstCase is set, only the variants named "?" are
        /// kept.
        /// </summary>
        public async Task<IReadOnlyList<ModelInfoType>> GetModelInfoOfModel(long modelId,
            bool useWorstCase, long makeId,
            VehicleType vehicleType, DatabaseRegion databaseRegion, CancellationToken cancellationToken = default)
        {
            IQueryable<ModelInfoType> query = this.selectionView
                .Where(view => view.Make.Make.Id == makeId || view.Make.DisplayMake.Id == makeId)
                .Where(view => view.DatabaseRegion == databaseRegion)
                .Where(view => view.VehicleType.VehicleType == vehicleType)
                .Where(view => view.Model.Id == modelId)
                .Select(view => new ModelInfoType { Id = view.ModelInfo.Id, Name = view.ModelInfo.Name });

            // This is applied after the projection, so it filters on the variant name only. If no
            // "?" variant exists, the result is empty.
            if (useWorstCase)
            {
                query = query.Where(modelInfo => modelInfo.Name == "?");
            }

            // Variants named "?" are sorted as if their name were "1", which places them apart
            // from the real names.
            return await query.Distinct().OrderBy(modelInfo => modelInfo.Name == "?" ? "1" : modelInfo.Name)
                .ToListAsync(cancellationToken);
        }

        /// <summary>
        /// Lists the extra variants of one variant, limited to the given make, vehicle type and
        /// region.
        /// </summary>
        public async Task<IReadOnlyList<ExtraModelInfoType>> GetExtraModelInfosOfModelInfo(long modelInfoId,
            long makeId,
            VehicleType vehicleType, DatabaseRegion databaseRegion, CancellationToken cancellationToken = default)
        {
            return await this.selectionView
                .Where(view => view.Make.Make.Id == makeId || view.Make.DisplayMake.Id == makeId)
                .Where(view => view.DatabaseRegion == databaseRegion)
                .Where(view => view.VehicleType.VehicleType == vehicleType)
                .Where(view => view.ModelInfo.Id == modelInfoId)
                .OrderBy(view => view.ExtraModelInfo.Name)
                .Select(view => new ExtraModelInfoType { Id = view.ExtraModelInfo.Id, Name = view.ExtraModelInfo.Name })
                .Distinct()
                .ToListAsync(cancellationToken);
        }

        /// <summary>
        /// Descriptions are localized for the requested language. The make and model are not
        /// filtered here; the extra variant id alone narrows the rows.
        /// </summary>
        public async Task<IReadOnlyList<BodyStyleDto>> GetBodyStylesOfExtraModelInfo(long extraModelInfoId,
            Language language,
            VehicleType vehicleType, DatabaseRegion databaseRegion, CancellationToken cancellationToken = default)
        {
            // The conversion holds the language, so LocalizedDescription is already in that
            // language when it is sorted.
            LocalizedDtoConversion conversion = new LocalizedDtoConversion(language);
            return await this.selectionView
                .Where(view => view.DatabaseRegion == databaseRegion)
                .Where(view => view.VehicleType.VehicleType == vehicleType)
                .Where(view => view.ExtraModelInfo.Id == extraModelInfoId)
                .Select(view => view.BodyStyle)
                .Select(conversion.ToBodyStyleDto)
                .OrderBy(bodyStyle => bodyStyle.LocalizedDescription)
                .Distinct()
                .ToListAsync(cancellationToken);
        }

        /// <summary>
        /// Lists the body style infos of one body style in the localized language, for the given
        /// vehicle type and region.
        /// </summary>
        public async Task<IReadOnlyList<BodyStyleInfoDto>> GetBodySytleInfosOfBodyStyle(long bodyStyleId,
            Language language, VehicleType vehicleType, DatabaseRegion databaseRegion,
            CancellationToken cancellationToken = default)
        {
            LocalizedDtoConversion conversion = new LocalizedDtoConversion(language);
            return await this.selectionView
                .Where(view => view.DatabaseRegion == databaseRegion)
                .Where(view => view.VehicleType.VehicleType == vehicleType)
                .Where(view => view.BodyStyle.Id == bodyStyleId)
                .Select(view => view.BodyStyleInfo)
                .Select(conversion.ToBodyStyleInfoDto)
                .Distinct()
                .OrderBy(bodyStyle => bodyStyle.LocalizedDescription)
                .ToListAsync(cancellationToken);
        }

        /// <summary>
        /// Lists the roof types left after every earlier choice has been made. A row matches if its
        /// body style info is any of the given ids.
        /// </summary>
        public async Task<IReadOnlyList<RooftopTypeDto>> GetRooftopTypes(long makeId, long modelId, long modelInfoId,
            long extraModelInfoId, long bodyStyleId, IReadOnlyList<long> bodyStyleInfoIds, Language language,
            VehicleType vehicleType, DatabaseRegion databaseRegion, CancellationToken cancellationToken = default)
        {
            LocalizedDtoConversion conversion = new LocalizedDtoConversion(language);
            return await this.selectionView
                .Where(view => view.Make.Make.Id == makeId || view.Make.DisplayMake.Id == makeId)
                .Where(view => view.Model.Id == modelId)
                .Where(view => view.ModelInfo.Id == modelInfoId)
                .Where(view => view.ExtraModelInfo.Id == extraModelInfoId)
                .Where(view => view.BodyStyle.Id == bodyStyleId)
                .Where(view => bodyStyleInfoIds.Contains(view.BodyStyleInfo.Id))
                .Where(view => view.DatabaseRegion == databaseRegion)
                .Where(view => view.VehicleType.VehicleType == vehicleType)
                .Where(view => view.BodyStyle.Id == bodyStyleId)
                .Select(view => view.RooftopType)
                .Select(conversion.ToRooftopTypeDto)
                .Distinct()
                .OrderBy(rooftopType => rooftopType.LocalizedDescription)
                .ToListAsync(cancellationToken);
        }

        /// <summary>
        /// Returns the model years of the fully narrowed selection, sorted by start year.
        /// </summary>
        public async Task<IReadOnlyList<ModelYearType>> GetModelYears(long makeId, long modelId, long modelInfoId,
            long extraModelInfoId, long bodyStyleId, IReadOnlyList<long> bodyStyleInfoIds, long rooftopTypeId,
            VehicleType vehicleType, DatabaseRegion databaseRegion, CancellationToken cancellationToken = default)
        {
            IReadOnlyList<ModelYearType> modelYears = await this.selectionView
                .Where(view => view.Make.Make.Id == makeId || view.Make.DisplayMake.Id == makeId)
                .Where(view => view.Model.Id == modelId)
                .Where(view => view.ModelInfo.Id == modelInfoId)
                .Where(view => view.ExtraModelInfo.Id == extraModelInfoId)
                .Where(view => view.BodyStyle.Id == bodyStyleId)
                .Where(view => bodyStyleInfoIds.Contains(view.BodyStyleInfo.Id))
                .Where(view => view.RooftopType.Id == rooftopTypeId)
                .Where(view => view.DatabaseRegion == databaseRegion)
                .Where(view => view.VehicleType.VehicleType == vehicleType)
                .Where(view => view.BodyStyle.Id == bodyStyleId)
                .Select(view => view.ModelYear)
                .ToListAsync(cancellationToken);
            // This sort runs in memory after loading. Years with the same start keep the order the
            // query returned them in.
            return modelYears.OrderBy(modelYear => modelYear.StartYear).ToList();
        }

        /// <summary>
        /// A single graphic id can appear on several view rows, so the result can hold more than
        /// one entry.
        /// </summary>
        public async Task<IReadOnlyList<GraphicType>> GetGraphics(long graphicId,
            CancellationToken cancellationToken = default)
        {
            return await this.selectionView
                .Where(view => view.Graphic.GraphicId == graphicId)
                .Select(view => view.Graphic)
                .ToListAsync(cancellationToken);
        }

        /// <summary>
        /// Returns the graphics of the vehicle with the given record id, one entry per matching
        /// row.
        /// </summary>
        public async Task<IReadOnlyList<GraphicType>> GetGraphicsByVehicleRecordId(long vehicleRecordId,
            CancellationToken cancellationToken = default)
        {
            return await this.selectionView
                .Where(view => view.ModelYear.RecordId == vehicleRecordId)
                .Select(view => view.Graphic)
                .ToListAsync(cancellationToken);
        }

        #if NORLATO_VIEW_EXTENDED
        /// <summary>
        /// Builds the search entries for a region across all vehicle types. The make shown is the
        /// display make.
        /// </summary>
        public async Task<IReadOnlyList<SearchVehicle>> GetAllSearchVehicles(DatabaseRegion databaseRegion,
            CancellationToken cancellationToken = default)
        {
            return await this.selectionView
                .Where(vehicle => vehicle.DatabaseRegion == databaseRegion)
                .Select(vehicle =>
                    new SearchVehicle(
                        vehicle.ModelYear.RecordId, vehicle.ModelYear.VehicleId, vehicle.Make.DisplayMake.Name,
                        vehicle.Model.Name,
                        vehicle.ModelInfo.Name, vehicle.ExtraModelInfo.Name, vehicle.BodyStyle.Name,
                        vehicle.ModelYear.StartYear,
                        vehicle.VehicleType.VehicleType == VehicleType.Car))
                .ToListAsync(cancellationToken);
        }
        #endif

        /// <summary>
        /// Counts distinct vehicle ids, so several view rows that share a vehicle id count as one
        /// vehicle.
        /// </summary>
        public Task<int> CountVehiclesOfRegion(DatabaseRegion databaseRegion,
            CancellationToken cancellationToken = default)
        {
            return this.selectionView
                .Where(vehicle => vehicle.DatabaseRegion == databaseRegion)
                .Select(x => x.ModelYear.VehicleId)
                .Distinct()
                .CountAsync(cancellationToken);
        }

        /// <summary>
        /// Same count as for the region, limited to one vehicle type.
        /// </summary>
        public Task<int> CountVehiclesOfTypeAndRegion(VehicleType vehicleType, DatabaseRegion databaseRegion,
            CancellationToken cancellationToken = default)
        {
            return this.selectionView
                .Where(view => view.VehicleType.VehicleType == vehicleType && view.DatabaseRegion == databaseRegion)
                .Select(view => view.ModelYear.VehicleId)
                .Distinct()
                .CountAsync(cancellationToken);
        }

        public async Task<DatabaseRegion?> GetDatabaseRegionOfVehicle(long vehicleRecordId,
            CancellationToken cancellationToken = default)
        {
            DatabaseRegion databaseRegion =
                await this.GetByRecordId(vehicleRecordId, view => view.DatabaseRegion, cancellationToken);
            // A value of Invalid is given back as null, so callers never see the sentinel as a
            // real region.
            return databaseRegion == DatabaseRegion.DB_REGION_INVALID ? null : databaseRegion;
        }

        public async Task<VehicleType?> GetVehicleTypeOfVehicle(long vehicleRecordId,
            CancellationToken cancellationToken = default)
        {
            VehicleType vehicleType = await this.GetByRecordId(vehicleRecordId, view => view.VehicleType.VehicleType,
                cancellationToken);
            // A value of Invalid is given back as null, the same as for the region.
            return vehicleType == VehicleType.VEHICLE_TYPE_INVALID ? null : vehicleType;
        }
    }
}
