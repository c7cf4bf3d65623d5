/*
 * Carries one flat row of vehicle selection data in which each property name starts with its
 * group: make, model, model info, extra model info, body style, body style info, rooftop type,
 * fuel type, start and end dates, vehicle and graphic, vehicle type and display make. The
 * localized groups repeat one pattern: an unsuffixed text followed by twenty variants suffixed Nld
 * to Ukr, the codes LanguageFactory reads. Strings initialized with string.Empty start empty,
 * while those initialized with default! start as null despite their non-nullable type, so code
 * reading an unfilled instance must handle both.
 */
namespace Qualara.NorlaTo.Dal.DbModels;

internal class QualaraVehicleSelectionView
{
    /// <summary>
    /// The make, model and model info pairs each hold a long id and a text that defaults to an
    /// empty string, so reading an unset row gives an empty text and not null.
    /// </summary>
    internal long MakeId
    {
        get; set;
    }

    internal string MakeMake
    {
        get; set;
    } = string.Empty;

    internal long ModelId
    {
        get; set;
    }

    internal string ModelModel
    {
        get; set;
    } = string.Empty;

    internal long ModelInfoId
    {
        get; set;
    }

    internal string ModelInfoInfo
    {
        get; set;
    } = string.Empty;

    /// <summary>
    /// Extra model info follows the same id-and-text pattern, and its text also starts empty.
    /// </summary>
    internal long ExtraModelInfoId
    {
        get; set;
    }

    internal string ExtraModelInfoInfo
    {
        get; set;
    } = string.Empty;

    /// <summary>
    /// BodyStyleKoppelTabelId is the only id in the body style group; no other body style id
    /// appears in this row.
    /// </summary>
    internal long BodyStyleKoppelTabelId
    {
        get; set;
    }

    /// <summary>
    /// Unlike the make and model texts, the body style texts start as null, so code that compares
    /// or concatenates them before assignment must allow for null.
    /// </summary>
    internal string BodyStyleStyle
    {
        get; set;
    } = default!;

    /// <summary>
    /// Twenty language variants follow, Nld through Ukr, in the same order as the suffixes in
    /// BodyStyles and the cases in LanguageFactory.
    /// </summary>
    internal string BodyStyleStyleNld
    {
        get; set;
    } = default!;

    internal string BodyStyleStyleEnu
    {
        get; set;
    } = default!;

    internal string BodyStyleStyleGer
    {
        get; set;
    } = default!;

    internal string BodyStyleStyleFra
    {
        get; set;
    } = default!;

    internal string BodyStyleStyleEsp
    {
        get; set;
    } = default!;

    internal string BodyStyleStylePor
    {
        get; set;
    } = default!;

    internal string BodyStyleStyleIta
    {
        get; set;
    } = default!;

    internal string BodyStyleStylePol
    {
        get; set;
    } = default!;

    internal string BodyStyleStyleCze
    {
        get; set;
    } = default!;

    internal string BodyStyleStyleSwe
    {
        get; set;
    } = default!;

    internal string BodyStyleStyleDan
    {
        get; set;
    } = default!;

    internal string BodyStyleStyleNor
    {
        get; set;
    } = default!;

    internal string BodyStyleStyleFin
    {
        get; set;
    } = default!;

    internal string BodyStyleStyleHun
    {
        get; set;
    } = default!;

    internal string BodyStyleStyleHrv
    {
        get; set;
    } = default!;

    internal string BodyStyleStyleHeb
    {
        get; set;
    } = default!;

    internal string BodyStyleStyleSlv
    {
        get; set;
    } = default!;

    internal string BodyStyleStyleRus
    {
        get; set;
    } = default!;

    internal string BodyStyleStyleAra
    {
        get; set;
    } = default!;

    internal string BodyStyleStyleUkr
    {
        get; set;
    } = default!;

    /// <summary>
    /// Body style info has its own long id, separate from the body style id above.
    /// </summary>
    internal long BodyStyleInfoId
    {
        get; set;
    }

    /// <summary>
    /// The body style info texts, the base one and all twenty translations, default to an empty
    /// string rather than null.
    /// </summary>
    internal string BodyStyleInfoTypeInfo
    {
        get; set;
    } = string.Empty;

    internal string BodyStyleInfoTypeInfoNld
    {
        get; set;
    } = string.Empty;

    internal string BodyStyleInfoTypeInfoEnu
    {
        get; set;
    } = string.Empty;

    internal string BodyStyleInfoTypeInfoGer
    {
        get; set;
    } = string.Empty;

    internal string BodyStyleInfoTypeInfoFra
    {
        get; set;
    } = string.Empty;

    internal string BodyStyleInfoTypeInfoEsp
    {
        get; set;
    } = string.Empty;

    internal string BodyStyleInfoTypeInfoPor
    {
        get; set;
    } = string.Empty;

    internal string BodyStyleInfoTypeInfoIta
    {
        get; set;
    } = string.Empty;

    internal string BodyStyleInfoTypeInfoPol
    {
        get; set;
    } = string.Empty;

    internal string BodyStyleInfoTypeInfoCze
    {
        get; set;
    } = string.Empty;

    internal string BodyStyleInfoTypeInfoSwe
    {
        get; set;
    } = string.Empty;

    internal string BodyStyleInfoTypeInfoDan
    {
        get; set;
    } = string.Empty;

    internal string BodyStyleInfoTypeInfoNor
    {
        get; set;
    } = string.Empty;

    internal string BodyStyleInfoTypeInfoFin
    {
        get; set;
    } = string.Empty;

    internal string BodyStyleInfoTypeInfoHun
    {
        get; set;
    } = string.Empty;

    internal string BodyStyleInfoTypeInfoHrv
    {
        get; set;
    } = string.Empty;

    internal string BodyStyleInfoTypeInfoHeb
    {
        get; set;
    } = string.Empty;

    internal string BodyStyleInfoTypeInfoSlv
    {
        get; set;
    } = string.Empty;

    internal string BodyStyleInfoTypeInfoRus
    {
        get; set;
    } = string.Empty;

    internal string BodyStyleInfoTypeInfoAra
    {
        get; set;
    } = string.Empty;

    internal string BodyStyleInfoTypeInfoUkr
    {
        get; set;
    } = string.Empty;

    /// <summary>
    /// Rooftop type repeats the localized pattern, with its own long id.
    /// </summary>
    internal long RooftopTypeId
    {
        get; set;
    }

    /// <summary>
    /// Rooftop type texts start as null, like the body style texts and unlike the body style info
    /// texts.
    /// </summary>
    internal string RooftopTypeInfo
    {
        get; set;
    } = default!;

    internal string RooftopTypeInfoNld
    {
        get; set;
    } = default!;

    internal string RooftopTypeInfoEnu
    {
        get; set;
    } = default!;

    internal string RooftopTypeInfoGer
    {
        get; set;
    } = default!;

    internal string RooftopTypeInfoFra
    {
        get; set;
    } = default!;

    internal string RooftopTypeInfoEsp
    {
        get; set;
    } = default!;

    internal string RooftopTypeInfoPor
    {
        get; set;
    } = default!;

    internal string RooftopTypeInfoIta
    {
        get; set;
    } = default!;

    internal string RooftopTypeInfoPol
    {
        get; set;
    } = default!;

    internal string RooftopTypeInfoCze
    {
        get; set;
    } = default!;

    internal string RooftopTypeInfoSwe
    {
        get; set;
    } = default!;

    internal string RooftopTypeInfoDan
    {
        get; set;
    } = default!;

    internal string RooftopTypeInfoNor
    {
        get; set;
    } = default!;

    internal string RooftopTypeInfoFin
    {
        get; set;
    } = default!;

    internal string RooftopTypeInfoHun
    {
        get; set;
    } = default!;

    internal string RooftopTypeInfoHrv
    {
        get; set;
    } = default!;

    internal string RooftopTypeInfoHeb
    {
        get; set;
    } = default!;

    internal string RooftopTypeInfoSlv
    {
        get; set;
    } = default!;

    internal string RooftopTypeInfoRus
    {
        get; set;
    } = default!;

    internal string RooftopTypeInfoAra
    {
        get; set;
    } = default!;

    internal string RooftopTypeInfoUkr
    {
        get; set;
    } = default!;

    /// <summary>
    /// Fuel type has the same localized layout: a long id, a base type text and twenty
    /// translations.
    /// </summary>
    internal long FuelTypeId
    {
        get; set;
    }

    /// <summary>
    /// Each fuel type text starts as null until assigned.
    /// </summary>
    internal string FuelTypeType
    {
        get; set;
    } = default!;

    internal string FuelTypeTypeNld
    {
        get; set;
    } = default!;

    internal string FuelTypeTypeEnu
    {
        get; set;
    } = default!;

    internal string FuelTypeTypeGer
    {
        get; set;
    } = default!;

    internal string FuelTypeTypeFra
    {
        get; set;
    } = default!;

    internal string FuelTypeTypeEsp
    {
        get; set;
    } = default!;

    internal string FuelTypeTypePor
    {
        get; set;
    } = default!;

    internal string FuelTypeTypeIta
    {
        get; set;
    } = default!;

    internal string FuelTypeTypePol
    {
        get; set;
    } = default!;

    internal string FuelTypeTypeCze
    {
        get; set;
    } = default!;

    internal string FuelTypeTypeSwe
    {
        get; set;
    } = default!;

    internal string FuelTypeTypeDan
    {
        get; set;
    } = default!;

    internal string FuelTypeTypeNor
    {
        get; set;
    } = default!;

    internal string FuelTypeTypeFin
    {
        get; set;
    } = default!;

    internal string FuelTypeTypeHun
    {
        get; set;
    } = default!;

    internal string FuelTypeTypeHrv
    {
        get; set;
    } = default!;

    internal string FuelTypeTypeHeb
    {
        get; set;
    } = default!;

    internal string FuelTypeTypeSlv
    {
        get; set;
    } = default!;

    internal string FuelTypeTypeRus
    {
        get; set;
    } = default!;

    internal string FuelTypeTypeAra
    {
        get; set;
    } = default!;

    internal string FuelTypeTypeUkr
    {
        get; set;
    } = default!;

    /// <summary>
    /// Month numbers are stored as strings, not integers, so any range check or numeric comparison
    /// needs parsing first; both start empty.
    /// </summary>
    internal string StartMonthMonthNr
    {
        get; set;
    } = string.Empty;

    internal string EndMonthMonthNr
    {
        get; set;
    } = string.Empty;

    /// <summary>
    /// Years are strings too, so comparing them as text orders by characters rather than by value,
    /// and "999" sorts after "1000"; both start empty.
    /// </summary>
    internal string StartYearYear
    {
        get; set;
    } = string.Empty;

    internal string EndYearYear
    {
        get; set;
    } = string.Empty;

    /// <summary>
    /// Three separate long ids belong to the vehicle, its graphic and a vehicle record; none is
    /// nullable, so an unset value reads as zero.
    /// </summary>
    internal long VehicleId
    {
        get; set;
    }

    internal long VehicleGraphicId
    {
        get; set;
    }

    internal long VehicleRecId
    {
        get; set;
    }

    /// <summary>
    /// GraphicComponents and GraphicReleaseVersion start as null, while GraphicVehicleFileNr starts
    /// empty.
    /// </summary>
    internal string GraphicComponents
    {
        get; set;
    } = default!;

    internal string GraphicReleaseVersion
    {
        get; set;
    } = default!;

    internal string GraphicVehicleFileNr
    {
        get; set;
    } = string.Empty;

    /// <summary>
    /// Vehicle type and region are single bytes, so each holds a value from 0 to 255.
    /// </summary>
    internal byte VehicleVehicleType
    {
        get; set;
    }

    internal byte VehicleRegionId
    {
        get; set;
    }

    /// <summary>
    /// The vehicle type texts repeat the localized pattern but have no id of their own in this row;
    /// all of them start as null.
    /// </summary>
    internal string VehicleTypeType
    {
        get; set;
    } = default!;

    internal string VehicleTypeTypeNld
    {
        get; set;
    } = default!;

    internal string VehicleTypeTypeEnu
    {
        get; set;
    } = default!;

    internal string VehicleTypeTypeGer
    {
        get; set;
    } = default!;

    internal string VehicleTypeTypeFra
    {
        get; set;
    } = default!;

    internal string VehicleTypeTypeEsp
    {
        get; set;
    } = default!;

    internal string VehicleTypeTypePor
    {
        get; set;
    } = default!;

    internal string VehicleTypeTypeIta
    {
        get; set;
    } = default!;

    internal string VehicleTypeTypePol
    {
        get; set;
    } = default!;

    internal string VehicleTypeTypeCze
    {
        get; set;
    } = default!;

    internal string VehicleTypeTypeSwe
    {
        get; set;
    } = default!;

    internal string VehicleTypeTypeDan
    {
        get; set;
    } = default!;

    internal string VehicleTypeTypeNor
    {
        get; set;
    } = default!;

    internal string VehicleTypeTypeFin
    {
        get; set;
    } = default!;

    internal string VehicleTypeTypeHun
    {
        get; set;
    } = default!;

    internal string VehicleTypeTypeHrv
    {
        get; set;
    } = default!;

    internal string VehicleTypeTypeHeb
    {
        get; set;
    } = default!;

    internal string VehicleTypeTypeSlv
    {
        get; set;
    } = default!;

    internal string VehicleTypeTypeRus
    {
        get; set;
    } = default!;

    internal string VehicleTypeTypeAra
    {
        get; set;
    } = default!;

    internal string VehicleTypeTypeUkr
    {
        get; set;
    } = default!;

    /// <summary>
    /// DisplayMakeId is nullable, so a row can lack a display make entirely, whereas the
    /// non-nullable MakeId always holds a number.
    /// </summary>
    internal long? DisplayMakeId
    {
        get; set;
    }

    /// <summary>
    /// DisplayMakeName starts as null despite its non-nullable type, so check it as well as
    /// DisplayMakeId before use.
    /// </summary>
    internal string DisplayMakeName
    {
        get; set;
    } = default!;

    /// <summary>
    /// DisplayMakeC is a nullable byte, so it can be absent independently of the display make id
    /// and name.
    /// </summary>
    internal byte? DisplayMakeC
    {
        get; set;
    }

    /// <summary>
    /// The two Upd strings close the row and, unlike GraphicComponents and GraphicReleaseVersion,
    /// start empty rather than null.
    /// </summary>
    internal string GraphicUpdVersion
    {
        get; set;
    } = string.Empty;

    internal string GraphicUpdPackage
    {
        get; set;
    } = string.Empty;
}
