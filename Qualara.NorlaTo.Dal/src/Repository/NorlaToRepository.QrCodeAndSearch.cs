/*
 * Reads vehicle data through two queryable sources held by the partial class, qrCodeView and
 * selectionView. Each method builds its query step by step and runs it only at the final
 * ToListAsync, passing the cancellation token through.
 */
using Qualara.NorlaTo.Dal.Dao;
using Qualara.NorlaTo.Dal.DbModels;
using Qualara.NorlaTo.Dal.Dto;
using Microsoft.EntityFrameworkCore;

namespace Qualara.NorlaTo.Dal.Repository;

public sealed partial class NorlaToRepository
{
    #region QR

    public async Task<IReadOnlyList<long>> GetVehicleRecordIdsAsync(string qrCode, CancellationToken cancellationToken)
    {
        // Returns every matching record id without removing duplicates, and an empty list when no
        // row has that code.
        return await qrCodeView.Where(qrCodeView => qrCodeView.QrCode == qrCode)
           .Select(qrCode => qrCode.VehicleRecordId)
           .ToListAsync(cancellationToken);
    }

    #endregion QR

    public async Task<IReadOnlyList<QualaraVehicle>> GetQualaraVehiclesAsync(
        DatabaseRegion databaseRegion,
        VehicleType? vehicleType,
        Language language,
        string? arg1,
        string? arg2,
        string? arg3,
        int maximumResults,
        CancellationToken cancellationToken)
    {
        var localizedDtoConversion = new LocalizedDtoConversion(language);
        var view = selectionView.Where(view => view.DatabaseRegion == databaseRegion);

        if (vehicleType != null)
        {
            view = view.Where(view => view.VehicleType.VehicleType == vehicleType.Value);
        }

        // Each supplied argument adds its own Where, so every given argument must match; a null
        // argument is skipped and adds no filter.
        foreach (var arg in new[] { arg1, arg2, arg3 })
        {
            if (arg != null)
            {
                // The argument is wrapped in % on both sides before WhereArg receives it, so
                // "golf" becomes "%golf%".
                view = view.Where(WhereArg("%" + arg + "%"));
            }
        }

        // Rows are projected first, with texts localized for the requested language, then sorted
        // by make, model and model info name, and only then cut to maximumResults, so the cap
        // keeps the alphabetically first rows.
        return await view.Select(view => new QualaraVehicle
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
        })
            .OrderBy(view => view.Make.Make.Name)
            .ThenBy(view => view.Model.Name)
            .ThenBy(view => view.ModelInfo.Name)
            .Take(maximumResults)
            .ToListAsync(cancellationToken);
    }
}
