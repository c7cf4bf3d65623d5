using Qualara.NorlaTo.Dal.Dao;
using Qualara.NorlaTo.Dal.Dto;
using Microsoft.EntityFrameworkCore;
using System.Linq.Expressions;

namespace Qualara.NorlaTo.Dal.Repository;

using AttTextMap = Dictionary<long, string>;
using StdTextMap = Dictionary<long, string>;

public sealed partial class NorlaToRepository
{
    /// <summary>
    /// Every lookup by vehicle record id filters this view on ModelYear.RecordId, so a record id
    /// can match several rows; methods that return one vehicle take only the first.
    /// </summary>
    internal readonly IQueryable<NorlaToView> selectionView;
    internal readonly IQueryable<OemNumberView> oemNumberView;
    internal readonly IQueryable<TranslationTextAttView> translationTextAttView;
    internal readonly IQueryable<TranslationTextStdView> translationTextStdView;
    internal readonly IQueryable<DatabaseHistoryView> databaseHistoryView;

    /// <summary>
    /// Returns null when no row has this record id. The three nested queries are built but not run
    /// on their own: they run inside the outer projection, and each one takes its first row.
    /// </summary>
    public Task<ManagementVehicle?> GetManagementVehicleByRecordId(long vehicleRecordId,
                                                                    Language language,
                                                                    CancellationToken cancellationToken = default)
    {
        var conversion = new LocalizedDtoConversion(language);

        var bodyStyles = selectionView.Where(view => view.ModelYear.RecordId == vehicleRecordId)
                                      .Select(view => view.BodyStyleInfo)
                                      .Select(conversion.ToBodyStyleInfoDto);

        var vehicleTypes = selectionView.Where(view => view.ModelYear.RecordId == vehicleRecordId)
                                        .Select(view => view.VehicleType)
                                        .Select(conversion.ToVehicleTypeDto);

        var rooftopTypes = selectionView.Where(view => view.ModelYear.RecordId == vehicleRecordId)
                                        .Select(view => view.RooftopType)
                                        .Select(conversion.ToRooftopTypeDto);

        var vehicle = selectionView.Where(view => view.ModelYear.RecordId == vehicleRecordId)
                                   .Select(view => new ManagementVehicle
                                   {
                                       DatabaseRegion = view.DatabaseRegion,
                                       VehicleType = vehicleTypes.FirstOrDefault(),
                                       BodyStyleInfo = bodyStyles.FirstOrDefault(),
                                       ExtraModelInfo = view.ExtraModelInfo,
                                       RooftopType = rooftopTypes.FirstOrDefault(),
                                   });

        return vehicle.FirstOrDefaultAsync(cancellationToken);
    }

    public Task<bool> IsVehicleInDatabaseByRecordId(long vehicleRecordId, CancellationToken cancellation = default)
    {
        // The projection maps any row to true, so FirstOrDefault gives true if the record exists
        // and false (the default for bool) if it does not.
        return GetByRecordId(vehicleRecordId, _ => true, cancellation);
    }

    #if NORLATO_VIEW_EXTENDED
    public async Task<QualaraVehicle?> GetVehicleByRecId(long vehicleRecordId,
                                                      Language language,
                                                      CancellationToken cancellationToken = default)
    {
        var conversion = new LocalizedDtoConversion(language);
        // Both text tables are loaded in full for the language on every call, so the cost grows
        // with the table size, not with the vehicle.
        var attTextMap = await GetAllAttTexts(language, cancellationToken);
        var stdTextMap = await GetAllStdTexts(language, cancellationToken);

        // AsEnumerable makes ToAttributeDto run in memory. The five attribute groups are loaded into
        // lists once, so the objects that Resolve changes are the ones returned.
        var fullSpecAtts = selectionView.Where(view => view.ModelYear.RecordId == vehicleRecordId)
                                        .Select(view => view.ModelYear.FullSpecAtts)
                                        .AsEnumerable()
                                        .Select(conversion.ToAttributeDto)
                                        .ToList();

        var carlineAtts = selectionView.Where(view => view.ModelYear.RecordId == vehicleRecordId)
                                       .Select(view => view.ModelYear.CarlineAtts)
                                       .AsEnumerable()
                                       .Select(conversion.ToAttributeDto)
                                       .ToList();

        var variantInteriorAtts = selectionView.Where(view => view.ModelYear.RecordId == vehicleRecordId)
                                               .Select(view => view.ModelYear.VariantInteriorAtts)
                                               .AsEnumerable()
                                               .Select(conversion.ToAttributeDto)
                                               .ToList();

        var variantExteriorAtts = selectionView.Where(view => view.ModelYear.RecordId == vehicleRecordId)
                                               .Select(view => view.ModelYear.VariantExteriorAtts)
                                               .AsEnumerable()
                                               .Select(conversion.ToAttributeDto)
                                               .ToList();

        var graphicAtts = selectionView.Where(view => view.ModelYear.RecordId == vehicleRecordId)
                                       .Select(view => view.ModelYear.GraphicAtts)
                                       .AsEnumerable()
                                       .Select(conversion.ToAttributeDto)
                                       .ToList();

        // A name is looked up only when its AttId or StdId is non-empty; otherwise that name is
        // left as the conversion set it. A lookup that finds no text gives a fixed placeholder
        // instead of null.
        static void Resolve(Attribute attribute, AttTextMap attTextMap1, StdTextMap stdTextMap1)
        {
            if (!string.IsNullOrEmpty(attribute.AttId))
            {
                attribute.AttName = attTextMap1.GetValueOrDefault(attribute.Id) ?? "AttributeIdUnknown";
            }
            if (!string.IsNullOrEmpty(attribute.StdId))
            {
                attribute.StdName = stdTextMap1.GetValueOrDefault(attribute.Id) ?? "StandardIdUnknown";
            }
        }

        // The five sequences are joined only so that Resolve runs once for each attribute from all
        // groups.
        foreach (var attribute in fullSpecAtts.Concat(carlineAtts)
                                              .Concat(variantInteriorAtts)
                                              .Concat(variantExteriorAtts)
                                              .Concat(graphicAtts))
        {
            Resolve(attribute, attTextMap, stdTextMap);
        }

        // The tuple is built in memory because the DTO constructors and the conversion calls run
        // on the client.
        var makeModel = selectionView.Where(view => view.ModelYear.RecordId == vehicleRecordId)
                                     .AsEnumerable()
                                     .Select(view =>
                                     (
                                         new MakeType(view.Make.Make.Name,
                                                      new Dal.Dto.ModelType(view.Model.Name, view.Model.ModelId),
                                                      view.Make.Id, view.DatabaseRegion),
                                         new VehicleVersionData(conversion.ToModelInfoType(view.ModelInfo),
                                                                view.ExtraModelInfo,
                                                                view.ModelYear.ModelYear,
                                                                conversion.ToSeatsType(view.Seats),
                                                                conversion.ToBodyStyleInfoDto(view.BodyStyleInfo),
                                                                conversion.ToVehicleTypeDto(view.VehicleType),
                                                                conversion.ToRooftopTypeDto(view.RooftopType),
                                                                conversion.ToFuelTypeDto(view.FuelType))
                                     ));

        var graphic = selectionView.Where(view => view.ModelYear.RecordId == vehicleRecordId)
                                   .Select(view => view.Graphic)
                                   .AsEnumerable()
                                   .Select(conversion.ToGraphicTypeDto);

        var eqType = selectionView.Where(view => view.ModelYear.RecordId == vehicleRecordId)
                                  .Select(view => view.EqType)
                                  .AsEnumerable()
                                  .Select(eqType1 => conversion.ToEqTypeDto(eqType1));

        var packages = selectionView.Where(view => view.ModelYear.RecordId == vehicleRecordId)
                                          .Select(view => view.Package)
                                          .AsEnumerable()
                                          .Select(conversion.ToPackageDto);

        var attThemes = selectionView.Where(view => view.ModelYear.RecordId == vehicleRecordId)
                                     .Select(view => view.AttThemes)
                                     .AsEnumerable()
                                     .Select(conversion.ToAttributeThemesDto);

        // FirstOrDefault on a value tuple gives a default tuple with both parts null when no row
        // matches, which the next check turns into a null result.
        var (makeType, versionData) = makeModel.FirstOrDefault();

        if (makeType == null || versionData == null)
        {
            return null;
        }

        return new QualaraVehicle(makeType,
                                     versionData,
                                     new VersionData(fullSpecAtts,
                                                     carlineAtts,
                                                     variantInteriorAtts,
                                                     variantExteriorAtts,
                                                     graphicAtts,
                                                     eqType.FirstOrDefault(),
                                                     packages.ToList(),
                                                     attThemes.ToList()),
                                     graphic.FirstOrDefault());
    }
    #endif

    public async Task<string?> GetReleaseVersion(CancellationToken cancellationToken = default)
    {
        // Rows with a null or empty release version are skipped. Returns null when no graphic has
        // a release version.
        return await selectionView.Where(view => !string.IsNullOrEmpty(view.Graphic.ReleaseVersion))
                                  .OrderBy(view => view.Graphic.GraphicId)
                                  .Select(view => view.Graphic.ReleaseVersion)
                                  .Distinct()
                                  .FirstOrDefaultAsync(cancellationToken);
    }

    public async Task<IReadOnlyList<FuelTypeDto>> GetFuelTypesOfModel(
        long modelId,
        string vehicleFileNumber,
        Language language,
        DatabaseRegion databaseRegion,
        CancellationToken cancellationToken = default)
    {
        var conversion = new LocalizedDtoConversion(language);

        // All four filters must hold. Rows whose model info name is "?" are left out of the fuel
        // types.
        return await selectionView.Where(view => view.Graphic.FileNumber == vehicleFileNumber)
                                  .Where(view => view.Model.Id == modelId)
                                  .Where(view => view.DatabaseRegion == databaseRegion)
                                  .Where(view => view.ModelInfo.Name != "?")
                                  .Select(view => view.FuelType)
                                  .Select(conversion.ToFuelTypeDto)
                                  .Distinct()
                                  .ToListAsync(cancellationToken);
    }

    public async Task<FuelTypeDto?> GetFuelTypeByRecordId(
        long vehicleRecordId, Language language,
        CancellationToken cancellationToken = default)
    {
        var conversion = new LocalizedDtoConversion(language);

        // Returns the fuel type of the first matching row, or null when the record id is unknown.
        return await selectionView.Where(view => view.ModelYear.RecordId == vehicleRecordId)
                                  .Select(view => view.FuelType)
                                  .Select(conversion.ToFuelTypeDto)
                                  .FirstOrDefaultAsync(cancellationToken);
    }

    public async Task<IReadOnlyList<GraphicType>> GetAllVehicleFiles(CancellationToken cancellationToken = default)
    {
        // Returns one graphic per row of the view, with no Distinct applied, so a graphic shared
        // by several rows appears more than once.
        return await selectionView.Select(view => view.Graphic)
                                  .ToListAsync(cancellationToken);
    }

    public async Task<IReadOnlyList<DatabaseHistoryType>> GetDatabaseHistory(CancellationToken cancellationToken = default)
    {
        return await databaseHistoryView.Select(historyView => new DatabaseHistoryType
                                        {
                                            Id = historyView.Id,
                                            ReleaseName = historyView.ReleaseName,
                                        })
                                        .ToListAsync(cancellationToken);
    }

    public async Task<IReadOnlyList<long>> GetVehicleRecordIdsByOemId(string oemId,
                                                                      CancellationToken cancellationToken = default)
    {
        // The OEM id must match DatNumber exactly. An empty list means no match.
        return await oemNumberView.Where(oemNumber => oemNumber.DatNumber == oemId)
                                  .Select(oemNumber => oemNumber.VehicleRecordId)
                                  .ToListAsync(cancellationToken);
    }

    #if NORLATO_VIEW_EXTENDED
    public async Task<IReadOnlyList<long>> GetVehicleRecordIdsByQrCode(string qrCode,
                                                                       CancellationToken cancellationToken = default)
    {
        // This removes the "fin." text, every lowercase 'i' anywhere in the string and every
        // space. All replacements are case-sensitive. For example, "fin.12 34" becomes "1234".
        var id = qrCode.Replace("fin.", "")
                       .Replace("i", "")
                       .Replace(" ", "");

        // Only rows with memory status 3 match. Several rows may share one Fin, so several record
        // ids can be returned.
        return await selectionView.Where(view => view.MemoryStatus.MemoryStatus == 3)
                                  .Where(view => view.ModelYear.Fin == id)
                                  .Select(view => view.ModelYear.RecordId)
                                  .ToListAsync(cancellationToken);
    }
    #endif

    public async Task<string?> GetLatestDatabaseReleaseName(CancellationToken cancellationToken = default)
    {
        // The latest release is the one with the highest Id, not the most recent date. Returns
        // null when the history is empty.
        return await databaseHistoryView.OrderByDescending(databaseHistory => databaseHistory.Id)
                                        .Select(databaseHistory => databaseHistory.ReleaseName)
                                        .FirstOrDefaultAsync(cancellationToken);
    }

    public async Task<AttTextMap> GetAllAttTexts(Language language, CancellationToken cancellationToken = default)
    {
        var conversion = new LocalizedDtoConversion(language);

        // ToDictionaryAsync throws if two texts share one Id, so ids in the translation view must
        // be unique for each language.
        return await translationTextAttView.Select(conversion.ToAttTextDto)
                                           .ToDictionaryAsync(attText => attText.Id, attText => attText.Text,
                                                              cancellationToken);
    }

    public async Task<StdTextMap> GetAllStdTexts(Language language, CancellationToken cancellationToken = default)
    {
        var conversion = new LocalizedDtoConversion(language);

        return await translationTextStdView.Select(conversion.ToStdTextDto)
                                           .ToDictionaryAsync(stdText => stdText.Id, stdText => stdText.Text,
                                                              cancellationToken);
    }

    public async Task<IReadOnlyList<RegionsAndVehicleTypesByMakeSearchResult>> GetRegionsAndVehicleTypesByMakeAndRegion(
        string makeName, DatabaseRegion databaseRegion,
        CancellationToken cancellationToken = default)
    {
        // Equals is translated to SQL equality, so case sensitivity follows the database
        // collation. Because the query is already filtered to one region, grouping by region gives
        // at most one result.
        return await selectionView.Where(view => view.Make.Make.Name.Equals(makeName))
                                  .Where(view => view.DatabaseRegion == databaseRegion)
                                  .Select(view => new
                                  {
                                      region = view.DatabaseRegion,
                                      vehicleType = view.VehicleType.VehicleType,
                                  })
                                  .Distinct()
                                  .GroupBy(view => view.region)
                                  .Select(view => new RegionsAndVehicleTypesByMakeSearchResult
                                  {
                                      Region = view.Key,
                                      VehicleTypes = view.Select(view => view.vehicleType).ToList(),
                                  })
                                  .ToListAsync(cancellationToken);
    }

    public async Task<bool> IsDatabaseNotEmpty(CancellationToken cancellationToken = default)
    {
        // Returns false for an empty view and true as soon as any row exists.
        return await selectionView.Select(_ => true).FirstOrDefaultAsync(cancellationToken);
    }

    public async Task<int> CountVehiclesBySearchCriteria(string? arg1,
                                                         string? arg2,
                                                         string? arg3,
                                                         DatabaseRegion databaseRegion,
                                                         VehicleType? vehicleType,
                                                         CancellationToken cancellationToken = default)
    {
        // The filters are combined with AND. The region is always required, and the vehicle type
        // is required only when one is given.
        var count = selectionView.Where(view => view.DatabaseRegion == databaseRegion);

        if (vehicleType.HasValue)
        {
            count = count.Where(view => view.VehicleType.VehicleType == vehicleType.Value);
        }

        // Each non-null argument adds one more filter, so every given term must match somewhere.
        // Null terms are skipped, while an empty string becomes "%%", which matches any non-null
        // name.
        foreach (var arg in new[] { arg1, arg2, arg3})
        {
            if (arg is not null)
            {
                // The term is wrapped in % for a contains match. Any % or _ inside the term also
                // act as LIKE wildcards.
                count = count.Where(WhereArg("%" + arg + "%"));
            }
        }

        // This counts view rows, not distinct vehicle ids, so a vehicle with several rows is
        // counted more than once.
        return await count.Select(view => view.ModelYear.VehicleId).CountAsync(cancellationToken);
    }

    #if NORLATO_VIEW_EXTENDED
    public async Task<IReadOnlyList<QualaraVehicle>> GetVehiclesBySearchCriteria(string? arg1,
                                                                              string? arg2,
                                                                              string? arg3,
                                                                              Language language,
                                                                              DatabaseRegion databaseRegion,
                                                                              VehicleType? vehicleType,
                                                                              int maximumResults,
                                                                              CancellationToken cancellationToken =
                                                                                  default)
    {
        var conversion = new LocalizedDtoConversion(language);
        var attTextMap = await GetAllAttTexts(language, cancellationToken);
        var stdTextMap = await GetAllStdTexts(language, cancellationToken);

        // This builds the same filter chain as CountVehiclesBySearchCriteria; the two must stay in
        // step for the count to describe the result list.
        var search = selectionView.Where(view => view.DatabaseRegion == databaseRegion);

        if (vehicleType.HasValue)
        {
            search = search.Where(view => view.VehicleType.VehicleType == vehicleType.Value);
        }

        foreach (var arg in new[] { arg1, arg2, arg3})
        {
            if (arg is not null)
            {
                search = search.Where(WhereArg("%" + arg + "%"));
            }
        }

        // Results are ordered by model name before Take, so the page is stable only up to ties on
        // the name. A maximumResults of 0 gives an empty list.
        return search.OrderBy(view => view.Model.Name)
                     .Skip(0)
                     .Take(maximumResults)
                     .Select(view => new
                     {
                         MakeType = new MakeType((view.Make.Make.Name), new Dal.Dto.ModelType(view.Model.Name, view.Model.ModelId), view.Make.Id, view.DatabaseRegion),
                         VersionData = new VehicleVersionData(conversion.ToModelInfoType(view.ModelInfo),
                                                                view.ExtraModelInfo,
                                                                view.ModelYear.ModelYear,
                                                                conversion.ToSeatsType(view.Seats),
                                                                conversion.ToBodyStyleInfoDto(view.BodyStyleInfo),
                                                                conversion.ToVehicleTypeDto(view.VehicleType),
                                                                conversion.ToRooftopTypeDto(view.RooftopType),
                                                                conversion.ToFuelTypeDto(view.FuelType)),
                         FullSpecAtts = view.ModelYear.FullSpecAtts,
                         CarlineAtts = view.ModelYear.CarlineAtts,
                         VariantInteriorAtts = view.ModelYear.VariantInteriorAtts,
                         VariantExteriorAtts = view.ModelYear.VariantExteriorAtts,
                         GraphicAtts = view.ModelYear.GraphicAtts,
                         EqType = view.EqType,
                         Package = view.Package,
                         AttThemes = view.AttThemes,
                         Graphic = view.Graphic
                     })
                     .AsEnumerable()
                     .Select(view =>
                     {
                         // This is the same rule as the static Resolve: names are set only for
                         // non-empty ids, and a missing text gives a placeholder.
                         void Resolve(Attribute attribute)
                         {
                             if (!string.IsNullOrEmpty(attribute.AttId))
                             {
                                 attribute.AttName =
                                     attTextMap.GetValueOrDefault(attribute.Id) ?? "AttributeIdUnknown";
                             }

                             if (!string.IsNullOrEmpty(attribute.StdId))
                             {
                                 attribute.StdName =
                                     stdTextMap.GetValueOrDefault(attribute.Id) ?? "StandardIdUnknown";
                             }
                         }

                         var fullSpecAtts = conversion.ToAttributeDto(view.FullSpecAtts);
                         var carlineAtts = conversion.ToAttributeDto(view.CarlineAtts);
                         var variantInteriorAtts = conversion.ToAttributeDto(view.VariantInteriorAtts);
                         var variantExteriorAtts = conversion.ToAttributeDto(view.VariantExteriorAtts);
                         var graphicAtts = conversion.ToAttributeDto(view.GraphicAtts);
                         var eqType = conversion.ToEqTypeDto(view.EqType);
                         var package = conversion.ToPackageDto(view.Package);
                         var attThemes = conversion.ToAttributeThemesDto(view.AttThemes);
                         var graphic = conversion.ToGraphicTypeDto(view.Graphic);

                         // Each group here is a single converted value, so Resolve runs once for
                         // each group.
                         foreach (var attribute in new[]{ fullSpecAtts, carlineAtts, variantInteriorAtts, variantExteriorAtts, graphicAtts })
                         {
                             Resolve(attribute);
                         }

                         return new QualaraVehicle(view.MakeType, view.VersionData,
                                                     new VersionData(fullSpecAtts, carlineAtts,
                                                                     variantInteriorAtts, variantExteriorAtts,
                                                                     graphicAtts, eqType, package, attThemes), graphic);
                     })
                     .ToList();
    }
    #endif

    /// <summary>
    /// A row matches when the pattern matches its make, model or model info name. The caller
    /// supplies the % wildcards.
    /// </summary>
    private Expression<Func<NorlaToView, bool>> WhereArg(string arg1)
    {
        return (view) =>
            EF.Functions.Like(view.Make.Make.Name, arg1) ||
            EF.Functions.Like(view.Model.Name, arg1) ||
            EF.Functions.Like(view.ModelInfo.Name, arg1);
    }

    /// <summary>
    /// Projects only the first row with the record id and returns the default of TProjection when
    /// there is none.
    /// </summary>
    private Task<TProjection?> GetByRecordId<TProjection>(
        long vehicleRecordId, Expression<Func<NorlaToView, TProjection>> projection,
        CancellationToken cancellationToken)
    {
        return selectionView.Where(view => view.ModelYear.RecordId == vehicleRecordId)
                            .Select(projection)
                            .FirstOrDefaultAsync(cancellationToken);
    }
}
