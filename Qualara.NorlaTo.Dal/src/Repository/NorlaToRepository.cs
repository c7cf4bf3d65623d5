/*
 * Gives query access to a vehicle-selection database by holding one IQueryable per view, each
 * shaped into a DTO row. The public constructor takes a database context and builds those queries
 * by projecting each context view with Select, then passes them to the internal constructor, which
 * stores them in fields. Nothing is read from the database during construction; each query runs
 * only when some member enumerates it, so the context must still be open at that point. Through
 * the internal constructor, code in the same assembly can supply other queryables in place of the
 * context views.
 */
using System.Linq;
using Qualara.NorlaTo.Dal.Dao;
using Qualara.NorlaTo.Dal.Dto;

namespace Qualara.NorlaTo.Dal.Repository;

public sealed partial class NorlaToRepository
{
    /// <summary>
    /// Holds the query for QR-code rows, each pairing a vehicle record id with its QR code. Because
    /// it is readonly it is fixed at construction, and because it is internal only code in this
    /// assembly can read it. Each enumeration evaluates the query again rather than reusing earlier
    /// results.
    /// </summary>
    internal readonly IQueryable<QrCodeView> qrCodeView;

    /// <summary>
    /// Stores the queries exactly as given, with no null check, so a null argument surfaces only
    /// when a member first uses that field. In the public path the flat view columns are regrouped
    /// into nested objects such as Make, Model, BodyStyle and ModelYear. VehicleType and
    /// DatabaseRegion are plain enum casts of numeric columns. Year and month values pass through
    /// Convert.ToInt32 and are then narrowed to ushort and byte. For example, a start year of 2015
    /// and a start month of 3 become StartYear 2015 and StartMonth 3.
    /// </summary>
    internal NorlaToRepository(
        qualara_selectionContext dbContext,
        IQueryable<NorlaToView> selectionView,
        IQueryable<OemNumberView> oemNumberView,
        IQueryable<QrCodeView> qrCodeView,
        IQueryable<TranslationTextAttView> translationTextAttView,
        IQueryable<TranslationTextStdView> translationTextStdView,
        IQueryable<DatabaseHistoryView> databaseHistoryView)
    {
        // selectionView is the main vehicle query. In the public path each row carries make and
        // display make, model, model info, body style, rooftop, fuel, vehicle type, the model-year
        // range, graphic data and region. Translated labels are held in one property per language
        // code.
        this.selectionView = selectionView;
        // OEM number rows link a vehicle record id to a DatNumber. A record id can therefore be
        // used to find its DAT numbers in this query.
        this.oemNumberView = oemNumberView;
        // The this. prefix is required because the parameter has the same name as the field.
        // Without it the parameter would be assigned to itself and the field would stay null.
        this.qrCodeView = qrCodeView;
        // Attribute translation rows hold an Id plus one text column per language. The public path
        // copies every language column, so all translations of an Id come back in a single row.
        this.translationTextAttView = translationTextAttView;
        // Standard translation rows have the same Id and per-language columns as the attribute
        // rows. They come from a separate view, so the two sets are queried independently.
        this.translationTextStdView = translationTextStdView;
        // Database history rows pair an Id with a release name, as projected in the public
        // constructor.
        this.databaseHistoryView = databaseHistoryView;
    }

    /// <summary>
    /// Builds the repository over the context's own views, each projected to the row the queries
    /// read. Like the views, the repository stays usable only while the context is not disposed.
    /// </summary>
    public NorlaToRepository(qualara_selectionContext dbContext)
        : this(dbContext,
            dbContext.QualaraVehicleSelectionView.Select(v => new NorlaToView
                {
                    Make = new MakePropperties
                    {
                        Make = new MakeType { Id = v.MakeId, Name = v.MakeMake },
                        DisplayMake = new DisplayMakeType { Id = v.DisplayMakeId, Name = v.DisplayMakeName }
                    },
                    Model = new ModelType { Id = v.ModelId, Name = v.ModelModel },
                    ModelInfo = new ModelInfoType { Id = v.ModelInfoId, Name = v.ModelInfoInfo },
                    ExtraModelInfo = new ExtraModelInfoType { Id = v.ExtraModelInfoId, Name = v.ExtraModelInfoInfo },
                    BodyStyle = new BodyStyleType
                    {
                        Id = v.BodyStyleKoppelTabelId, Style = v.BodyStyleStyle, StyleNld = v.BodyStyleStyleNld,
                        StyleEnu = v.BodyStyleStyleEnu, StyleGer = v.BodyStyleStyleGer, StyleFra = v.BodyStyleStyleFra,
                        StyleEsp = v.BodyStyleStyleEsp, StylePor = v.BodyStyleStylePor, StyleIta = v.BodyStyleStyleIta,
                        StylePol = v.BodyStyleStylePol, StyleCze = v.BodyStyleStyleCze, StyleSwe = v.BodyStyleStyleSwe,
                        StyleDan = v.BodyStyleStyleDan, StyleNor = v.BodyStyleStyleNor, StyleFin = v.BodyStyleStyleFin,
                        StyleHun = v.BodyStyleStyleHun, StyleHrv = v.BodyStyleStyleHrv, StyleHeb = v.BodyStyleStyleHeb,
                        StyleSlv = v.BodyStyleStyleSlv, StyleRus = v.BodyStyleStyleRus, StyleAra = v.BodyStyleStyleAra,
                        StyleUkr = v.BodyStyleStyleUkr
                    },
                    BodyStyleInfo = new BodyStyleInfoType
                    {
                        Id = v.BodyStyleInfoId, Info = v.BodyStyleInfoTypeInfo, InfoNld = v.BodyStyleInfoTypeInfoNld,
                        InfoEnu = v.BodyStyleInfoTypeInfoEnu, InfoGer = v.BodyStyleInfoTypeInfoGer, InfoFra = v.BodyStyleInfoTypeInfoFra,
                        InfoEsp = v.BodyStyleInfoTypeInfoEsp, InfoPor = v.BodyStyleInfoTypeInfoPor, InfoIta = v.BodyStyleInfoTypeInfoIta,
                        InfoPol = v.BodyStyleInfoTypeInfoPol, InfoCze = v.BodyStyleInfoTypeInfoCze, InfoSwe = v.BodyStyleInfoTypeInfoSwe,
                        InfoDan = v.BodyStyleInfoTypeInfoDan, InfoNor = v.BodyStyleInfoTypeInfoNor, InfoFin = v.BodyStyleInfoTypeInfoFin,
                        InfoHun = v.BodyStyleInfoTypeInfoHun, InfoHrv = v.BodyStyleInfoTypeInfoHrv, InfoHeb = v.BodyStyleInfoTypeInfoHeb,
                        InfoSlv = v.BodyStyleInfoTypeInfoSlv, InfoRus = v.BodyStyleInfoTypeInfoRus, InfoAra = v.BodyStyleInfoTypeInfoAra,
                        InfoUkr = v.BodyStyleInfoTypeInfoUkr
                    },
                    RooftopType = new RooftopType
                    {
                        Id = v.RooftopTypeId, Info = v.RooftopTypeInfo, InfoNld = v.RooftopTypeInfoNld,
                        InfoEnu = v.RooftopTypeInfoEnu, InfoGer = v.RooftopTypeInfoGer, InfoFra = v.RooftopTypeInfoFra,
                        InfoEsp = v.RooftopTypeInfoEsp, InfoPor = v.RooftopTypeInfoPor, InfoIta = v.RooftopTypeInfoIta,
                        InfoPol = v.RooftopTypeInfoPol, InfoCze = v.RooftopTypeInfoCze, InfoSwe = v.RooftopTypeInfoSwe,
                        InfoDan = v.RooftopTypeInfoDan, InfoNor = v.RooftopTypeInfoNor, InfoFin = v.RooftopTypeInfoFin,
                        InfoHun = v.RooftopTypeInfoHun, InfoHrv = v.RooftopTypeInfoHrv, InfoHeb = v.RooftopTypeInfoHeb,
                        InfoSlv = v.RooftopTypeInfoSlv, InfoRus = v.RooftopTypeInfoRus, InfoAra = v.RooftopTypeInfoAra,
                        InfoUkr = v.RooftopTypeInfoUkr
                    },
                    FuelType = new FuelType
                    {
                        Id = v.FuelTypeId, Type = v.FuelTypeType, TypeNld = v.FuelTypeTypeNld,
                        TypeEnu = v.FuelTypeTypeEnu, TypeGer = v.FuelTypeTypeGer, TypeFra = v.FuelTypeTypeFra,
                        TypeEsp = v.FuelTypeTypeEsp, TypePor = v.FuelTypeTypePor, TypeIta = v.FuelTypeTypeIta,
                        TypePol = v.FuelTypeTypePol, TypeCze = v.FuelTypeTypeCze, TypeSwe = v.FuelTypeTypeSwe,
                        TypeDan = v.FuelTypeTypeDan, TypeNor = v.FuelTypeTypeNor, TypeFin = v.FuelTypeTypeFin,
                        TypeHun = v.FuelTypeTypeHun, TypeHrv = v.FuelTypeTypeHrv, TypeHeb = v.FuelTypeTypeHeb,
                        TypeSlv = v.FuelTypeTypeSlv, TypeRus = v.FuelTypeTypeRus, TypeAra = v.FuelTypeTypeAra,
                        TypeUkr = v.FuelTypeTypeUkr
                    },
                    VehicleType = new VehicleTypeInfo
                    {
                        VehicleType = (VehicleType)v.VehicleVehicleType, TypeNld = v.VehicleTypeTypeNld,
                        TypeEnu = v.VehicleTypeTypeEnu, TypeGer = v.VehicleTypeTypeGer, TypeFra = v.VehicleTypeTypeFra,
                        TypeEsp = v.VehicleTypeTypeEsp, TypePor = v.VehicleTypeTypePor, TypeIta = v.VehicleTypeTypeIta,
                        TypePol = v.VehicleTypeTypePol, TypeCze = v.VehicleTypeTypeCze, TypeSwe = v.VehicleTypeTypeSwe,
                        TypeDan = v.VehicleTypeTypeDan, TypeNor = v.VehicleTypeTypeNor, TypeFin = v.VehicleTypeTypeFin,
                        TypeHun = v.VehicleTypeTypeHun, TypeHrv = v.VehicleTypeTypeHrv, TypeHeb = v.VehicleTypeTypeHeb,
                        TypeSlv = v.VehicleTypeTypeSlv, TypeRus = v.VehicleTypeTypeRus, TypeAra = v.VehicleTypeTypeAra,
                        TypeUkr = v.VehicleTypeTypeUkr
                    },
                    ModelYear = new ModelYearType
                    {
                        VehicleId = v.VehicleId, GraphicId = v.VehicleGraphicId, RecordId = v.VehicleRecId,
                        StartYear = (ushort)Convert.ToInt32(v.StartYearYear), EndYear = (ushort)Convert.ToInt32(v.EndYearYear),
                        StartMonth = (byte)Convert.ToInt32(v.StartMonthMonthNr), EndMonth = (byte)Convert.ToInt32(v.EndMonthMonthNr)
                    },
                    Graphic = new GraphicType
                    {
                        GraphicId = v.VehicleGraphicId, VehicleRecordId = v.VehicleRecId, FileNumber = v.GraphicVehicleFileNr,
                        UpdateVersion = v.GraphicUpdVersion, ReleaseVersion = v.GraphicReleaseVersion,
                        UpdatePackage = v.GraphicUpdPackage, Components = v.GraphicComponents
                    },
                    DatabaseRegion = (DatabaseRegion)v.VehicleRegionId
                }),
            dbContext.OemNumberView.Select(v => new OemNumberView { VehicleRecordId = v.VehicleRecordId, DatNumber = v.DatNumber }),
            dbContext.QrCodeView.Select(v => new QrCodeView { VehicleRecordId = v.VehicleRecordId, QrCode = v.QrCode }),
            dbContext.TranslationTextAttView.Select(v => new TranslationTextAttView
            {
                Id = v.Id, TextEnu = v.TextEnu, TextNld = v.TextNld, TextGer = v.TextGer,
                TextFra = v.TextFra, TextEsp = v.TextEsp, TextPor = v.TextPor, TextIta = v.TextIta,
                TextPol = v.TextPol, TextCze = v.TextCze, TextSwe = v.TextSwe, TextDan = v.TextDan,
                TextNor = v.TextNor, TextFin = v.TextFin, TextHun = v.TextHun, TextHrv = v.TextHrv,
                TextHeb = v.TextHeb, TextSlv = v.TextSlv, TextRus = v.TextRus, TextAra = v.TextAra,
                TextUkr = v.TextUkr
            }),
            dbContext.TranslationTextStdView.Select(v => new TranslationTextStdView
            {
                Id = v.Id, TextEnu = v.TextEnu, TextNld = v.TextNld, TextGer = v.TextGer,
                TextFra = v.TextFra, TextEsp = v.TextEsp, TextPor = v.TextPor, TextIta = v.TextIta,
                TextPol = v.TextPol, TextCze = v.TextCze, TextSwe = v.TextSwe, TextDan = v.TextDan,
                TextNor = v.TextNor, TextFin = v.TextFin, TextHun = v.TextHun, TextHrv = v.TextHrv,
                TextHeb = v.TextHeb, TextSlv = v.TextSlv, TextRus = v.TextRus, TextAra = v.TextAra,
                TextUkr = v.TextUkr
            }),
            dbContext.DatabaseHistoryView.Select(v => new DatabaseHistoryView { Id = v.Id, ReleaseName = v.ReleaseName }))
    {
    }
}
