using Qualara.NorlaTo.Dal.Dao;
using Qualara.NorlaTo.Dal.Dto;
using Microsoft.EntityFrameworkCore;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;
using System.Text.RegularExpressions;

namespace Qualara.NorlaTo.Dal.Repository;

public sealed partial class NorlaToRepository
{
    public async Task<IReadOnlyList<RegionsAndVehicleTypesByMakeSearchResult>> GetRegionsAndVehicleTypesByMake(string makeName, DatabaseRegion databaseRegion, CancellationToken cancellationToken)
    {
        // The make name is used directly as a LIKE pattern against both the make name and the
        // display make name, so any % or _ in it acts as a wildcard. Rows are grouped per vehicle
        // type and make, and each row counts distinct model ids. For example, five rows covering
        // two models give a count of 2. The result echoes the requested name and region rather
        // than the stored ones.
        var results = await selectionView
            .Select(view => new
            {
                MakeName = view.Make.Make.Name,
                MakeId = view.Make.Make.Id,
                DisplayMakeName = view.Make.DisplayMake.Name,
                view.DatabaseRegion,
                view.VehicleType.VehicleType,
                ModelId = view.Model.Id
            })
            .Where(view => EF.Functions.Like(view.MakeName, makeName) || EF.Functions.Like(view.DisplayMakeName, makeName))
            .Where(view => view.DatabaseRegion == databaseRegion)
            .GroupBy(view => new
            {
                view.VehicleType,
                view.MakeId,
                view.MakeName
            })
            .Select(makesByVehicleType => new RegionsAndVehicleTypesByMakeSearchResult
            {
                Make = new MakeType
                {
                    Id = makesByVehicleType.Key.MakeId,
                    Name = makeName
                },
                UniqueModelsOfMakeCount = makesByVehicleType.Select(view => view.ModelId).Distinct().Count(),
                Region = databaseRegion,
                VehicleType = makesByVehicleType.Key.VehicleType
            })
            .ToListAsync(cancellationToken);
        return results;
    }

    #if NORLATO_VIEW_EXTENDED
    /// <summary>
    /// The LIKE pattern is built in memory because EF cannot translate Regex into SQL. Only the
    /// resulting string reaches the database.
    /// </summary>
    [SuppressMessage("CodeQuality", "IDE0079:Remove unnecessary suppression", Justification = "Bullshit")]
    [SuppressMessage("Major Code Smell", "S3267:Loops should be simplified with \"LINQ\" expressions", Justification = "EF is not able to translate specific functions of Regex")]
    public async Task<IReadOnlyList<long>> GetVehicleRecordIdsByVin(string qrCode, CancellationToken cancellationToken)
    {
        //possible QR code = 5TFCZ5AN9RX213401WE 7019212519310 98
        //QRCode starting with "special" number related to the source
        //    1  (2 & 3) - VIN
        //    5  (4 to 20) - VIN 
        //    7  (4 to 20) - VIN 
        //    00 (20 & 21) - year(2 digits)
        //    5D (20 & 21) - id of block (usually 5 for actual QUALARA data) 
        //    We also need to remove any significant characters

        //7019212519310 98
        //70192125 19310 98
        //019 2125 19310 98
        //019 30121011600014
        var vin = qrCode.Length switch
        {
            18 => qrCode[1..18],
            29 => qrCode[1..18],
            31 => qrCode[3..20],
            _ => throw new ArgumentException($"Invalid length of QRCode string: {qrCode.Length}")
        };

        // Every character that is not an ASCII letter or digit becomes a LIKE wildcard, so
        // separators or damaged characters in the scanned VIN match any run of characters in the
        // stored VIN. The "|_" part also catches underscore, which LIKE would otherwise treat as a
        // single-character wildcard.
        var divider = new Regex(@"[^A-Za-z0-9]|_");
        var needle = divider.Replace(vin, "%");

        // Several records can share one VIN, or match one pattern, so a list is returned. It is
        // empty when nothing matches.
        return await selectionView
                        .Select(view => new
                                        {
                                            view.VehicleRecordId,
                                            view.Vin
                                        }
                        )
                        .Where(view => EF.Functions.Like(view.Vin, needle))
                        .Select(view => view.VehicleRecordId)
                        .ToListAsync(cancellationToken);
    }

    #endif
    /// <summary>
    /// The conversion object holds the requested language. The body style, body style info and
    /// rooftop type descriptions are localized through it inside the projection. The result is null
    /// when no record has this id.
    /// </summary>
    public async Task<QualaraVehicle?> GetByRecordId(long vehicleRecordId, Language language, CancellationToken cancellationToken)
    {
        var localizedDtoConversion = new LocalizedDtoConversion(language);
        return await GetByRecordId(vehicleRecordId,
                   view => new QualaraVehicle
                   {
                       Make = view.Make,
                       Model = view.Model,
                       ModelInfo = view.ModelInfo,
                       ExtraModelInfo = view.ExtraModelInfo,
                       BodyStyle = localizedDtoConversion.ToBodyStyleDtoFunc(view.BodyStyle),
                       BodyStyleInfo = localizedDtoConversion.ToBodyStyleInfoDtoFunc(view.BodyStyleInfo),
                       RooftopType = localizedDtoConversion.ToRooftopTypeDtoFunc(view.RooftopType),
                       ModelYear = view.ModelYear,
                       Graphic = view.Graphic,
                       DatabaseRegion = view.DatabaseRegion,
                       VehicleType = view.VehicleType
                   },
                   cancellationToken
                   );
    }
}
