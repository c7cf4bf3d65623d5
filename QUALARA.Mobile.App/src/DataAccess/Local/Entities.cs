/*
 * Defines row shapes for the local SQLite vehicle database and the SQL text used to read it. The
 * entity classes mirror tables or query results, and their property names match the selected
 * columns or aliases. Constants holds the queries, which mostly take values through positional ?
 * placeholders, so callers must bind arguments in the order the placeholders appear. Queries
 * containing {0} must first go through string.Format with a language suffix that picks a
 * translated column. The static builders assemble SQL for a given placeholder count, or for
 * whether a vehicle's display make is matched.
 */
namespace QUALARA.Mobile.App.DataAccess.Local
{
// Root object
public class body_style
{
    public uint id {get;set;}
    /// <summary>
    /// Links an extra model info row to a shared body_styles entry through body_style_id, which
    /// DB_GET_BODY_STYLES follows to fetch the translated name.
    /// </summary>
    public int extra_model_info_idp {get;set;}
    public int body_style_id {get;set;}
}

// Root object
public class body_styles
{
    public uint id {get;set;}
    public string style {get;set;}
    /// <summary>
    /// The suffixed columns hold translations of style; queries pick one by substituting the suffix
    /// into style_{0}.
    /// </summary>
    public string style_nld {get;set;}
    public string style_enu {get;set;}
    public string style_ger {get;set;}
    public string style_fra {get;set;}
    public string style_esp {get;set;}
    public string style_por {get;set;}
    public string style_ita {get;set;}
    public string style_pol {get;set;}
    public string style_cze {get;set;}
    public string style_swe {get;set;}
    public string style_dan {get;set;}
    public string style_nor {get;set;}
    public string style_fin {get;set;}
    public string style_hun {get;set;}
    public string style_hrv {get;set;}
    public string style_heb {get;set;}
    public string style_slv {get;set;}
    public string style_rus {get;set;}
    public string style_ara {get;set;}
}

// Root object
public class body_style_info
{
    public uint id {get;set;}
    /// <summary>
    /// Parent body style id; DB_GET_BODY_STYLE_INFO filters on it.
    /// </summary>
    public uint body_style_idp {get;set;}
    /// <summary>
    /// Text key: translations come from style_info_types by matching this text, not an id.
    /// </summary>
    public string info {get;set;}
}

// Root object
public class body_style_info_loc
{
    public uint id {get;set;}
    /// <summary>
    /// Receives the translated text aliased as info by DB_GET_BODY_STYLE_INFO_LOC.
    /// </summary>
    public string info {get;set;}
}

/// <summary>
/// Result row for DB_GET_BODY_STYLE_LOC: a body_style id with its style text in the requested
/// language.
/// </summary>
public class body_style_loc
{
    public uint id {get;set;}
    public string style {get;set;}
}

// Root object
public class ColumnNames
{
    public uint cid {get;set;}
    public string name {get;set;}
    public string type {get;set;}
    public bool notnull {get;set;}
    public string dflt_value {get;set;}
    public int pk {get;set;}
}

internal class Constants
{
    /// <summary>
    /// Returns one ColumnNames-shaped row per column of the vehicles table.
    /// </summary>
    public const string DB_GET_VEHICLE_COLUMN_NAMES = @"
            PRAGMA table_info(vehicles);";

    // Below we are checking if given tablename is present in database or not
    public const string DB_CHECK_DB_TABLE = @"
            SELECT true
            FROM sqlite_master
            WHERE type = 'table'
            AND tbl_name = '{0}'";

    /// <summary>
    /// Every version_history row, lowest id first.
    /// </summary>
    public const string DB_GET_VERSION_HISTORY = @"
            SELECT *
            FROM version_history
            ORDER BY id";

    /// <summary>
    /// Only the row with the highest id, which is read as the current database version.
    /// </summary>
    public const string DB_GET_DB_VERSION = @"
            SELECT *
            FROM version_history
            ORDER BY id DESC LIMIT 1";

    /// <summary>
    /// Distinct make, model and type triples for one region, the only parameter. The LEFT JOIN
    /// keeps vehicles with no matching make, giving a null MakeName, while the inner JOIN drops
    /// vehicles without a matching model.
    /// </summary>
    public const string DB_GET_ALL_SEARCH_ITEMS = @"
            SELECT DISTINCT makes.make AS MakeName,
            makes.id AS MakeID,
            models.model AS ModelName,
            models.id AS ModelID,
            vehicles.vehicle_type AS VehicleType
            FROM vehicles
            LEFT JOIN makes ON makes.id = vehicles.make_id
            JOIN models ON models.id = vehicles.model_id
            WHERE vehicles.region_id = ?
            ORDER BY MakeName, ModelName, VehicleType";

    /// <summary>
    /// Makes with at least one vehicle of the given type in the given region; bind vehicle type,
    /// then region.
    /// </summary>
    public const string DB_GET_MAKES = @"
            SELECT DISTINCT m.id, m.make, m.code
            FROM makes m
            INNER JOIN vehicles v ON m.id = v.make_id
            WHERE v.vehicle_type = ?
            AND v.region_id = ?
            ORDER BY make ASC";

    /// <summary>
    /// Models of one make; bind make, vehicle type, then region. LOWER makes the ordering ignore
    /// case, so "a4" sorts beside "A6".
    /// </summary>
    public const string DB_GET_MODELS = @"
            SELECT DISTINCT m.id, m.model
            FROM models m
            INNER JOIN vehicles v ON m.id = v.model_id
            WHERE v.make_id = ?
            AND v.vehicle_type = ?
            AND v.region_id = ?
            ORDER BY LOWER(m.model) ASC";

    /// <summary>
    /// Same output as DB_GET_ALL_SEARCH_ITEMS, but a vehicle is listed under its display make when
    /// display_make_id is nonzero, and under make_id only when it is 0. For example, make_id 5 with
    /// display_make_id 9 joins make 9.
    /// </summary>
    public const string DB_GET_ALL_SEARCH_ITEMS_WITH_DISPLAY_MAKE = @"
            SELECT DISTINCT makes.make AS MakeName,
            makes.id AS MakeID,
            models.model AS ModelName,
            models.id AS ModelID,
            vehicles.vehicle_type AS VehicleType
            FROM vehicles
            LEFT JOIN makes ON (makes.id = vehicles.make_id 
            AND vehicles.display_make_id = 0)
            OR makes.id = vehicles.display_make_id
            JOIN models ON models.id = vehicles.model_id
            WHERE vehicles.region_id = ?
            ORDER BY MakeName, ModelName, VehicleType";

    /// <summary>
    /// Display-make form of DB_GET_MAKES with the same two parameters. A vehicle with
    /// display_make_id 0 contributes its own make; any other value contributes only the display
    /// make.
    /// </summary>
    public const string DB_GET_MAKES_WITH_DISPLAY_MAKE = @"
            SELECT DISTINCT m.id, m.make, m.code
            FROM makes m
            INNER JOIN vehicles v ON (m.id = v.make_id 
            AND v.display_make_id = 0)
            OR m.id = v.display_make_id
            WHERE v.vehicle_type = ?
            AND v.region_id = ?
            ORDER BY make ASC";

    /// <summary>
    /// Four parameters: the make id twice (first for make_id, then for display_make_id), then
    /// vehicle type and region. A vehicle matches through make_id only when it has no display make.
    /// </summary>
    public const string DB_GET_MODELS_WITH_DISPLAY_MAKE = @"
            SELECT DISTINCT m.id, m.model
            FROM models m
            INNER JOIN vehicles v ON m.id = v.model_id
            WHERE ((v.make_id = ? AND v.display_make_id = 0)
            OR v.display_make_id = ?)
            AND v.vehicle_type = ?
            AND v.region_id = ?
            ORDER BY LOWER(m.model) ASC";

    /// <summary>
    /// Needs string.Format with a language suffix first, and both style_{0} occurrences take the
    /// same value. Then bind extra model info id, vehicle type, region.
    /// </summary>
    public const string DB_GET_BODY_STYLES = @"
            SELECT DISTINCT b.id, bs.style_{0} AS style
            FROM body_style b
            INNER JOIN body_styles bs ON b.body_style_id = bs.id
            INNER JOIN vehicles v ON b.id = v.body_style_id
            WHERE b.extra_model_info_idp = ?
            AND v.vehicle_type = ?
            AND v.region_id = ?
            ORDER BY style_{0} ASC";

    /// <summary>
    /// Translates through style_info_types by matching info text, so a body_style_info whose text
    /// has no row there drops out. After formatting, bind body style id, vehicle type, region.
    /// </summary>
    public const string DB_GET_BODY_STYLE_INFO = @"
            SELECT DISTINCT b.id, si.info_{0} AS info
            FROM body_style_info AS b
            INNER JOIN vehicles AS v ON b.id = v.body_style_info_id
            INNER JOIN style_info_types AS si ON b.info = si.info
            WHERE b.body_style_idp = ?
            AND v.vehicle_type = ?
            AND v.region_id =?
            ORDER BY si.info_{0} ASC";

    public const string DB_GET_GRAPHIC = @"
            SELECT id, vehicle_file_nr, components, upd_version
            FROM graphics
            WHERE id = ?";

    /// <summary>
    /// DISTINCT covers all four columns, so a vehicle_file_nr repeats once per distinct version,
    /// package and release combination.
    /// </summary>
    public const string DB_GET_DISTINCT_LIST_FROM_GRAPHIC = @"
            SELECT DISTINCT vehicle_file_nr, upd_version, upd_package, release
            FROM graphics
            ORDER BY vehicle_file_nr";

    /// <summary>
    /// The suffix given for {0} selects which HtmlSource column is read.
    /// </summary>
    public const string DB_GET_HTML = @"
            SELECT HtmlSource{0}
            FROM html
            WHERE HtmlID = ?";

    public const string DB_GET_CSS = @"
            SELECT style
            FROM css
            WHERE id = ?";

    public const string DB_GET_JS = @"
            SELECT JS
            FROM script
            WHERE id = ?";

    /// <summary>
    /// Returns the model info query,
    /// optionally matching the display make as well.
    /// The method can be called with:
    /// DbGetModelInfo(useDisplayMake)
    /// </summary>
    /// <param name="useDisplayMake"></param>
    /// <returns></returns>
    public static string DbGetModelInfo(bool useDisplayMake)
    {
        // With useDisplayMake true there are five placeholders, bound as make id, display make id,
        // model id, vehicle type, region; with false there are four, without the display make. The
        // quoted '?' is a string literal, not a placeholder. In the ORDER BY, a row whose info is
        // that literal gets the integer 1, which SQLite sorts before any text, so it comes first.
        return $@"
            SELECT DISTINCT m.id, m.info
            FROM model_info m
            INNER JOIN vehicles v ON m.id = v.model_info_id
            WHERE ({(useDisplayMake ? "(v.make_id = ? ) OR v.display_make_id = ?" : "v.make_id = ?")})
            AND m.model_idp = ?
            AND v.vehicle_type = ?
            AND v.region_id = ?
            ORDER BY CASE WHEN info = '?' THEN 1 ELSE info END";
    }

    /// <summary>
    /// Returns the worst case model info query,
    /// optionally matching the display make as well.
    /// The method can be called with:
    /// DbGetModelInfoWorstCase(useDisplayMake)
    /// </summary>
    /// <param name="useDisplayMake"></param>
    /// <returns></returns>
    public static string DbGetModelInfoWorstCase(bool useDisplayMake)
    {
        // Same placeholders and binding order as DbGetModelInfo, but m.info = '?' keeps only model
        // infos whose text is the literal question mark.
        return $@"
            SELECT DISTINCT m.id, m.info
            FROM model_info m
            INNER JOIN vehicles v ON m.id = v.model_info_id
            WHERE ({(useDisplayMake ? "(v.make_id = ? ) OR v.display_make_id = ?" : "v.make_id = ?")})
            AND m.model_idp = ?
            AND v.vehicle_type = ?
            AND m.info = '?'
            AND v.region_id = ?
            ORDER BY CASE WHEN info = '?' THEN 1 ELSE info END";
    }

    /// <summary>
    /// Returns the extra model info query,
    /// optionally matching the display make as well.
    /// The method can be called with:
    /// DbGetExtraModelInfo(useDisplayMake)
    /// </summary>
    /// <param name="useDisplayMake"></param>
    /// <returns></returns>
    public static string DbGetExtraModelInfo(bool useDisplayMake)
    {
        // Here the make comes last: bind model info id, vehicle type, region, then make id. When
        // useDisplayMake is true, the display make id follows, giving five values in all;
        // otherwise there are four.
        return $@"
            SELECT DISTINCT e.id, e.info
            FROM extra_model_info e
            INNER JOIN vehicles v ON e.id = v.extra_model_info_id
            WHERE e.model_info_idp = ?
            AND v.vehicle_type = ?
            AND v.region_id = ?
            AND({(useDisplayMake ? "(v.make_id = ?) OR v.display_make_id = ?" : "v.make_id = ?")})
            ORDER BY e.info ASC";
    }

    /// <summary>
    /// Returns the rooftop type query for the given number of
    /// body style infos, optionally matching the display make as well.
    /// The method can be called with:
    /// DbGetRoofInfo(bodyStyleInfoCount, useDisplayMake, lngAbbr)
    /// </summary>
    /// <param name="bodyStyleInfoCount"></param>
    /// <param name="useDisplayMake"></param>
    /// <param name="lngAbbr"></param>
    /// <returns></returns>
    public static string DbGetRoofInfo(int bodyStyleInfoCount, bool useDisplayMake, string lngAbbr)
    {
        // One placeholder per body style info id; for example, a count of 3 gives "?,?,?" for the
        // IN list.
        string sqlparams = string.Join(",", Enumerable.Repeat("?", bodyStyleInfoCount));

        // lngAbbr is inserted directly as the info_ column suffix. Binding order is display make
        // id (only when useDisplayMake), make, model, model info, extra model info, body style,
        // then the bodyStyleInfoCount ids, vehicle type, region. With 3 ids that is 11 values with
        // the display make and 10 without.
        return $@"
            SELECT DISTINCT vehicle.id as VehicleId, roof_info_type.id as RooftopId, roof_info_type.info_{lngAbbr} as RooftopName
            FROM vehicles vehicle
            INNER JOIN roof_info_types AS roof_info_type on vehicle.roof_info_type_id = roof_info_type.id
            WHERE ({(useDisplayMake ? "vehicle.display_make_id = ? OR " : string.Empty)}vehicle.make_id = ?)
            AND vehicle.model_id = ?
            AND vehicle.model_info_id = ?
            AND vehicle.extra_model_info_id = ?
            AND vehicle.body_style_id = ?
            AND vehicle.body_style_info_id in ({sqlparams})
            AND vehicle.vehicle_type = ?
            AND vehicle.region_id = ?
            ORDER BY RooftopName DESC";
    }

    /// <summary>
    /// Whole vehicles row for one rec_id.
    /// </summary>
    public const string DB_GET_VEHICLE_INFO = @"
            SELECT *
            FROM vehicles
            WHERE rec_id = ?";

    /// <summary>
    /// After formatting {0}, returns one body_style id with its translated style, shaped like
    /// body_style_loc.
    /// </summary>
    public const string DB_GET_BODY_STYLE_LOC = @"
            SELECT b.id, bs.style_{0} AS style
            FROM body_style b
            INNER JOIN body_styles bs ON b.body_style_id = bs.id
            WHERE b.id = ?";

    public const string DB_GET_BODY_STYLE_INFO_LOC = @"
            SELECT b.id, si.info_{0} AS info
            FROM body_style_info AS b
            INNER JOIN style_info_types AS si ON b.info = si.info
            WHERE b.id = ?";

    /// <summary>
    /// Result shaped like roof_info_type_loc.
    /// </summary>
    public const string DB_GET_ROOFTOP_TYPE_LOC = @"
            SELECT id, info_{0} AS info
            FROM roof_info_types
            WHERE id = ?";

    public const string DB_GET_REC_IDS_FROM_CROSSLINK = @"
            SELECT *
            FROM cross_link
            WHERE dat_nr = ?";

    public const string DB_GET_REC_IDS_FROM_QR_CODE = @"
            SELECT *
            FROM qr_codes
            WHERE qr_code = ?";

    /// <summary>
    /// Single column for the vehicle with this rec_id; there is no row when the rec_id is absent.
    /// </summary>
    public const string DB_GET_DB_REGION = @"
            SELECT region_id
            FROM vehicles
            WHERE rec_id = ?";

    public const string DB_GET_DB_VEHICLE_TYPE = @"
            SELECT vehicle_type
            FROM vehicles
            WHERE rec_id = ?";

    /// <summary>
    /// Returns several rows if graphics holds more than one release value.
    /// </summary>
    public const string DB_GET_GRAPHIC_RELEASE_VERSION = @"
            SELECT DISTINCT g.release
            FROM graphics g";

    /// <summary>
    /// Fuel type of one vehicle by rec_id; the {0} suffix selects the column aliased as
    /// translated_type, matching the fuel_types property.
    /// </summary>
    public const string DB_GET_MODEL_SPEC_TRANS_FUEL_TYPE = @"
            SELECT ft.id, ft.type, ft.type_{0} AS translated_type
            FROM vehicles v JOIN fuel_types ft ON v.fuel_type_id = ft.id
            WHERE v.rec_id = ?";

    /// <summary>
    /// Bind vehicle_file_nr, region, then model id, in that order. Model infos whose text is the
    /// literal '?' are excluded.
    /// </summary>
    public const string DB_GET_MODEL_SPEC_TRANS_FUEL_TYPES = @"
            SELECT DISTINCT ft.id,  ft.type, ft.type_{0} AS translated_type
            FROM vehicles v JOIN graphics g ON v.graphic_id = g.id JOIN fuel_types ft ON v.fuel_type_id = ft.id JOIN model_info mi ON v.model_info_id = mi.id
            WHERE g.vehicle_file_nr= ?
            AND mi.info <> '?'
            AND v.region_id = ?
            AND v.model_id = ?";

    /// <summary>
    /// Untranslated counterparts of the two queries above take the same parameters, and leave
    /// translated_type unset.
    /// </summary>
    public const string DB_GET_MODEL_SPEC_FUEL_TYPE = @"
            SELECT ft.id, ft.type
            FROM vehicles v JOIN fuel_types ft ON v.fuel_type_id = ft.id
            WHERE v.rec_id = ?";

    public const string DB_GET_MODEL_SPEC_FUEL_TYPES = @"
            SELECT DISTINCT ft.id,  ft.type
            FROM vehicles v JOIN graphics g ON v.graphic_id = g.id JOIN fuel_types ft ON v.fuel_type_id = ft.id JOIN model_info mi ON v.model_info_id = mi.id
            WHERE g.vehicle_file_nr= ?
            AND mi.info <> '?'
            AND v.region_id = ?
            AND v.model_id = ?";

    /// <summary>
    /// Private, so it is reached only through CreateQueryForGetUpdateManagementVehicle, which fills
    /// every {0}. All joins are inner, so a vehicle without a matching row in any joined table
    /// yields no result.
    /// </summary>
    private const string DB_GET_UPDATE_MANAGEMENT_VEHICLE = @"
            SELECT 
				v.id, 
				v.region_id as Region,
                vt.id as VehicleTypeId,
                vt.type_{0} as VehicleTypeInfo,
				bsi.info AS BodystyleInfoId,
				sit.info_{0} AS BodystyleInfo,
				emi.info As ExtraModelInfoId,
				emi.info AS ExtraModelInfo
            FROM vehicles v
            JOIN makes ma ON v.make_id = ma.id
            JOIN model_info mi ON v.model_info_id = mi.id
            JOIN extra_model_info emi ON v.extra_model_info_id = emi.id
            JOIN body_style bs ON v.body_style_id = bs.id
            JOIN body_styles bss ON bs.body_style_id = bss.id
            JOIN body_style_info bsi ON v.body_style_info_id = bsi.id
            JOIN style_info_types sit on bsi.info = sit.info
            JOIN vehicle_types vt on v.vehicle_type = vt.id
            WHERE v.rec_id = ?;";

    /// <summary>
    /// Unlike the query above, it LEFT JOINs roof_info_types, so a vehicle with a null or unmatched
    /// roof_info_type_id still returns, with a null RooftopType.
    /// </summary>
    private const string DB_GET_UPDATE_MANAGEMENT_VEHICLE_WITH_ROOFTOPTYPE = @"
            SELECT 
				v.id, 
				v.region_id as Region, 
                vt.id as VehicleTypeId,
                vt.type_{0} as VehicleTypeInfo,
				bsi.info AS BodystyleInfoId,
				sit.info_{0} AS BodystyleInfo,
				emi.info As ExtraModelInfoId,
				emi.info AS ExtraModelInfo, 
				v.roof_info_type_id AS RooftopTypeId,
				roof_info_type.info_{0} AS RooftopType
            FROM vehicles v
			LEFT JOIN roof_info_types AS roof_info_type on v.roof_info_type_id = roof_info_type.id
            JOIN makes ma ON v.make_id = ma.id
            JOIN model_info mi ON v.model_info_id = mi.id
            JOIN extra_model_info emi ON v.extra_model_info_id = emi.id
            JOIN body_style bs ON v.body_style_id = bs.id
            JOIN body_styles bss ON bs.body_style_id = bss.id
            JOIN body_style_info bsi ON v.body_style_info_id = bsi.id
            JOIN style_info_types sit on bsi.info = sit.info
            JOIN vehicle_types vt on v.vehicle_type = vt.id
            WHERE v.rec_id = ?";

    /// <summary>
    /// Return query to get vehicle detail ny rec id
    /// Language abbivation was added because translation is needed
    /// </summary>
    /// <param name="languageAbbivation"></param>
    /// <returns></returns>
    public static string CreateQueryForGetUpdateManagementVehicleWithRooftopType(string languageAbbivation)
    {
        // string.Format replaces every {0} with the suffix; the SQL has no other braces, so none
        // need escaping.
        return string.Format(
            DB_GET_UPDATE_MANAGEMENT_VEHICLE_WITH_ROOFTOPTYPE
            , languageAbbivation);
    }

    public static string CreateQueryForGetUpdateManagementVehicle(string languageAbbivation)
    {
        return string.Format(
            DB_GET_UPDATE_MANAGEMENT_VEHICLE
            , languageAbbivation);
    }

    /// <summary>
    /// Parameterized existence check yielding one row or none. It matches tbl_name on any
    /// sqlite_master entry, so an index or trigger of the named table also counts.
    /// </summary>
    public const string DB_CHECK_DB_TABLE_NAME_PRESENT = @"
            SELECT 1
            FROM sqlite_master
            WHERE tbl_name = ?
            LIMIT 1";
}

// Root object
public class cross_link
{
    public uint id {get;set;}
    public int rec_id {get;set;}
    public string dat_id {get;set;}
}

// Root object
public class extra_model_info
{
    public uint id {get;set;}
    public int model_info_idp {get;set;}
    public string info {get;set;}
}

// Root object
public class fuel_types
{
    public uint id {get;set;}
    public string type {get;set;}
    /// <summary>
    /// Filled only by the translated fuel type queries, through their translated_type alias.
    /// </summary>
    public string translated_type {get;set;}
}

// Root object
public class graphics
{
    public uint id {get;set;}
    public string vehicle_file_nr {get;set;}
    public string components {get;set;}
    public string upd_version {get;set;}
    /// <summary>
    /// upd_package and release are read by DB_GET_DISTINCT_LIST_FROM_GRAPHIC, not by
    /// DB_GET_GRAPHIC.
    /// </summary>
    public string upd_package {get;set;}
    public string release {get;set;}
}

// Root object
public class makes
{
    public uint id {get;set;}
    public string make {get;set;}
    public string code {get;set;}
}

// Root object
public class models
{
    public uint id {get;set;}
    public int make_idp {get;set;}
    public string model {get;set;}
}

// Root object
public class model_info
{
    public uint id {get;set;}
    public int model_idp {get;set;}
    public string info {get;set;}
}

// Root object
public class model_years
{
    public uint id {get;set;}
    public uint graphic_id {get;set;}
    public uint rec_id {get;set;}
    /// <summary>
    /// Month ids may be null, while start and end are kept as text.
    /// </summary>
    public uint? month_start_id {get;set;}
    public string start {get;set;}
    public uint? month_end_id {get;set;}
    public string end {get;set;}

    public override string ToString()
    {
        // Joins start and end with a hyphen; for example, "2010" and "2015" give "2010-2015".
        return $"{start:G}-{end:G}";
    }
}

/// <summary>
/// Result row for DB_GET_ROOFTOP_TYPE_LOC, with info already translated.
/// </summary>
public class roof_info_type_loc
{
    public uint id {get;set;}
    public string info {get;set;}
}

// Root object
public class style_info_types
{
    public uint id {get;set;}
    public string info {get;set;}
    /// <summary>
    /// Several queries pick one of these through the info_{0} suffix, and rows are joined on info
    /// text rather than id.
    /// </summary>
    public string info_nld {get;set;}
    public string info_enu {get;set;}
    public string info_ger {get;set;}
    public string info_fra {get;set;}
    public string info_esp {get;set;}
    public string info_por {get;set;}
    public string info_ita {get;set;}
    public string info_pol {get;set;}
    public string info_cze {get;set;}
    public string info_swe {get;set;}
    public string info_dan {get;set;}
    public string info_nor {get;set;}
    public string info_fin {get;set;}
    public string info_hun {get;set;}
    public string info_hrv {get;set;}
    public string info_heb {get;set;}
    public string info_slv {get;set;}
    public string info_rus {get;set;}
    public string info_ara {get;set;}
}

// Root object
public class vehicles
{
    public uint id {get;set;}
    public uint graphic_id {get;set;}
    public uint region_id {get;set;}
    public uint make_id {get;set;}
    public uint model_id {get;set;}
    public uint model_info_id {get;set;}
    public uint extra_model_info_id {get;set;}
    public uint body_style_id {get;set;}
    public uint body_style_info_id {get;set;}
    public uint? month_start_id {get;set;}
    public uint year_start_id {get;set;}
    public uint? month_end_id {get;set;}
    public uint year_end_id {get;set;}
    public uint rec_id {get;set;}
    public uint vehicle_type {get;set;}
    /// <summary>
    /// May be null, which is why the rooftop variant of the update management query LEFT JOINs
    /// roof_info_types.
    /// </summary>
    public uint? roof_info_type_id {get;set;}
    /// <summary>
    /// 0 means no display make, and the display-make queries then fall back to make_id.
    /// </summary>
    public uint display_make_id {get;set;}
}

// Root object
public class version_history
{
    public uint id {get;set;}
    /// <summary>
    /// The label of the row with the highest id is read as the current database version.
    /// </summary>
    public string label {get;set;}
}

// Root object
public class years
{
    public uint id {get;set;}
    public string year {get;set;}
}
}
