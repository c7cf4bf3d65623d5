/*
 * Holds the SQL that the local data layer runs against its SQLite database. Most entries are fixed
 * constants; the builder methods splice in optional display-make filters, language column suffixes
 * or parameter lists. Arguments bind to the '?' placeholders by position, so callers must pass
 * them in the order the placeholders appear, and the builders change that count. A '?' inside
 * quotes, as in info = '?', is a string literal compared against the data and is not a parameter.
 * Strings containing {0} are templates and need string.Format with a language abbreviation, or
 * with a table name for DB_CHECK_DB_TABLE, before they are run.
 */
using System;
using System.Linq;
using System.Security.Cryptography;

namespace QUALARA.Mobile.App.Data.Local
{
    internal class Constants
    {
        /// <summary>
        /// Returns one row per column of vehicles, in the shape of ColumnNames.
        /// </summary>
        public const string DB_GET_VEHICLE_COLUMN_NAMES =
@"
            PRAGMA table_info(vehicles);";

        /// <summary>
        /// The outer parentheses keep the make OR from binding to the following ANDs. Placeholder
        /// order is make id, display make id when useDisplayMake is true, then model_idp,
        /// vehicle_type and region_id, so it takes 5 or 4 arguments. In the ORDER BY, rows whose
        /// info is the literal '?' get the integer 1, and SQLite sorts integers before text, so
        /// those rows come ahead of the text-valued ones.
        /// </summary>
        public static string DbGetModelInfo(bool useDisplayMake)
        {
            return
@"
            SELECT DISTINCT m.id, m.info
            FROM model_info m
            INNER JOIN vehicles v ON m.id = v.model_info_id
            WHERE (" + (useDisplayMake ? "(v.make_id = ? ) OR v.display_make_id = ?" : "v.make_id = ?") + @")
            AND m.model_idp = ?
            AND v.vehicle_type = ?
            AND v.region_id = ?
            ORDER BY CASE WHEN info = '?' THEN 1 ELSE info END";
        }

        /// <summary>
        /// Same parameters in the same order as DbGetModelInfo, 5 or 4 arguments, but with the
        /// extra literal filter m.info = '?'. Every returned row therefore carries that info value.
        /// </summary>
        public static string DbGetModelInfoWorstCase(bool useDisplayMake)
        {
            return
@"
            SELECT DISTINCT m.id, m.info
            FROM model_info m
            INNER JOIN vehicles v ON m.id = v.model_info_id
            WHERE (" + (useDisplayMake ? "(v.make_id = ? ) OR v.display_make_id = ?" : "v.make_id = ?") + @")
            AND m.model_idp = ?
            AND v.vehicle_type = ?
            AND m.info = '?'
            AND v.region_id = ?
            ORDER BY CASE WHEN info = '?' THEN 1 ELSE info END";
        }

        /// <summary>
        /// The make ids come last here: model_info_idp, vehicle_type and region_id come first, then
        /// the make id and, with useDisplayMake, the display make id. Callers cannot reuse the
        /// argument order of DbGetModelInfo.
        /// </summary>
        public static string DbGetExtraModelInfo(bool useDisplayMake)
        {
            return
@"
            SELECT DISTINCT e.id, e.info
            FROM extra_model_info e
            INNER JOIN vehicles v ON e.id = v.extra_model_info_id
            WHERE e.model_info_idp = ?
            AND v.vehicle_type = ?
            AND v.region_id = ?
            AND(" + (useDisplayMake ? "(v.make_id = ?) OR v.display_make_id = ?" : "v.make_id = ?") + @")
            ORDER BY e.info ASC";
        }

        /// <summary>
        /// Returns a row when a table with the formatted name exists, and an empty result when it
        /// does not.
        /// </summary>
        public const string DB_CHECK_DB_TABLE =
@"
            SELECT true
            FROM sqlite_master
            WHERE type = 'table'
            AND tbl_name = '{0}'";

        /// <summary>
        /// Returns every version_history row in ascending id order.
        /// </summary>
        public const string DB_GET_VERSION_HISTORY =
@"
            SELECT *
            FROM version_history
            ORDER BY id";

        /// <summary>
        /// Returns the single row with the highest id, or nothing when the table is empty.
        /// </summary>
        public const string DB_GET_DB_VERSION =
@"
            SELECT *
            FROM version_history
            ORDER BY id DESC LIMIT 1";

        /// <summary>
        /// The LEFT JOIN keeps vehicles whose make_id has no makes row, with MakeName and MakeID
        /// null. The plain JOIN on models drops vehicles without a matching model. Its only
        /// parameter is region_id.
        /// </summary>
        public const string DB_GET_ALL_SEARCH_ITEMS =
@"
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
        /// Lists the makes that have at least one vehicle of the given vehicle_type and region_id,
        /// passed in that order.
        /// </summary>
        public const string DB_GET_MAKES =
@"
            SELECT DISTINCT m.id, m.make, m.code, m.logo
            FROM makes m
            INNER JOIN vehicles v ON m.id = v.make_id
            WHERE v.vehicle_type = ?
            AND v.region_id = ?
            ORDER BY make ASC";

        /// <summary>
        /// Takes make_id, vehicle_type and region_id. LOWER makes the model ordering ignore letter
        /// case.
        /// </summary>
        public const string DB_GET_MODELS =
@"
            SELECT DISTINCT m.id, m.model
            FROM models m
            INNER JOIN vehicles v ON m.id = v.model_id
            WHERE v.make_id = ?
            AND v.vehicle_type = ?
            AND v.region_id = ?
            ORDER BY LOWER(m.model) ASC";

        /// <summary>
        /// A display_make_id of 0 means the vehicle is listed under its own make_id, and any other
        /// value replaces it. For example, make_id 5 with display_make_id 0 joins make 5, while
        /// make_id 5 with display_make_id 9 joins only make 9.
        /// </summary>
        public const string DB_GET_ALL_SEARCH_ITEMS_WITH_DISPLAY_MAKE =
@"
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
        /// Applies the same display-make rule as DB_GET_ALL_SEARCH_ITEMS_WITH_DISPLAY_MAKE and
        /// takes vehicle_type and region_id.
        /// </summary>
        public const string DB_GET_MAKES_WITH_DISPLAY_MAKE =
@"
            SELECT DISTINCT m.id, m.make, m.code, m.logo
            FROM makes m
            INNER JOIN vehicles v ON (m.id = v.make_id 
            AND v.display_make_id = 0)
            OR m.id = v.display_make_id
            WHERE v.vehicle_type = ?
            AND v.region_id = ?
            ORDER BY make ASC";

        /// <summary>
        /// Takes four arguments: the make id, which matches only vehicles without a display make,
        /// then the display make id, vehicle_type and region_id. Passing 9 in both make slots
        /// matches vehicles of make 9 that have no display make as well as vehicles displayed as
        /// make 9.
        /// </summary>
        public const string DB_GET_MODELS_WITH_DISPLAY_MAKE =
@"
            SELECT DISTINCT m.id, m.model
            FROM models m
            INNER JOIN vehicles v ON m.id = v.model_id
            WHERE ((v.make_id = ? AND v.display_make_id = 0)
            OR v.display_make_id = ?)
            AND v.vehicle_type = ?
            AND v.region_id = ?
            ORDER BY LOWER(m.model) ASC";

        /// <summary>
        /// string.Format replaces both {0} with a language suffix, selecting a style_ column of
        /// body_styles that is aliased to style. Takes extra_model_info_idp, vehicle_type and
        /// region_id.
        /// </summary>
        public const string DB_GET_BODY_STYLES =
@"
            SELECT DISTINCT b.id, bs.style_{0} AS style
            FROM body_style b
            INNER JOIN body_styles bs ON b.body_style_id = bs.id
            INNER JOIN vehicles v ON b.id = v.body_style_id
            WHERE b.extra_model_info_idp = ?
            AND v.vehicle_type = ?
            AND v.region_id = ?
            ORDER BY style_{0} ASC";

        /// <summary>
        /// Picks the translated info_{0} column of style_info_types, joined on the text value of
        /// info. Takes body_style_idp, vehicle_type and region_id.
        /// </summary>
        public const string DB_GET_BODY_STYLE_INFO =
@"
            SELECT DISTINCT b.id, si.info_{0} AS info
            FROM body_style_info AS b
            INNER JOIN vehicles AS v ON b.id = v.body_style_info_id
            INNER JOIN style_info_types AS si ON b.info = si.info
            WHERE b.body_style_idp = ?
            AND v.vehicle_type = ?
            AND v.region_id =?
            ORDER BY si.info_{0} ASC";

        /// <summary>
        /// Reads four columns of one graphics row by id; the other properties of graphics stay at
        /// their defaults.
        /// </summary>
        public const string DB_GET_GRAPHIC =
@"
            SELECT id, vehicle_file_nr, components, upd_version
            FROM graphics
            WHERE id = ?";

        /// <summary>
        /// DISTINCT applies to the whole tuple of four columns, so a vehicle_file_nr can appear
        /// more than once when its versions or packages differ.
        /// </summary>
        public const string DB_GET_DISTINCT_LIST_FROM_GRAPHIC =
@"
            SELECT DISTINCT vehicle_file_nr, upd_version, upd_package, release
            FROM graphics
            ORDER BY vehicle_file_nr";

        /// <summary>
        /// The format argument is appended directly to HtmlSource, with no separator.
        /// </summary>
        public const string DB_GET_HTML =
@"
            SELECT HtmlSource{0}
            FROM html
            WHERE HtmlID = ?";

        public const string DB_GET_CSS =
@"
            SELECT style
            FROM css
            WHERE id = ?";

        public const string DB_GET_JS =
@"
            SELECT JS
            FROM script
            WHERE id = ?";

        /// <summary>
        /// SELECT * returns whatever columns vehicles currently has, which
        /// DB_GET_VEHICLE_COLUMN_NAMES can list.
        /// </summary>
        public const string DB_GET_VEHICLE_INFO = @"
            SELECT *
            FROM vehicles
            WHERE rec_id = ?";

        /// <summary>
        /// Looks up one body style by id, with the translated style aliased to style as
        /// body_style_loc expects.
        /// </summary>
        public const string DB_GET_BODY_STYLE_LOC =
@"
            SELECT b.id, bs.style_{0} AS style
            FROM body_style b
            INNER JOIN body_styles bs ON b.body_style_id = bs.id
            WHERE b.id = ?";

        /// <summary>
        /// Looks up one body style info by id, with the translated text aliased to info as
        /// body_style_info_loc expects.
        /// </summary>
        public const string DB_GET_BODY_STYLE_INFO_LOC =
@"
            SELECT b.id, si.info_{0} AS info
            FROM body_style_info AS b
            INNER JOIN style_info_types AS si ON b.info = si.info
            WHERE b.id = ?";

        /// <summary>
        /// Looks up one roof type by id, with its info_{0} translation aliased to info.
        /// </summary>
        public const string DB_GET_ROOFTOP_TYPE_LOC =
@"
            SELECT id, info_{0} AS info
            FROM roof_info_types
            WHERE id = ?";

        /// <summary>
        /// Reached only through CreateQueryForGetUpdateManagementVehicle, which fills every {0}.
        /// Because every join is an inner join, a vehicle missing any linked row returns no row at
        /// all.
        /// </summary>
        private const string DB_GET_UPDATE_MANAGEMENT_VEHICLE =
@"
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
        /// Unlike the query above, roof types are left-joined. A vehicle without a matching roof
        /// type still returns a row, with RooftopType null and RooftopTypeId holding the vehicle's
        /// own roof_info_type_id.
        /// </summary>
        private const string DB_GET_UPDATE_MANAGEMENT_VEHICLE_WITH_ROOFTOPTYPE =
@"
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
        /// lngAbbr is concatenated into the column name info_, not bound as a parameter.
        /// Placeholder order is the display make id when useDisplayMake is true, then make, model,
        /// model_info, extra_model_info and body_style, then bodyStyleInfoCount ids, then
        /// vehicle_type and region_id. For example, with useDisplayMake true and 2 ids the query
        /// takes 11 arguments, and with false it takes 10. The display make comes first here,
        /// unlike DbGetModelInfo.
        /// </summary>
        public static string DbGetRoofInfo(int bodyStyleInfoCount, bool useDisplayMake, string lngAbbr)
        {
            //Create an '?' for each id in the ids list so it can be used as a parameter in the SQL query.
            string bodyStyleInfoParameters = String.Join(",", Enumerable.Repeat("?", bodyStyleInfoCount));
            return
@"
            SELECT DISTINCT vehicle.id as VehicleId, roof_info_type.id as RooftopId, roof_info_type.info_" + lngAbbr + @" as RooftopName
            FROM vehicles vehicle
            INNER JOIN roof_info_types AS roof_info_type on vehicle.roof_info_type_id = roof_info_type.id
            WHERE (" + (useDisplayMake ? "vehicle.display_make_id = ? OR " : string.Empty) + @"vehicle.make_id = ?)
            AND vehicle.model_id = ?
            AND vehicle.model_info_id = ?
            AND vehicle.extra_model_info_id = ?
            AND vehicle.body_style_id = ?
            AND vehicle.body_style_info_id in (" + bodyStyleInfoParameters + @")
            AND vehicle.vehicle_type = ?
            AND vehicle.region_id = ?
            ORDER BY RooftopName DESC";
        }

        /// <summary>
        /// Returns every cross_link column for the given dat_nr, in the shape of cross_link.
        /// </summary>
        public const string DB_GET_REC_IDS_FROM_CROSSLINK =
@"
            SELECT *
            FROM cross_link
            WHERE dat_nr = ?";

        /// <summary>
        /// Returns all columns of the qr_codes rows for one qr_code.
        /// </summary>
        public const string DB_GET_REC_IDS_FROM_QR_CODE =
@"
            SELECT *
            FROM qr_codes
            WHERE qr_code = ?";

        /// <summary>
        /// Takes rec_id and returns that vehicle's region_id.
        /// </summary>
        public const string DB_GET_DB_REGION =
@"
            SELECT region_id
            FROM vehicles
            WHERE rec_id = ?";

        /// <summary>
        /// Takes rec_id and returns that vehicle's vehicle_type.
        /// </summary>
        public const string DB_GET_DB_VEHICLE_TYPE =
@"
            SELECT vehicle_type
            FROM vehicles
            WHERE rec_id = ?";

        /// <summary>
        /// Returns each distinct release value found across all graphics.
        /// </summary>
        public const string DB_GET_GRAPHIC_RELEASE_VERSION =
@"
            SELECT DISTINCT g.release
            FROM graphics g";

        /// <summary>
        /// Takes rec_id. The type_{0} translation is aliased to translated_type to fill
        /// fuel_types.translated_type.
        /// </summary>
        public const string DB_GET_MODEL_SPEC_TRANS_FUEL_TYPE =
@"
            SELECT ft.id, ft.type, ft.type_{0} AS translated_type
            FROM vehicles v JOIN fuel_types ft ON v.fuel_type_id = ft.id
            WHERE v.rec_id = ?";

        /// <summary>
        /// Takes vehicle_file_nr, region_id and model_id. Vehicles whose model info is the literal
        /// '?' are excluded.
        /// </summary>
        public const string DB_GET_MODEL_SPEC_TRANS_FUEL_TYPES =
@"
            SELECT DISTINCT ft.id,  ft.type, ft.type_{0} AS translated_type
            FROM vehicles v JOIN graphics g ON v.graphic_id = g.id JOIN fuel_types ft ON v.fuel_type_id = ft.id JOIN model_info mi ON v.model_info_id = mi.id
            WHERE g.vehicle_file_nr= ?
            AND mi.info <> '?'
            AND v.region_id = ?
            AND v.model_id = ?";

        /// <summary>
        /// Untranslated form of DB_GET_MODEL_SPEC_TRANS_FUEL_TYPE; translated_type is not selected.
        /// </summary>
        public const string DB_GET_MODEL_SPEC_FUEL_TYPE =
@"
            SELECT ft.id, ft.type
            FROM vehicles v JOIN fuel_types ft ON v.fuel_type_id = ft.id
            WHERE v.rec_id = ?";

        /// <summary>
        /// Same filters and argument order as DB_GET_MODEL_SPEC_TRANS_FUEL_TYPES, without the
        /// translated column.
        /// </summary>
        public const string DB_GET_MODEL_SPEC_FUEL_TYPES =
@"
            SELECT DISTINCT ft.id,  ft.type
            FROM vehicles v JOIN graphics g ON v.graphic_id = g.id JOIN fuel_types ft ON v.fuel_type_id = ft.id JOIN model_info mi ON v.model_info_id = mi.id
            WHERE g.vehicle_file_nr= ?
            AND mi.info <> '?'
            AND v.region_id = ?
            AND v.model_id = ?";

        /// <summary>
        /// Fills every {0} in the rooftop variant with the language abbreviation, so all translated
        /// columns use the same language.
        /// </summary>
        public static string CreateQueryForGetUpdateManagementVehicleWithRooftopType(string languageAbbivation)
        {
            return string.Format(DB_GET_UPDATE_MANAGEMENT_VEHICLE_WITH_ROOFTOPTYPE, languageAbbivation);
        }

        /// <summary>
        /// Fills every {0} of DB_GET_UPDATE_MANAGEMENT_VEHICLE with the language abbreviation.
        /// </summary>
        public static string CreateQueryForGetUpdateManagementVehicle(string languageAbbivation)
        {
            return string.Format(DB_GET_UPDATE_MANAGEMENT_VEHICLE, languageAbbivation);
        }
    }
}
