/*
 * Builds an Entity Framework Core model over a fixed relational schema: one DbContext exposes a
 * DbSet per entity class, and OnModelCreating binds each class to a snake_case table or a named
 * view, column by column. All twenty-two table-mapped types take ids that the database never
 * generates, and most also get named indexes. The six view-mapped types are keyless, so they can
 * only be read through queries. OnModelCreating configures no relationships, so id columns naming
 * other tables hold plain values and any join must be written in the query. EF Core builds this
 * model once per context type and caches it for every later instance.
 */
using System;
using Qualara.NorlaTo.Dal.DbModels;
using Microsoft.EntityFrameworkCore;

namespace Qualara.NorlaTo.Dal;

/// <summary>
/// Derives from DbContext, so an instance tracks table rows it has loaded and writes changes back
/// only when SaveChanges is called. Like any DbContext, one instance is not meant for use from
/// several threads at the same time. All data access goes through the internal DbSet properties
/// below, so only code in this assembly can query them directly.
/// </summary>
public class qualara_selectionContext : DbContext
{
    /// <summary>
    /// Builds a context with no options. This class does not override OnConfiguring, so a context
    /// made this way has no database provider unless a derived class overrides OnConfiguring. EF
    /// Core throws InvalidOperationException the first time such a context runs a query.
    /// </summary>
    public qualara_selectionContext()
    {
    }

    /// <summary>
    /// Takes options built by the caller that carry the provider and connection settings. The
    /// generic parameter ties the options to this context type, so options built for a different
    /// DbContext do not fit here.
    /// </summary>
    public qualara_selectionContext(DbContextOptions<qualara_selectionContext> options)
        : base(options)
    {
    }

    /// <summary>
    /// Each set is internal, so code outside this assembly cannot query it, and virtual, so a
    /// derived class or a test double can replace it. Every entity type is also registered
    /// explicitly in OnModelCreating, so its table or view mapping does not rest on these
    /// properties alone.
    /// </summary>
    internal virtual DbSet<BodyStyle> BodyStyle { get; set; }

    internal virtual DbSet<BodyStyleInfo> BodyStyleInfo { get; set; }

    /// <summary>
    /// BodyStyles and BodyStyle are different entity types mapped to different tables, body_styles
    /// and body_style. Pick the set by the table you need, not by the singular or plural spelling.
    /// </summary>
    internal virtual DbSet<BodyStyles> BodyStyles { get; set; }

    internal virtual DbSet<CrossLink> CrossLink { get; set; }

    /// <summary>
    /// Keyless set mapped to a view. Queries return untracked rows, and adding, updating or
    /// removing instances through it fails, because EF Core cannot track or save a type that has no
    /// key.
    /// </summary>
    internal virtual DbSet<OemNumberView> OemNumberView { get; set; }

    /// <summary>
    /// One read of this view returns columns whose prefixes match several entities below, such as
    /// Make_, Model_, FuelType_ and StartYear_. This context configures no relationships, so
    /// getting the same combination from the tables would take explicit joins in LINQ.
    /// </summary>
    internal virtual DbSet<QualaraVehicleSelectionView> QualaraVehicleSelectionView { get; set; }

    internal virtual DbSet<DatabaseHistoryView> DatabaseHistoryView { get; set; }

    internal virtual DbSet<ExtraModelInfo> ExtraModelInfo { get; set; }

    internal virtual DbSet<FuelTypes> FuelTypes { get; set; }

    internal virtual DbSet<Graphics> Graphics { get; set; }

    internal virtual DbSet<Makes> Makes { get; set; }

    internal virtual DbSet<ModelInfo> ModelInfo { get; set; }

    internal virtual DbSet<Models> Models { get; set; }

    internal virtual DbSet<Months> Months { get; set; }

    internal virtual DbSet<QrCodeView> QrCodeView { get; set; }

    internal virtual DbSet<QrCodes> QrCodes { get; set; }

    internal virtual DbSet<Regions> Regions { get; set; }

    internal virtual DbSet<RoofInfoTypes> RoofInfoTypes { get; set; }

    internal virtual DbSet<StyleInfoTypes> StyleInfoTypes { get; set; }

    internal virtual DbSet<TransTextAtt> TransTextAtt { get; set; }

    internal virtual DbSet<TransTextStd> TransTextStd { get; set; }

    /// <summary>
    /// Keyless, read-only set whose view name resembles the trans_text_att table. No link between
    /// the two is set up here, so writes are only possible through the table-mapped TransTextAtt
    /// set.
    /// </summary>
    internal virtual DbSet<TranslationTextAttView> TranslationTextAttView { get; set; }

    internal virtual DbSet<TranslationTextStdView> TranslationTextStdView { get; set; }

    internal virtual DbSet<VehicleLength> VehicleLength { get; set; }

    internal virtual DbSet<VehicleTypes> VehicleTypes { get; set; }

    /// <summary>
    /// The widest table-mapped entity. Its columns for makes, models, years, months and style types
    /// are plain values, because no relationship is configured, and ten of them get indexes in
    /// OnModelCreating.
    /// </summary>
    internal virtual DbSet<Vehicles> Vehicles { get; set; }

    internal virtual DbSet<VersionHistory> VersionHistory { get; set; }

    internal virtual DbSet<Years> Years { get; set; }

    /// <summary>
    /// EF Core calls this when it first builds the model for this context type. The result is
    /// cached and reused by every later instance, so an edit here takes effect only in a new
    /// process. Each Entity call configures one type: ToTable or ToView picks the database object,
    /// HasColumnName binds a property to the database's snake_case or prefixed column, and HasIndex
    /// declares an index. A property not named here falls back to EF Core's convention, which uses
    /// the property name itself as the column name.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<BodyStyle>(entity =>
        {
            entity.ToTable("body_style");

            // Unique index on Id, named body_style_id. Index calls only shape a schema created
            // from this model, for example by migrations or EnsureCreated. They change no query
            // SQL, and against an existing database, uniqueness depends on what that database
            // itself defines.
            entity.HasIndex(e => e.Id, "body_style_id").IsUnique();

            // Non-unique index on BodyStyleId, so many body_style rows may share one value. For
            // example, ten rows may all have BodyStyleId 3, and a filter on 3 can still use this
            // index.
            entity.HasIndex(e => e.BodyStyleId, "bodystyle_bodystyles_idx");

            // ValueGeneratedNever makes EF Core insert the Id already set on the object instead of
            // waiting for the database to produce one. A new entity left at the type's default Id
            // is inserted with that default. A second such entity added to the same context
            // clashes with the first when EF Core starts tracking it.
            entity.Property(e => e.Id)
                .ValueGeneratedNever()
                .HasColumnName("id");
            entity.Property(e => e.BodyStyleId).HasColumnName("body_style_id");
            // ExtraModelInfoIdp is stored as a plain value. OnModelCreating sets up no
            // relationship, so any row it refers to must be fetched with an explicit join or a
            // second query.
            entity.Property(e => e.ExtraModelInfoIdp).HasColumnName("extra_model_info_idp");
        });

        modelBuilder.Entity<BodyStyleInfo>(entity =>
        {
            entity.ToTable("body_style_info");

            // This unique index covers the pair (Id, Info). On its own it allows rows such as (5,
            // "x") and (5, "y") and rejects only a repeat of both values together.
            entity.HasIndex(e => new { e.Id, e.Info }, "body_style_info_id").IsUnique();

            // Separate index on Info alone. The composite index above leads with Id, so it helps
            // little with filters on Info; this one has Info as its leading column and can serve
            // them.
            entity.HasIndex(e => e.Info, "bodystyleinfo_styles_info_idx");

            entity.Property(e => e.Id)
                .ValueGeneratedNever()
                .HasColumnName("id");
            entity.Property(e => e.BodyStyleIdp).HasColumnName("body_style_idp");
            entity.Property(e => e.Info).HasColumnName("info");
        });

        // body_styles holds an unsuffixed Style column plus twenty suffixed ones, twenty-one text
        // columns in all. A suffixed property left out of this block would map by convention to a
        // column with the property's own name, such as StyleXyz instead of style_xyz, and queries
        // fail if the table has no such column. The same suffix set repeats in fuel_types,
        // regions, roof_info_types, style_info_types, vehicle_types and the two translation
        // tables.
        modelBuilder.Entity<BodyStyles>(entity =>
        {
            entity.ToTable("body_styles");

            entity.HasIndex(e => e.Id, "body_styles_id").IsUnique();

            entity.Property(e => e.Id)
                .ValueGeneratedNever()
                .HasColumnName("id");
            entity.Property(e => e.Style).HasColumnName("style");
            entity.Property(e => e.StyleAra).HasColumnName("style_ara");
            entity.Property(e => e.StyleCze).HasColumnName("style_cze");
            entity.Property(e => e.StyleDan).HasColumnName("style_dan");
            entity.Property(e => e.StyleEnu).HasColumnName("style_enu");
            entity.Property(e => e.StyleEsp).HasColumnName("style_esp");
            entity.Property(e => e.StyleFin).HasColumnName("style_fin");
            entity.Property(e => e.StyleFra).HasColumnName("style_fra");
            entity.Property(e => e.StyleGer).HasColumnName("style_ger");
            entity.Property(e => e.StyleHeb).HasColumnName("style_heb");
            entity.Property(e => e.StyleHrv).HasColumnName("style_hrv");
            entity.Property(e => e.StyleHun).HasColumnName("style_hun");
            entity.Property(e => e.StyleIta).HasColumnName("style_ita");
            entity.Property(e => e.StyleNld).HasColumnName("style_nld");
            entity.Property(e => e.StyleNor).HasColumnName("style_nor");
            entity.Property(e => e.StylePol).HasColumnName("style_pol");
            entity.Property(e => e.StylePor).HasColumnName("style_por");
            entity.Property(e => e.StyleRus).HasColumnName("style_rus");
            entity.Property(e => e.StyleSlv).HasColumnName("style_slv");
            entity.Property(e => e.StyleSwe).HasColumnName("style_swe");
            entity.Property(e => e.StyleUkr).HasColumnName("style_ukr");
        });

        // cross_link declares no index here, so filters on DatNr or RecId rely entirely on
        // whatever indexes the database has of its own.
        modelBuilder.Entity<CrossLink>(entity =>
        {
            entity.ToTable("cross_link");

            entity.Property(e => e.Id)
                .ValueGeneratedNever()
                .HasColumnName("id");
            // RecId also appears in qr_codes and in vehicles; of the three, only vehicles declares
            // an index on it (vehicles_recid_idx).
            entity.Property(e => e.DatNr).HasColumnName("dat_nr");
            entity.Property(e => e.RecId).HasColumnName("rec_id");
        });

        modelBuilder.Entity<OemNumberView>(entity =>
        {
            // Nothing is renamed for this view, so EF Core expects a view column named exactly
            // like each property of OemNumberView. Renaming a column in the database makes queries
            // on this set fail.
            entity
                .HasNoKey()
                .ToView("OemNumberView");
        });

        modelBuilder.Entity<QualaraVehicleSelectionView>(entity =>
        {
            // Keyless, so EF Core materializes each view row as a new object. Two identical rows
            // come back as two separate instances with equal values, and no identity resolution
            // merges them.
            entity
                .HasNoKey()
                .ToView("QualaraVehicleSelectionView");

            // View columns follow a Prefix_Column pattern, and each property is that name without
            // the underscore. For example, BodyStyleInfoTypeInfoAra reads column
            // BodyStyleInfoType_InfoAra. The unsuffixed Info column and the twenty suffixed ones
            // use the same suffixes as the Info properties of style_info_types.
            entity.Property(e => e.BodyStyleInfoId).HasColumnName("BodyStyleInfo_Id");
            entity.Property(e => e.BodyStyleInfoTypeInfo).HasColumnName("BodyStyleInfoType_Info");
            entity.Property(e => e.BodyStyleInfoTypeInfoAra).HasColumnName("BodyStyleInfoType_InfoAra");
            entity.Property(e => e.BodyStyleInfoTypeInfoCze).HasColumnName("BodyStyleInfoType_InfoCze");
            entity.Property(e => e.BodyStyleInfoTypeInfoDan).HasColumnName("BodyStyleInfoType_InfoDan");
            entity.Property(e => e.BodyStyleInfoTypeInfoEnu).HasColumnName("BodyStyleInfoType_InfoEnu");
            entity.Property(e => e.BodyStyleInfoTypeInfoEsp).HasColumnName("BodyStyleInfoType_InfoEsp");
            entity.Property(e => e.BodyStyleInfoTypeInfoFin).HasColumnName("BodyStyleInfoType_InfoFin");
            entity.Property(e => e.BodyStyleInfoTypeInfoFra).HasColumnName("BodyStyleInfoType_InfoFra");
            entity.Property(e => e.BodyStyleInfoTypeInfoGer).HasColumnName("BodyStyleInfoType_InfoGer");
            entity.Property(e => e.BodyStyleInfoTypeInfoHeb).HasColumnName("BodyStyleInfoType_InfoHeb");
            entity.Property(e => e.BodyStyleInfoTypeInfoHrv).HasColumnName("BodyStyleInfoType_InfoHrv");
            entity.Property(e => e.BodyStyleInfoTypeInfoHun).HasColumnName("BodyStyleInfoType_InfoHun");
            entity.Property(e => e.BodyStyleInfoTypeInfoIta).HasColumnName("BodyStyleInfoType_InfoIta");
            entity.Property(e => e.BodyStyleInfoTypeInfoNld).HasColumnName("BodyStyleInfoType_InfoNld");
            entity.Property(e => e.BodyStyleInfoTypeInfoNor).HasColumnName("BodyStyleInfoType_InfoNor");
            entity.Property(e => e.BodyStyleInfoTypeInfoPol).HasColumnName("BodyStyleInfoType_InfoPol");
            entity.Property(e => e.BodyStyleInfoTypeInfoPor).HasColumnName("BodyStyleInfoType_InfoPor");
            entity.Property(e => e.BodyStyleInfoTypeInfoRus).HasColumnName("BodyStyleInfoType_InfoRus");
            entity.Property(e => e.BodyStyleInfoTypeInfoSlv).HasColumnName("BodyStyleInfoType_InfoSlv");
            entity.Property(e => e.BodyStyleInfoTypeInfoSwe).HasColumnName("BodyStyleInfoType_InfoSwe");
            entity.Property(e => e.BodyStyleInfoTypeInfoUkr).HasColumnName("BodyStyleInfoType_InfoUkr");
            // This property keeps the view's column spelling, minus the underscore, like every
            // other property in this block.
            entity.Property(e => e.BodyStyleKoppelTabelId).HasColumnName("BodyStyleKoppelTabel_Id");
            entity.Property(e => e.BodyStyleStyle).HasColumnName("BodyStyle_Style");
            entity.Property(e => e.BodyStyleStyleAra).HasColumnName("BodyStyle_StyleAra");
            entity.Property(e => e.BodyStyleStyleCze).HasColumnName("BodyStyle_StyleCze");
            entity.Property(e => e.BodyStyleStyleDan).HasColumnName("BodyStyle_StyleDan");
            entity.Property(e => e.BodyStyleStyleEnu).HasColumnName("BodyStyle_StyleEnu");
            entity.Property(e => e.BodyStyleStyleEsp).HasColumnName("BodyStyle_StyleEsp");
            entity.Property(e => e.BodyStyleStyleFin).HasColumnName("BodyStyle_StyleFin");
            entity.Property(e => e.BodyStyleStyleFra).HasColumnName("BodyStyle_StyleFra");
            entity.Property(e => e.BodyStyleStyleGer).HasColumnName("BodyStyle_StyleGer");
            entity.Property(e => e.BodyStyleStyleHeb).HasColumnName("BodyStyle_StyleHeb");
            entity.Property(e => e.BodyStyleStyleHrv).HasColumnName("BodyStyle_StyleHrv");
            entity.Property(e => e.BodyStyleStyleHun).HasColumnName("BodyStyle_StyleHun");
            entity.Property(e => e.BodyStyleStyleIta).HasColumnName("BodyStyle_StyleIta");
            entity.Property(e => e.BodyStyleStyleNld).HasColumnName("BodyStyle_StyleNld");
            entity.Property(e => e.BodyStyleStyleNor).HasColumnName("BodyStyle_StyleNor");
            entity.Property(e => e.BodyStyleStylePol).HasColumnName("BodyStyle_StylePol");
            entity.Property(e => e.BodyStyleStylePor).HasColumnName("BodyStyle_StylePor");
            entity.Property(e => e.BodyStyleStyleRus).HasColumnName("BodyStyle_StyleRus");
            entity.Property(e => e.BodyStyleStyleSlv).HasColumnName("BodyStyle_StyleSlv");
            entity.Property(e => e.BodyStyleStyleSwe).HasColumnName("BodyStyle_StyleSwe");
            entity.Property(e => e.BodyStyleStyleUkr).HasColumnName("BodyStyle_StyleUkr");
            // Display make columns sit beside Make_Id and Make_Make, so one row can carry two make
            // values. The vehicles table likewise stores display_make_id next to make_id.
            entity.Property(e => e.DisplayMakeId).HasColumnName("DisplayMake_Id");
            entity.Property(e => e.DisplayMakeName).HasColumnName("DisplayMake_Name");
            // Start and end come as separate month-number and year columns, not as one date.
            // Comparing two points needs both values: the year decides first and the month only
            // breaks ties. For example, 3/2015 is before 1/2016 because 2015 < 2016, even though 3
            // > 1.
            entity.Property(e => e.EndMonthMonthNr).HasColumnName("EndMonth_MonthNr");
            entity.Property(e => e.EndYearYear).HasColumnName("EndYear_Year");
            entity.Property(e => e.ExtraModelInfoId).HasColumnName("ExtraModelInfo_Id");
            entity.Property(e => e.ExtraModelInfoInfo).HasColumnName("ExtraModelInfo_Info");
            entity.Property(e => e.FuelTypeId).HasColumnName("FuelType_Id");
            entity.Property(e => e.FuelTypeType).HasColumnName("FuelType_Type");
            entity.Property(e => e.FuelTypeTypeAra).HasColumnName("FuelType_TypeAra");
            entity.Property(e => e.FuelTypeTypeCze).HasColumnName("FuelType_TypeCze");
            entity.Property(e => e.FuelTypeTypeDan).HasColumnName("FuelType_TypeDan");
            entity.Property(e => e.FuelTypeTypeEnu).HasColumnName("FuelType_TypeEnu");
            entity.Property(e => e.FuelTypeTypeEsp).HasColumnName("FuelType_TypeEsp");
            entity.Property(e => e.FuelTypeTypeFin).HasColumnName("FuelType_TypeFin");
            entity.Property(e => e.FuelTypeTypeFra).HasColumnName("FuelType_TypeFra");
            entity.Property(e => e.FuelTypeTypeGer).HasColumnName("FuelType_TypeGer");
            entity.Property(e => e.FuelTypeTypeHeb).HasColumnName("FuelType_TypeHeb");
            entity.Property(e => e.FuelTypeTypeHrv).HasColumnName("FuelType_TypeHrv");
            entity.Property(e => e.FuelTypeTypeHun).HasColumnName("FuelType_TypeHun");
            entity.Property(e => e.FuelTypeTypeIta).HasColumnName("FuelType_TypeIta");
            entity.Property(e => e.FuelTypeTypeNld).HasColumnName("FuelType_TypeNld");
            entity.Property(e => e.FuelTypeTypeNor).HasColumnName("FuelType_TypeNor");
            entity.Property(e => e.FuelTypeTypePol).HasColumnName("FuelType_TypePol");
            entity.Property(e => e.FuelTypeTypePor).HasColumnName("FuelType_TypePor");
            entity.Property(e => e.FuelTypeTypeRus).HasColumnName("FuelType_TypeRus");
            entity.Property(e => e.FuelTypeTypeSlv).HasColumnName("FuelType_TypeSlv");
            entity.Property(e => e.FuelTypeTypeSwe).HasColumnName("FuelType_TypeSwe");
            entity.Property(e => e.FuelTypeTypeUkr).HasColumnName("FuelType_TypeUkr");
            // These columns match the graphics table by name, except that the view's release
            // column is Graphic_Release_Version while the table's column is release.
            entity.Property(e => e.GraphicComponents).HasColumnName("Graphic_Components");
            entity.Property(e => e.GraphicReleaseVersion).HasColumnName("Graphic_Release_Version");
            entity.Property(e => e.GraphicUpdPackage).HasColumnName("Graphic_UpdPackage");
            entity.Property(e => e.GraphicUpdVersion).HasColumnName("Graphic_UpdVersion");
            entity.Property(e => e.GraphicVehicleFileNr).HasColumnName("Graphic_VehicleFileNr");
            entity.Property(e => e.MakeId).HasColumnName("Make_Id");
            entity.Property(e => e.MakeMake).HasColumnName("Make_Make");
            entity.Property(e => e.ModelId).HasColumnName("Model_Id");
            entity.Property(e => e.ModelInfoId).HasColumnName("ModelInfo_Id");
            entity.Property(e => e.ModelInfoInfo).HasColumnName("ModelInfo_Info");
            entity.Property(e => e.ModelModel).HasColumnName("Model_Model");
            entity.Property(e => e.RooftopTypeId).HasColumnName("RooftopType_Id");
            entity.Property(e => e.RooftopTypeInfo).HasColumnName("RooftopType_Info");
            entity.Property(e => e.RooftopTypeInfoAra).HasColumnName("RooftopType_InfoAra");
            entity.Property(e => e.RooftopTypeInfoCze).HasColumnName("RooftopType_InfoCze");
            entity.Property(e => e.RooftopTypeInfoDan).HasColumnName("RooftopType_InfoDan");
            entity.Property(e => e.RooftopTypeInfoEnu).HasColumnName("RooftopType_InfoEnu");
            entity.Property(e => e.RooftopTypeInfoEsp).HasColumnName("RooftopType_InfoEsp");
            entity.Property(e => e.RooftopTypeInfoFin).HasColumnName("RooftopType_InfoFin");
            entity.Property(e => e.RooftopTypeInfoFra).HasColumnName("RooftopType_InfoFra");
            entity.Property(e => e.RooftopTypeInfoGer).HasColumnName("RooftopType_InfoGer");
            entity.Property(e => e.RooftopTypeInfoHeb).HasColumnName("RooftopType_InfoHeb");
            entity.Property(e => e.RooftopTypeInfoHrv).HasColumnName("RooftopType_InfoHrv");
            entity.Property(e => e.RooftopTypeInfoHun).HasColumnName("RooftopType_InfoHun");
            entity.Property(e => e.RooftopTypeInfoIta).HasColumnName("RooftopType_InfoIta");
            entity.Property(e => e.RooftopTypeInfoNld).HasColumnName("RooftopType_InfoNld");
            entity.Property(e => e.RooftopTypeInfoNor).HasColumnName("RooftopType_InfoNor");
            entity.Property(e => e.RooftopTypeInfoPol).HasColumnName("RooftopType_InfoPol");
            entity.Property(e => e.RooftopTypeInfoPor).HasColumnName("RooftopType_InfoPor");
            entity.Property(e => e.RooftopTypeInfoRus).HasColumnName("RooftopType_InfoRus");
            entity.Property(e => e.RooftopTypeInfoSlv).HasColumnName("RooftopType_InfoSlv");
            entity.Property(e => e.RooftopTypeInfoSwe).HasColumnName("RooftopType_InfoSwe");
            entity.Property(e => e.RooftopTypeInfoUkr).HasColumnName("RooftopType_InfoUkr");
            entity.Property(e => e.StartMonthMonthNr).HasColumnName("StartMonth_MonthNr");
            entity.Property(e => e.StartYearYear).HasColumnName("StartYear_Year");
            // Vehicle_RecId shares its name with the rec_id column of vehicles, which is indexed
            // there; a match on this view column gets no index from this model.
            entity.Property(e => e.VehicleGraphicId).HasColumnName("Vehicle_GraphicId");
            entity.Property(e => e.VehicleId).HasColumnName("Vehicle_Id");
            entity.Property(e => e.VehicleRecId).HasColumnName("Vehicle_RecId");
            entity.Property(e => e.VehicleRegionId).HasColumnName("Vehicle_RegionId");
            // Only the twenty suffixed VehicleType_ text columns are mapped here.
            // Vehicle_VehicleType, mapped below, is the remaining vehicle-type column.
            entity.Property(e => e.VehicleTypeTypeAra).HasColumnName("VehicleType_TypeAra");
            entity.Property(e => e.VehicleTypeTypeCze).HasColumnName("VehicleType_TypeCze");
            entity.Property(e => e.VehicleTypeTypeDan).HasColumnName("VehicleType_TypeDan");
            entity.Property(e => e.VehicleTypeTypeEnu).HasColumnName("VehicleType_TypeEnu");
            entity.Property(e => e.VehicleTypeTypeEsp).HasColumnName("VehicleType_TypeEsp");
            entity.Property(e => e.VehicleTypeTypeFin).HasColumnName("VehicleType_TypeFin");
            entity.Property(e => e.VehicleTypeTypeFra).HasColumnName("VehicleType_TypeFra");
            entity.Property(e => e.VehicleTypeTypeGer).HasColumnName("VehicleType_TypeGer");
            entity.Property(e => e.VehicleTypeTypeHeb).HasColumnName("VehicleType_TypeHeb");
            entity.Property(e => e.VehicleTypeTypeHrv).HasColumnName("VehicleType_TypeHrv");
            entity.Property(e => e.VehicleTypeTypeHun).HasColumnName("VehicleType_TypeHun");
            entity.Property(e => e.VehicleTypeTypeIta).HasColumnName("VehicleType_TypeIta");
            entity.Property(e => e.VehicleTypeTypeNld).HasColumnName("VehicleType_TypeNld");
            entity.Property(e => e.VehicleTypeTypeNor).HasColumnName("VehicleType_TypeNor");
            entity.Property(e => e.VehicleTypeTypePol).HasColumnName("VehicleType_TypePol");
            entity.Property(e => e.VehicleTypeTypePor).HasColumnName("VehicleType_TypePor");
            entity.Property(e => e.VehicleTypeTypeRus).HasColumnName("VehicleType_TypeRus");
            entity.Property(e => e.VehicleTypeTypeSlv).HasColumnName("VehicleType_TypeSlv");
            entity.Property(e => e.VehicleTypeTypeSwe).HasColumnName("VehicleType_TypeSwe");
            entity.Property(e => e.VehicleTypeTypeUkr).HasColumnName("VehicleType_TypeUkr");
            // Like every view column in this block, a rename in the database must be mirrored
            // here, or queries on the whole view fail on the missing column.
            entity.Property(e => e.VehicleVehicleType).HasColumnName("Vehicle_VehicleType");
        });

        // Keyless and read-only like the other views. No column is renamed, so each property must
        // match a view column by its exact name.
        modelBuilder.Entity<DatabaseHistoryView>(entity =>
        {
            entity
                .HasNoKey()
                .ToView("DatabaseHistoryView");
        });

        modelBuilder.Entity<ExtraModelInfo>(entity =>
        {
            entity.ToTable("extra_model_info");

            // The index is named extra_model_id, which is not the table name extra_model_info. Use
            // this exact string when comparing against the database's own index list.
            entity.HasIndex(e => e.Id, "extra_model_id").IsUnique();

            entity.Property(e => e.Id)
                .ValueGeneratedNever()
                .HasColumnName("id");
            entity.Property(e => e.Info).HasColumnName("info");
            // ModelInfoIdp has no index and no configured relationship; resolving it takes an
            // explicit join.
            entity.Property(e => e.ModelInfoIdp).HasColumnName("model_info_idp");
        });

        // fuel_types declares no index, not even on Id. Its Type columns use the same
        // unsuffixed-plus-twenty-suffixes layout as vehicle_types.
        modelBuilder.Entity<FuelTypes>(entity =>
        {
            entity.ToTable("fuel_types");

            entity.Property(e => e.Id)
                .ValueGeneratedNever()
                .HasColumnName("id");
            entity.Property(e => e.Type).HasColumnName("type");
            entity.Property(e => e.TypeAra).HasColumnName("type_ara");
            entity.Property(e => e.TypeCze).HasColumnName("type_cze");
            entity.Property(e => e.TypeDan).HasColumnName("type_dan");
            entity.Property(e => e.TypeEnu).HasColumnName("type_enu");
            entity.Property(e => e.TypeEsp).HasColumnName("type_esp");
            entity.Property(e => e.TypeFin).HasColumnName("type_fin");
            entity.Property(e => e.TypeFra).HasColumnName("type_fra");
            entity.Property(e => e.TypeGer).HasColumnName("type_ger");
            entity.Property(e => e.TypeHeb).HasColumnName("type_heb");
            entity.Property(e => e.TypeHrv).HasColumnName("type_hrv");
            entity.Property(e => e.TypeHun).HasColumnName("type_hun");
            entity.Property(e => e.TypeIta).HasColumnName("type_ita");
            entity.Property(e => e.TypeNld).HasColumnName("type_nld");
            entity.Property(e => e.TypeNor).HasColumnName("type_nor");
            entity.Property(e => e.TypePol).HasColumnName("type_pol");
            entity.Property(e => e.TypePor).HasColumnName("type_por");
            entity.Property(e => e.TypeRus).HasColumnName("type_rus");
            entity.Property(e => e.TypeSlv).HasColumnName("type_slv");
            entity.Property(e => e.TypeSwe).HasColumnName("type_swe");
            entity.Property(e => e.TypeUkr).HasColumnName("type_ukr");
        });

        modelBuilder.Entity<Graphics>(entity =>
        {
            entity.ToTable("graphics");

            entity.HasIndex(e => e.Id, "graphics_id").IsUnique();

            entity.Property(e => e.Id)
                .ValueGeneratedNever()
                .HasColumnName("id");
            entity.Property(e => e.Components).HasColumnName("components");
            entity.Property(e => e.Release).HasColumnName("release");
            entity.Property(e => e.UpdPackage).HasColumnName("upd_package");
            entity.Property(e => e.UpdVersion).HasColumnName("upd_version");
            entity.Property(e => e.VehicleFileNr).HasColumnName("vehicle_file_nr");
        });

        // makes declares a unique index only on Id; filters on Code or Make get no index from this
        // model.
        modelBuilder.Entity<Makes>(entity =>
        {
            entity.ToTable("makes");

            entity.HasIndex(e => e.Id, "makes_id").IsUnique();

            entity.Property(e => e.Id)
                .ValueGeneratedNever()
                .HasColumnName("id");
            entity.Property(e => e.Code).HasColumnName("code");
            entity.Property(e => e.Make).HasColumnName("make");
        });

        modelBuilder.Entity<ModelInfo>(entity =>
        {
            entity.ToTable("model_info");

            entity.HasIndex(e => e.Id, "model_info_id").IsUnique();

            entity.Property(e => e.Id)
                .ValueGeneratedNever()
                .HasColumnName("id");
            entity.Property(e => e.Info).HasColumnName("info");
            entity.Property(e => e.ModelIdp).HasColumnName("model_idp");
        });

        // models keeps MakeIdp beside Model. No index is declared on MakeIdp, so a filter on it
        // can use only an index the database defines itself.
        modelBuilder.Entity<Models>(entity =>
        {
            entity.ToTable("models");

            entity.HasIndex(e => e.Id, "models_id").IsUnique();

            entity.Property(e => e.Id)
                .ValueGeneratedNever()
                .HasColumnName("id");
            entity.Property(e => e.MakeIdp).HasColumnName("make_idp");
            entity.Property(e => e.Model).HasColumnName("model");
        });

        modelBuilder.Entity<Months>(entity =>
        {
            entity.ToTable("months");

            entity.HasIndex(e => e.Id, "months_id").IsUnique();

            entity.Property(e => e.Id)
                .ValueGeneratedNever()
                .HasColumnName("id");
            // The selection view exposes only the number form of months (StartMonth_MonthNr,
            // EndMonth_MonthNr). Values read from the view should therefore be compared with
            // MonthNr, not with Month.
            entity.Property(e => e.Month).HasColumnName("month");
            entity.Property(e => e.MonthNr).HasColumnName("month_nr");
        });

        // Keyless view set; reads return untracked rows, and a view column renamed in the database
        // breaks every query on it.
        modelBuilder.Entity<QrCodeView>(entity =>
        {
            entity
                .HasNoKey()
                .ToView("QrCodeView");
        });

        // qr_codes declares no index, so this model puts no limit on how many rows share one RecId
        // and gives no index for looking them up.
        modelBuilder.Entity<QrCodes>(entity =>
        {
            entity.ToTable("qr_codes");

            entity.Property(e => e.Id)
                .ValueGeneratedNever()
                .HasColumnName("id");
            entity.Property(e => e.QrCode).HasColumnName("qr_code");
            entity.Property(e => e.RecId).HasColumnName("rec_id");
        });

        // regions uses the same twenty-one-column text layout as body_styles, with a unique index
        // on Id only.
        modelBuilder.Entity<Regions>(entity =>
        {
            entity.ToTable("regions");

            entity.HasIndex(e => e.Id, "regions_id").IsUnique();

            entity.Property(e => e.Id)
                .ValueGeneratedNever()
                .HasColumnName("id");
            entity.Property(e => e.Region).HasColumnName("region");
            entity.Property(e => e.RegionAra).HasColumnName("region_ara");
            entity.Property(e => e.RegionCze).HasColumnName("region_cze");
            entity.Property(e => e.RegionDan).HasColumnName("region_dan");
            entity.Property(e => e.RegionEnu).HasColumnName("region_enu");
            entity.Property(e => e.RegionEsp).HasColumnName("region_esp");
            entity.Property(e => e.RegionFin).HasColumnName("region_fin");
            entity.Property(e => e.RegionFra).HasColumnName("region_fra");
            entity.Property(e => e.RegionGer).HasColumnName("region_ger");
            entity.Property(e => e.RegionHeb).HasColumnName("region_heb");
            entity.Property(e => e.RegionHrv).HasColumnName("region_hrv");
            entity.Property(e => e.RegionHun).HasColumnName("region_hun");
            entity.Property(e => e.RegionIta).HasColumnName("region_ita");
            entity.Property(e => e.RegionNld).HasColumnName("region_nld");
            entity.Property(e => e.RegionNor).HasColumnName("region_nor");
            entity.Property(e => e.RegionPol).HasColumnName("region_pol");
            entity.Property(e => e.RegionPor).HasColumnName("region_por");
            entity.Property(e => e.RegionRus).HasColumnName("region_rus");
            entity.Property(e => e.RegionSlv).HasColumnName("region_slv");
            entity.Property(e => e.RegionSwe).HasColumnName("region_swe");
            entity.Property(e => e.RegionUkr).HasColumnName("region_ukr");
        });

        modelBuilder.Entity<RoofInfoTypes>(entity =>
        {
            entity.ToTable("roof_info_types");

            entity.HasIndex(e => e.Id, "roof_info_types_id").IsUnique();

            // Non-unique index on Info alone, so rows may share the same Info text. For example,
            // ids 4 and 9 may carry equal info while each Id stays unique through
            // roof_info_types_id.
            entity.HasIndex(e => e.Info, "roof_info_types_info_idx");

            entity.Property(e => e.Id)
                .ValueGeneratedNever()
                .HasColumnName("id");
            entity.Property(e => e.Info).HasColumnName("info");
            entity.Property(e => e.InfoAra).HasColumnName("info_ara");
            entity.Property(e => e.InfoCze).HasColumnName("info_cze");
            entity.Property(e => e.InfoDan).HasColumnName("info_dan");
            entity.Property(e => e.InfoEnu).HasColumnName("info_enu");
            entity.Property(e => e.InfoEsp).HasColumnName("info_esp");
            entity.Property(e => e.InfoFin).HasColumnName("info_fin");
            entity.Property(e => e.InfoFra).HasColumnName("info_fra");
            entity.Property(e => e.InfoGer).HasColumnName("info_ger");
            entity.Property(e => e.InfoHeb).HasColumnName("info_heb");
            entity.Property(e => e.InfoHrv).HasColumnName("info_hrv");
            entity.Property(e => e.InfoHun).HasColumnName("info_hun");
            entity.Property(e => e.InfoIta).HasColumnName("info_ita");
            entity.Property(e => e.InfoNld).HasColumnName("info_nld");
            entity.Property(e => e.InfoNor).HasColumnName("info_nor");
            entity.Property(e => e.InfoPol).HasColumnName("info_pol");
            entity.Property(e => e.InfoPor).HasColumnName("info_por");
            entity.Property(e => e.InfoRus).HasColumnName("info_rus");
            entity.Property(e => e.InfoSlv).HasColumnName("info_slv");
            entity.Property(e => e.InfoSwe).HasColumnName("info_swe");
            entity.Property(e => e.InfoUkr).HasColumnName("info_ukr");
        });

        modelBuilder.Entity<StyleInfoTypes>(entity =>
        {
            entity.ToTable("style_info_types");

            entity.HasIndex(e => e.Id, "style_info_types_id").IsUnique();

            // Same indexing as roof_info_types: a unique index on Id and a plain index on Info, so
            // repeated Info values are allowed.
            entity.HasIndex(e => e.Info, "style_info_types_info_idx");

            entity.Property(e => e.Id)
                .ValueGeneratedNever()
                .HasColumnName("id");
            entity.Property(e => e.Info).HasColumnName("info");
            entity.Property(e => e.InfoAra).HasColumnName("info_ara");
            entity.Property(e => e.InfoCze).HasColumnName("info_cze");
            entity.Property(e => e.InfoDan).HasColumnName("info_dan");
            entity.Property(e => e.InfoEnu).HasColumnName("info_enu");
            entity.Property(e => e.InfoEsp).HasColumnName("info_esp");
            entity.Property(e => e.InfoFin).HasColumnName("info_fin");
            entity.Property(e => e.InfoFra).HasColumnName("info_fra");
            entity.Property(e => e.InfoGer).HasColumnName("info_ger");
            entity.Property(e => e.InfoHeb).HasColumnName("info_heb");
            entity.Property(e => e.InfoHrv).HasColumnName("info_hrv");
            entity.Property(e => e.InfoHun).HasColumnName("info_hun");
            entity.Property(e => e.InfoIta).HasColumnName("info_ita");
            entity.Property(e => e.InfoNld).HasColumnName("info_nld");
            entity.Property(e => e.InfoNor).HasColumnName("info_nor");
            entity.Property(e => e.InfoPol).HasColumnName("info_pol");
            entity.Property(e => e.InfoPor).HasColumnName("info_por");
            entity.Property(e => e.InfoRus).HasColumnName("info_rus");
            entity.Property(e => e.InfoSlv).HasColumnName("info_slv");
            entity.Property(e => e.InfoSwe).HasColumnName("info_swe");
            entity.Property(e => e.InfoUkr).HasColumnName("info_ukr");
        });

        // trans_text_att has only the twenty suffixed text columns, with no unsuffixed one as in
        // body_styles, plus StrId and SearchOrder.
        modelBuilder.Entity<TransTextAtt>(entity =>
        {
            entity.ToTable("trans_text_att");

            entity.Property(e => e.Id)
                .ValueGeneratedNever()
                .HasColumnName("id");
            entity.Property(e => e.AttTextAra).HasColumnName("att_text_ara");
            entity.Property(e => e.AttTextCze).HasColumnName("att_text_cze");
            entity.Property(e => e.AttTextDan).HasColumnName("att_text_dan");
            entity.Property(e => e.AttTextEnu).HasColumnName("att_text_enu");
            entity.Property(e => e.AttTextEsp).HasColumnName("att_text_esp");
            entity.Property(e => e.AttTextFin).HasColumnName("att_text_fin");
            entity.Property(e => e.AttTextFra).HasColumnName("att_text_fra");
            entity.Property(e => e.AttTextGer).HasColumnName("att_text_ger");
            entity.Property(e => e.AttTextHeb).HasColumnName("att_text_heb");
            entity.Property(e => e.AttTextHrv).HasColumnName("att_text_hrv");
            entity.Property(e => e.AttTextHun).HasColumnName("att_text_hun");
            entity.Property(e => e.AttTextIta).HasColumnName("att_text_ita");
            entity.Property(e => e.AttTextNld).HasColumnName("att_text_nld");
            entity.Property(e => e.AttTextNor).HasColumnName("att_text_nor");
            entity.Property(e => e.AttTextPol).HasColumnName("att_text_pol");
            entity.Property(e => e.AttTextPor).HasColumnName("att_text_por");
            entity.Property(e => e.AttTextRus).HasColumnName("att_text_rus");
            entity.Property(e => e.AttTextSlv).HasColumnName("att_text_slv");
            entity.Property(e => e.AttTextSwe).HasColumnName("att_text_swe");
            entity.Property(e => e.AttTextUkr).HasColumnName("att_text_ukr");
            // Mapping a column imposes no order. Results come back in whatever order the database
            // returns unless the query uses OrderBy, for example on SearchOrder.
            entity.Property(e => e.SearchOrder).HasColumnName("search_order");
            entity.Property(e => e.StrId).HasColumnName("str_id");
        });

        // Mirrors trans_text_att, with Std in place of Att in each text column name. Adding a
        // suffix means editing both blocks in the same way.
        modelBuilder.Entity<TransTextStd>(entity =>
        {
            entity.ToTable("trans_text_std");

            entity.Property(e => e.Id)
                .ValueGeneratedNever()
                .HasColumnName("id");
            entity.Property(e => e.SearchOrder).HasColumnName("search_order");
            entity.Property(e => e.StdTextAra).HasColumnName("std_text_ara");
            entity.Property(e => e.StdTextCze).HasColumnName("std_text_cze");
            entity.Property(e => e.StdTextDan).HasColumnName("std_text_dan");
            entity.Property(e => e.StdTextEnu).HasColumnName("std_text_enu");
            entity.Property(e => e.StdTextEsp).HasColumnName("std_text_esp");
            entity.Property(e => e.StdTextFin).HasColumnName("std_text_fin");
            entity.Property(e => e.StdTextFra).HasColumnName("std_text_fra");
            entity.Property(e => e.StdTextGer).HasColumnName("std_text_ger");
            entity.Property(e => e.StdTextHeb).HasColumnName("std_text_heb");
            entity.Property(e => e.StdTextHrv).HasColumnName("std_text_hrv");
            entity.Property(e => e.StdTextHun).HasColumnName("std_text_hun");
            entity.Property(e => e.StdTextIta).HasColumnName("std_text_ita");
            entity.Property(e => e.StdTextNld).HasColumnName("std_text_nld");
            entity.Property(e => e.StdTextNor).HasColumnName("std_text_nor");
            entity.Property(e => e.StdTextPol).HasColumnName("std_text_pol");
            entity.Property(e => e.StdTextPor).HasColumnName("std_text_por");
            entity.Property(e => e.StdTextRus).HasColumnName("std_text_rus");
            entity.Property(e => e.StdTextSlv).HasColumnName("std_text_slv");
            entity.Property(e => e.StdTextSwe).HasColumnName("std_text_swe");
            entity.Property(e => e.StdTextUkr).HasColumnName("std_text_ukr");
            entity.Property(e => e.StrId).HasColumnName("str_id");
        });

        // EF Core neither creates nor alters a view mapped with ToView, so the view's definition
        // lives only in the database, and migrations leave it untouched.
        modelBuilder.Entity<TranslationTextAttView>(entity =>
        {
            entity
                .HasNoKey()
                .ToView("TranslationTextAttView");
        });

        // Keyless, read-only counterpart named after trans_text_std. Like the other views, its
        // rows are never tracked.
        modelBuilder.Entity<TranslationTextStdView>(entity =>
        {
            entity
                .HasNoKey()
                .ToView("TranslationTextStdView");
        });

        modelBuilder.Entity<VehicleLength>(entity =>
        {
            entity.ToTable("vehicle_length");

            entity.Property(e => e.Id)
                .ValueGeneratedNever()
                .HasColumnName("id");
            entity.Property(e => e.Length).HasColumnName("length");
            // No index or unique constraint is declared on VehicleIdp, so this model allows
            // several length rows for one VehicleIdp value.
            entity.Property(e => e.VehicleIdp).HasColumnName("vehicle_idp");
        });

        modelBuilder.Entity<VehicleTypes>(entity =>
        {
            entity.ToTable("vehicle_types");

            // Unique index on Id only; the twenty suffixed Type columns and the unsuffixed Type
            // are not indexed.
            entity.HasIndex(e => e.Id, "vehicle_types_id").IsUnique();

            entity.Property(e => e.Id)
                .ValueGeneratedNever()
                .HasColumnName("id");
            entity.Property(e => e.Type).HasColumnName("type");
            entity.Property(e => e.TypeAra).HasColumnName("type_ara");
            entity.Property(e => e.TypeCze).HasColumnName("type_cze");
            entity.Property(e => e.TypeDan).HasColumnName("type_dan");
            entity.Property(e => e.TypeEnu).HasColumnName("type_enu");
            entity.Property(e => e.TypeEsp).HasColumnName("type_esp");
            entity.Property(e => e.TypeFin).HasColumnName("type_fin");
            entity.Property(e => e.TypeFra).HasColumnName("type_fra");
            entity.Property(e => e.TypeGer).HasColumnName("type_ger");
            entity.Property(e => e.TypeHeb).HasColumnName("type_heb");
            entity.Property(e => e.TypeHrv).HasColumnName("type_hrv");
            entity.Property(e => e.TypeHun).HasColumnName("type_hun");
            entity.Property(e => e.TypeIta).HasColumnName("type_ita");
            entity.Property(e => e.TypeNld).HasColumnName("type_nld");
            entity.Property(e => e.TypeNor).HasColumnName("type_nor");
            entity.Property(e => e.TypePol).HasColumnName("type_pol");
            entity.Property(e => e.TypePor).HasColumnName("type_por");
            entity.Property(e => e.TypeRus).HasColumnName("type_rus");
            entity.Property(e => e.TypeSlv).HasColumnName("type_slv");
            entity.Property(e => e.TypeSwe).HasColumnName("type_swe");
            entity.Property(e => e.TypeUkr).HasColumnName("type_ukr");
        });

        modelBuilder.Entity<Vehicles>(entity =>
        {
            entity.ToTable("vehicles");

            // Besides this unique index on Id, ten non-unique indexes follow, one per listed
            // column. Each allows many vehicles per value; for example, every vehicle with MakeId
            // 12 can be found through vehicles_makes_idx.
            entity.HasIndex(e => e.Id, "vehicles_id").IsUnique();

            entity.HasIndex(e => e.BodyStyleId, "vehicles_bodystyle_idx");

            entity.HasIndex(e => e.BodyStyleInfoId, "vehicles_bodystyle_info_idx");

            entity.HasIndex(e => e.ExtraModelInfoId, "vehicles_extra_model_info_idx");

            entity.HasIndex(e => e.MakeId, "vehicles_makes_idx");

            entity.HasIndex(e => e.ModelId, "vehicles_models_idx");

            entity.HasIndex(e => e.ModelInfoId, "vehicles_model_info_idx");

            entity.HasIndex(e => e.RecId, "vehicles_recid_idx");

            entity.HasIndex(e => e.RoofInfoTypeId, "vehicles_roof_info_type_idx");

            entity.HasIndex(e => e.YearEndId, "vehicles_yearend_idx");

            entity.HasIndex(e => e.YearStartId, "vehicles_yearstart_idx");

            entity.Property(e => e.Id)
                .ValueGeneratedNever()
                .HasColumnName("id");
            entity.Property(e => e.BodyStyleId).HasColumnName("body_style_id");
            entity.Property(e => e.BodyStyleInfoId).HasColumnName("body_style_info_id");
            // DisplayMakeId, FuelTypeId, GraphicId and RegionId get no index here, unlike MakeId
            // and ModelId, so filters on them use only indexes the database defines itself.
            entity.Property(e => e.DisplayMakeId).HasColumnName("display_make_id");
            entity.Property(e => e.ExtraModelInfoId).HasColumnName("extra_model_info_id");
            entity.Property(e => e.FuelTypeId).HasColumnName("fuel_type_id");
            entity.Property(e => e.GraphicId).HasColumnName("graphic_id");
            entity.Property(e => e.MakeId).HasColumnName("make_id");
            entity.Property(e => e.ModelId).HasColumnName("model_id");
            entity.Property(e => e.ModelInfoId).HasColumnName("model_info_id");
            // The month start and end columns are not indexed, while the year start and end
            // columns are, so a filter on months alone gets no index from this model.
            entity.Property(e => e.MonthEndId).HasColumnName("month_end_id");
            entity.Property(e => e.MonthStartId).HasColumnName("month_start_id");
            entity.Property(e => e.RecId).HasColumnName("rec_id");
            entity.Property(e => e.RegionId).HasColumnName("region_id");
            entity.Property(e => e.RoofInfoTypeId).HasColumnName("roof_info_type_id");
            // VehicleType maps to vehicle_type, with no Id suffix. The selection view exposes it
            // as Vehicle_VehicleType, next to the VehicleType_ text columns.
            entity.Property(e => e.VehicleType).HasColumnName("vehicle_type");
            entity.Property(e => e.YearEndId).HasColumnName("year_end_id");
            entity.Property(e => e.YearStartId).HasColumnName("year_start_id");
        });

        modelBuilder.Entity<VersionHistory>(entity =>
        {
            entity.ToTable("version_history");

            entity.Property(e => e.Id)
                .ValueGeneratedNever()
                .HasColumnName("id");
            // Only Id and Label are mapped. Any order among the rows must come from an explicit
            // OrderBy in the query.
            entity.Property(e => e.Label).HasColumnName("label");
        });

        modelBuilder.Entity<Years>(entity =>
        {
            entity.ToTable("years");

            entity.HasIndex(e => e.Id, "years_id").IsUnique();

            entity.Property(e => e.Id)
                .ValueGeneratedNever()
                .HasColumnName("id");
            // vehicles stores year_start_id and year_end_id values, while the selection view
            // exposes StartYear_Year and EndYear_Year. Year values themselves are read from this
            // table or from that view.
            entity.Property(e => e.Year).HasColumnName("year");
        });
    }
}
