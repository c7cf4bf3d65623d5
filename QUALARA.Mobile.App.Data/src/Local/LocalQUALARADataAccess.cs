/*
 * Reads vehicle reference data from a local SQLite database file opened read-only: makes, models,
 * model and body-style details, rooftop types, model years, graphics, fuel types, version labels
 * and record-id lookups. Initialise must run first, because it stores three things every query
 * uses: the database path, the language suffix that is spliced into localized column names, and
 * the pool-reset switch that the finally blocks consult. Each public query opens its own
 * connection, runs one or a few SQL statements and maps the rows into result objects. On a caught
 * failure a query logs through LogException and the class logger, then returns a default such as
 * null, 0, false or an empty string. Several queries first probe the schema, looking for a
 * display_make_id column or for the qr_codes, roof_info_types or fuel_types tables, and then pick
 * a SQL variant or skip the query. Most methods wrap their body in a small state loop that stops
 * at the first non-zero error code.
 */
using QUALARA.Mobile.App.Data.Interfaces;
using QUALARA.Mobile.App.Data.Local.QueryCreators;
using NLog;
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using QUALARA.Fennozo.Globals;
using QUALARA.Fennozo.Globals.Enums;

namespace QUALARA.Mobile.App.Data.Local
{
    public class LocalQUALARADataAccess : ILocalQUALARADataAccess, ICRSDataAccess
    {
        /// <summary>
        /// Per-class NLog logger. Each catch block first logs the exception chain through
        /// LogException, then writes a second, method-specific line through this logger that
        /// carries the numeric error code.
        /// </summary>
        ILogger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// When true, the finally block present in most queries calls
        /// SQLiteAsyncConnection.ResetPool after the query, whether it succeeded or failed. Only
        /// Initialise sets it, and it is false by default.
        /// </summary>
        bool _resetPool = false;
        /// <summary>
        /// Path of the database file given to every connection. It stays empty until Initialise
        /// sets it, so a query made before then receives an empty path.
        /// </summary>
        private string _dbPath;
        /// <summary>
        /// Language suffix appended to localized column names such as style_, info_ and type_. It
        /// is interpolated into the SQL text rather than bound as a parameter, which is why
        /// Initialise accepts only letters, digits and underscores. The default is "enu".
        /// </summary>
        private string _lngAbbr;

        /// <summary>
        /// Numeric codes written into error log lines and also returned by HasDBTableRoofInfoType.
        /// Only the first member is pinned, to 30001, and each later member is the previous one
        /// plus one in declaration order: GETVERSIONHISTORY_GENERAL_ERROR is 30002 and
        /// COUNTVEHICLES_SQLITE_ERROR is 30003. Inserting or reordering members therefore shifts
        /// every code after that point. The order is not grouped by kind; for example
        /// GETMAKES_GENERAL_ERROR comes before GETMAKES_SQLITE_ERROR.
        /// </summary>
        private enum Errors
        {
            LOCALCRSDATAACCESS_GETVERSIONHISTORY_SQLITE_ERROR = 30001,
            LOCALCRSDATAACCESS_GETVERSIONHISTORY_GENERAL_ERROR,
            LOCALCRSDATAACCESS_COUNTVEHICLES_SQLITE_ERROR,
            LOCALCRSDATAACCESS_COUNTVEHICLES_GENERAL_ERROR,
            LOCALCRSDATAACCESS_GETDBREGION_SQLITE_ERROR,
            LOCALCRSDATAACCESS_GETDBREGION_GENERAL_ERROR,
            LOCALCRSDATAACCESS_CHECKRECID_SQLITE_ERROR,
            LOCALCRSDATAACCESS_CHECKRECID_GENERAL_ERROR,
            LOCALCRSDATAACCESS_GETRECIDSFROMOEMID_SQLITE_ERROR,
            LOCALCRSDATAACCESS_GETRECIDSFROMOEMID_INVALIDOPERATION_ERROR,
            LOCALCRSDATAACCESS_GETRECIDSFROMOEMID_GENERAL_ERROR,
            LOCALCRSDATAACCESS_GETCURRENTDATABASEVERSION_SQLITE_ERROR,
            LOCALCRSDATAACCESS_GETCURRENTDATABASEVERSION_GENERAL_ERROR,
            LOCALCRSDATAACCESS_GETMAKES_GENERAL_ERROR,
            LOCALCRSDATAACCESS_GETMAKES_SQLITE_ERROR,
            LOCALCRSDATAACCESS_GETMODELS_SQLITE_ERROR,
            LOCALCRSDATAACCESS_GETMODELS_GENERAL_ERROR,
            LOCALCRSDATAACCESS_GETMODELINFOS_SQLITE_ERROR,
            LOCALCRSDATAACCESS_GETMODELINFOS_GENERAL_ERROR,
            LOCALCRSDATAACCESS_GETEXTRAMODELINFOS_SQLITE_ERROR,
            LOCALCRSDATAACCESS_GETEXTRAMODELINFOS_GENERAL_ERROR,
            LOCALCRSDATAACCESS_GETBODYSTYLES_SQLITE_ERROR,
            LOCALCRSDATAACCESS_GETBODYSTYLES_GENERAL_ERROR,
            LOCALCRSDATAACCESS_GETBODYSTYLEINFOS_SQLITE_ERROR,
            LOCALCRSDATAACCESS_GETMODELYEARS_SQLITE_ERROR,
            LOCALCRSDATAACCESS_GETVEHICLEGRAPHICS_SQLITE_ERROR,
            LOCALCRSDATAACCESS_GETVEHICLEFILELIST_SQLITE_ERROR,
            LOCALCRSDATAACCESS_GETVEHICLEFILELISTNONASYNC_SQLITE_ERROR,
            LOCALCRSDATAACCESS_GETCRSVEHICLEINFO_SQLITE_ERROR,
            LOCALCRSDATAACCESS_GETBODYSTYLEINFOS_GENERAL_ERROR,
            LOCALCRSDATAACCESS_GETMODELYEARS_GENERAL_ERROR,
            LOCALCRSDATAACCESS_GETVEHICLEGRAPHICS_GENERAL_ERROR,
            LOCALCRSDATAACCESS_GETVEHICLEFILELIST_GENERAL_ERROR,
            LOCALCRSDATAACCESS_GETVEHICLEFILELISTNONASYNC_GENERAL_ERROR,
            LOCALCRSDATAACCESS_GETCRSVEHICLEINFO_INVALID_RESULT_QTY,
            LOCALCRSDATAACCESS_GETCRSVEHICLEINFO_GENERAL_ERROR,
            LOCALCRSDATAACCESS_GETRELEASEVERSIONASYNC_GENERAL_ERROR,
            LOCALCRSDATAACCESS_GETRELEASEVERSIONASYNC_SQLITE_ERROR,
            LOCALCRSDATAACCESS_GETMODELSPECTRANSCRSFUELTYPES_SQLITE_ERROR,
            LOCALCRSDATAACCESS_GETMODELSPECTRANSCRSFUELTYPES_GENERAL_ERROR,
            LOCALCRSDATAACCESS_GETRECIDSFROMQRCODE_SQLITE_ERROR,
            LOCALCRSDATAACCESS_GETRECIDSFROMQRCODE_INVALIDOPERATION_ERROR,
            LOCALCRSDATAACCESS_GETRECIDSFROMQRCODE_GENERAL_ERROR,
            LOCALCRSDATAACCESS_GETROOFTOPTYPES_SQLITE_ERROR,
            LOCALCRSDATAACCESS_GETROOFTOPTYPES_GENERAL_ERROR,
            LOCALCRSDATAACCESS_HASDBTABLEROOFINFOTYPE_ERROR,
            LOCALCRSDATAACCESS_COUNTALLVEHICLES_SQLITE_ERROR,
            LOCALCRSDATAACCESS_COUNTALLVEHICLES_GENERAL_ERROR,
            LOCALCRSDATAACCESS_GETALLSEARCHITEMS_SQLITE_ERROR,
            LOCALCRSDATAACCESS_GETALLSEARCHITEMS_GENERAL_ERROR,
            LOCALCRSDATAACCESS_GETMODELSPECCRSFUELTYPES_GENERAL_ERROR,
            LOCALCRSDATAACCESS_GETMODELSPECCRSFUELTYPES_SQLITE_ERROR
        }

        /// <summary>
        /// Leaves the object usable, but pointed at an empty path with the default language suffix
        /// "enu". Initialise supplies the real path.
        /// </summary>
        public LocalQUALARADataAccess()
        {
            _dbPath = string.Empty;
            _lngAbbr = "ENU".ToLower();
        }

        /// <summary>
        /// Must be called before any query. The language abbreviation is stored exactly as given,
        /// with no lower-casing, but only when it is non-blank and every character is a letter,
        /// digit or underscore; otherwise it falls back to "enu". For example, "DEU" is kept as
        /// "DEU", while "de-DE" contains a hyphen and becomes "enu"; a blank value also becomes
        /// "enu". The stored value later forms column names such as style_DEU, so those columns
        /// must exist in the database.
        /// </summary>
        public void Initialise(string dbPath, string languageAbbreviation = "", bool resetPool = false)
        {
            _dbPath = dbPath;
            _resetPool = resetPool;

            if (!string.IsNullOrWhiteSpace(languageAbbreviation) && languageAbbreviation.All(c => char.IsLetterOrDigit(c) || c == '_'))
                _lngAbbr = languageAbbreviation;
            else
                _lngAbbr = "ENU".ToLower();
        }

        /// <summary>
        /// Returns every version_history row in ascending id order, each built into a
        /// VersionHistory from its id and label. A successful query on an empty table gives an
        /// empty result set, while any exception leaves the result null, so callers can tell
        /// failure from no rows.
        /// </summary>
        public async Task<ResultSet<VersionHistory>> GetVersionHistory()
        {
            ResultSet<VersionHistory> results = null;

            // With NUM_STATES at 1 the loop body runs exactly once: state 1 executes, STATE
            // becomes 2 and the loop ends. A non-zero error would also end it. The loop and switch
            // add no steps here; they follow the shape the other queries share.
            int STATE = 1;
            int error = 0;
            int NUM_STATES = 1;

            while (STATE <= NUM_STATES && error == 0)
            {
                switch (STATE)
                {
                    // Execute User Code in here
                    case 1:
                        try
                        {
                            var db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

                            var versions = await db.QueryAsync<version_history>(@"
            SELECT *
            FROM version_history
            ORDER BY id");

                            results = new ResultSet<VersionHistory>(versions.Select(vh => new VersionHistory(vh.id, vh.label)));
                        }
                        catch (SQLiteException ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETVERSIONHISTORY_SQLITE_ERROR;
                            _logger.Error(ex, $"GetVersionHistory SQLiteException, error: {error}");
                        }
                        catch (Exception ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETVERSIONHISTORY_GENERAL_ERROR;
                            _logger.Error(ex, $"GetVersionHistory General Exception, error: {error}");
                        }
                        finally
                        {
                            // Placed in finally so the reset happens on success and on both
                            // failure paths whenever the pool-reset option is on.
                            if (_resetPool)
                                SQLiteAsyncConnection.ResetPool();
                        }
                        break;

                    default:
                        break;
                }
                STATE++;
            }

            return results;
        }

        /// <summary>
        /// Builds the flat make/model/vehicle-type list used for searching within one region. Which
        /// make a vehicle is listed under depends on whether the schema has a display_make_id
        /// column. With the column, a vehicle whose display_make_id is 0 is listed under its own
        /// make_id, and any other vehicle under its display_make_id. Without the column, make_id is
        /// used. DISTINCT collapses vehicles that share the same make, model and type. Returns null
        /// on any caught failure.
        /// </summary>
        public async Task<List<SearchVehicle>> GetAllSearchVehiclesAsync(DBRegion dbRegion)
        {
            try
            {
                var db = new SQLiteAsyncConnection(_dbPath, (SQLiteOpenFlags.ReadOnly), true);

                List<SearchVehicle> searchVehicles;

                // The probe runs on the same connection the query uses. If the probe throws, the
                // catch blocks below handle it like a query failure.
                var databaseContainsMakesDisplayMake = await GetDatabaseContainsDisplayMake(db);

                if (databaseContainsMakesDisplayMake)
                {
                    // Example of the display-make join. A vehicle with make_id 5 and
                    // display_make_id 0 joins make 5. A vehicle with make_id 5 and display_make_id
                    // 9 joins only make 9, because the first condition requires display_make_id to
                    // be 0. LEFT JOIN keeps a vehicle even when no make row matches, leaving that
                    // row's make columns null.
                    searchVehicles = await db.QueryAsync<SearchVehicle>(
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
            ORDER BY MakeName, ModelName, VehicleType", dbRegion);
                }
                else
                {
                    searchVehicles = await db.QueryAsync<SearchVehicle>(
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
            ORDER BY MakeName, ModelName, VehicleType", dbRegion);
                }

                // Re-sorts in memory by make name, ignoring case, under the invariant culture.
                // SQLite's default BINARY collation puts uppercase before lowercase, so the SQL
                // order places "BMW" before "alfa". OrderBy is stable, so rows with the same make
                // keep the model and type order produced by the query.
                var sortedSearchVehicles = searchVehicles.OrderBy(x => x.MakeName, StringComparer.InvariantCultureIgnoreCase).ToList();

                return sortedSearchVehicles;
            }
            catch (SQLiteException ex)
            {
                LogException(ex);
                var error = (int)Errors.LOCALCRSDATAACCESS_GETALLSEARCHITEMS_SQLITE_ERROR;
                _logger.Error(ex, $"{nameof(GetAllSearchVehiclesAsync)} :: SQLiteException, error: {error}");
            }
            catch (Exception ex)
            {
                LogException(ex);
                var error = (int)Errors.LOCALCRSDATAACCESS_GETALLSEARCHITEMS_GENERAL_ERROR;
                _logger.Error(ex, $"{nameof(GetAllSearchVehiclesAsync)} :: General Exception, error: {error}");
            }
            finally
            {
                if (_resetPool)
                    SQLiteAsyncConnection.ResetPool();
            }

            // Reached only after one of the catch blocks, since a successful run returns from
            // inside the try.
            return null;
        }

        /// <summary>
        /// Counts all vehicle rows in one region. sqlite-net turns the Where and CountAsync into a
        /// single SELECT COUNT statement. A failure is logged and gives 0, the same value a region
        /// with no vehicles gives.
        /// </summary>
        public async Task<int> CountAllVehiclesAsync(DBRegion dbRegion)
        {
            try
            {
                var db = new SQLiteAsyncConnection(_dbPath, (SQLiteOpenFlags.ReadOnly), true);

                // The region is compared inside the expression, so the filter becomes part of the
                // SQL and its value is bound as a parameter, instead of every row being read into
                // memory.
                return await db.Table<vehicles>().Where(vehicle => vehicle.region_id.Equals(dbRegion)).CountAsync();
            }
            catch (SQLiteException ex)
            {
                LogException(ex);
                var error = (int)Errors.LOCALCRSDATAACCESS_COUNTALLVEHICLES_SQLITE_ERROR;
                _logger.Error(ex, $"{nameof(CountAllVehiclesAsync)} :: SQLiteException, error: {error}");
            }
            catch (Exception ex)
            {
                LogException(ex);
                var error = (int)Errors.LOCALCRSDATAACCESS_COUNTALLVEHICLES_GENERAL_ERROR;
                _logger.Error(ex, $"{nameof(CountAllVehiclesAsync)} :: General Exception, error: {error}");
            }

            // Reached only after a caught exception, because the try returns the count on success.
            return 0;
        }

        /// <summary>
        /// Counts the vehicles of one type in one region with a single COUNT query. Returns 0 both
        /// when nothing matches and when the query fails; a failure shows up only in the log.
        /// </summary>
        public async Task<int> CountVehicles(VehicleType vehicleType, DBRegion dbRegion)
        {
            int numberOfVehicles = 0;

            int STATE = 1;
            int error = 0;
            int NUM_STATES = 1;

            while (STATE <= NUM_STATES && error == 0)
            {
                switch (STATE)
                {
                    // Execute User Code in here
                    case 1:
                        try
                        {
                            var db = new SQLiteAsyncConnection(_dbPath, (SQLiteOpenFlags.ReadOnly), true);

                            int count = await db.Table<vehicles>().Where(x => x.region_id.Equals(dbRegion) && x.vehicle_type.Equals(vehicleType)).CountAsync();

                            numberOfVehicles = count;
                        }
                        catch (SQLiteException ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_COUNTVEHICLES_SQLITE_ERROR;
                            _logger.Error(ex, $"CountVehicles SQLiteException, error: {error}");
                        }
                        catch (Exception ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_COUNTVEHICLES_GENERAL_ERROR;
                            _logger.Error(ex, $"CountVehicles General Exception, error: {error}");
                        }
                        finally
                        {
                            if (_resetPool)
                                SQLiteAsyncConnection.ResetPool();
                        }
                        break;

                    default:
                        break;
                }
                STATE++;
            }

            return numberOfVehicles;
        }

        /// <summary>
        /// Fetches one vehicle record for update handling by rec_id. It first checks whether the
        /// roof_info_types table exists and uses the query text that includes rooftop data only
        /// when it does; both texts receive the language suffix. If the table check reports an
        /// error code, no query runs and null is returned. FindWithQueryAsync gives the first
        /// matching row, or null when none matches. Any exception also leaves the result null.
        /// </summary>
        public async Task<UpdateManagementVehicle> GetUpdateManagementVehicle(uint rec_id)
        {
            UpdateManagementVehicle updateManagementVehicle = null;

            try
            {
                var db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);
                var (errorCode, hasDBTableRoofInfoType) = await HasDBTableRoofInfoType(db);
                if (errorCode == 0)
                {
                    string sqlStatement = hasDBTableRoofInfoType ? Constants.CreateQueryForGetUpdateManagementVehicleWithRooftopType(_lngAbbr) : Constants.CreateQueryForGetUpdateManagementVehicle(_lngAbbr);

                    // ConfigureAwait(false) lets the rest of the method, including the finally
                    // block, continue on a thread-pool thread instead of the captured context.
                    updateManagementVehicle = await db.FindWithQueryAsync<UpdateManagementVehicle>(sqlStatement, rec_id)
                        .ConfigureAwait(false);
                }
            }
            catch (SQLiteException ex)
            {
                LogException(ex);
                int error = (int)Errors.LOCALCRSDATAACCESS_GETDBREGION_SQLITE_ERROR;
                _logger.Error(ex, $"GetDBRegion SQLiteException, error: {error}");
            }
            catch (Exception ex)
            {
                LogException(ex);
                int error = (int)Errors.LOCALCRSDATAACCESS_GETDBREGION_GENERAL_ERROR;
                _logger.Error(ex, $"GetDBRegion General Exception, error: {error}");
            }
            finally
            {
                if (_resetPool)
                    SQLiteAsyncConnection.ResetPool();
            }

            return updateManagementVehicle;
        }

        /// <summary>
        /// Reads the vehicle_type of the vehicle with the given rec_id. Only that column is
        /// selected and mapped onto a vehicles object. When no row matches, FirstOrDefault supplies
        /// a default value. A failed query leaves the initial VehicleType 0, so callers cannot tell
        /// that case apart from the 0 value itself.
        /// </summary>
        public async Task<VehicleType> GetDBVehicleType(uint rec_id)
        {
            VehicleType vehicleType = 0;

            int STATE = 1;
            int error = 0;
            int NUM_STATES = 1;

            while (STATE <= NUM_STATES && error == 0)
            {
                switch (STATE)
                {
                    // Execute User Code in here
                    case 1:
                        try
                        {
                            var db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

                            // check the vehicle_type
                            var result = await db.QueryAsync<vehicles>(@"
            SELECT vehicle_type
            FROM vehicles
            WHERE rec_id = ?", rec_id);

                            vehicleType = (VehicleType)result.Select(v => v.vehicle_type).FirstOrDefault();
                        }
                        catch (SQLiteException ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETDBREGION_SQLITE_ERROR;
                            _logger.Error(ex, $"GetDBRegion SQLiteException, error: {error}");
                        }
                        catch (Exception ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETDBREGION_GENERAL_ERROR;
                            _logger.Error(ex, $"GetDBRegion General Exception, error: {error}");
                        }
                        finally
                        {
                            if (_resetPool)
                                SQLiteAsyncConnection.ResetPool();
                        }
                        break;

                    default:
                        break;
                }
                STATE++;
            }

            return vehicleType;
        }

        /// <summary>
        /// Mirrors GetDBVehicleType for the region_id column. DBRegion 0 is the starting value and
        /// is what a failed query returns. When no vehicle has the rec_id, FirstOrDefault supplies
        /// the column's default instead.
        /// </summary>
        public async Task<DBRegion> GetDBRegion(uint rec_id)
        {
            DBRegion dbRegion = 0;

            int STATE = 1;
            int error = 0;
            int NUM_STATES = 1;

            while (STATE <= NUM_STATES && error == 0)
            {
                switch (STATE)
                {
                    // Execute User Code in here
                    case 1:
                        try
                        {
                            var db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

                            // check the region_id
                            var result = await db.QueryAsync<vehicles>(@"
            SELECT region_id
            FROM vehicles
            WHERE rec_id = ?", rec_id);

                            dbRegion = (DBRegion)result.Select(v => v.region_id).FirstOrDefault();
                        }
                        catch (SQLiteException ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETDBREGION_SQLITE_ERROR;
                            _logger.Error(ex, $"GetDBRegion SQLiteException, error: {error}");
                        }
                        catch (Exception ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETDBREGION_GENERAL_ERROR;
                            _logger.Error(ex, $"GetDBRegion General Exception, error: {error}");
                        }
                        finally
                        {
                            if (_resetPool)
                                SQLiteAsyncConnection.ResetPool();
                        }
                        break;

                    default:
                        break;
                }
                STATE++;
            }

            return dbRegion;
        }

        /// <summary>
        /// Validates the recid against the table.
        /// </summary>
        /// <param name="rec_id">qualara_vehicles_view recid</param>
        /// <returns>True if count matching recid for table qty is 1, false otherwise.</returns>
        public async Task<bool> CheckRecID(uint rec_id)
        {
            int count = 0;
            bool valid = false;

            int STATE = 1;
            int error = 0;
            // Two states: state 1 counts the rows with this rec_id, and state 2 turns the count
            // into the answer. If state 1 records an error, the loop stops before state 2 and
            // valid stays false. A count of 0 gives false, 1 gives true, and 2 (a duplicated
            // rec_id) also gives false.
            int NUM_STATES = 2;

            while (STATE <= NUM_STATES && error == 0)
            {
                switch (STATE)
                {
                    // Execute User Code in here
                    case 1:
                        try
                        {
                            var db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

                            count = await db.Table<vehicles>().Where(x => x.rec_id.Equals(rec_id)).CountAsync();
                        }
                        catch (SQLiteException ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_CHECKRECID_SQLITE_ERROR;
                            _logger.Error(ex, $"CheckRecID SQLiteException, error: {error}");
                        }
                        catch (Exception ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_CHECKRECID_GENERAL_ERROR;
                            _logger.Error(ex, $"CheckRecID General Exception, error: {error}");
                        }
                        finally
                        {
                            if (_resetPool)
                                SQLiteAsyncConnection.ResetPool();
                        }
                        break;

                    // Handle execution details in here
                    case 2:
                        if (count == 1)
                            valid = true;
                        break;

                    default:
                        break;
                }
                STATE += 1;
            }

            return valid;
        }

        /// <summary>
        /// Use OEMID to find RecID from cross_link table
        /// </summary>
        /// <param name="oem_id">OEMID from template</param>
        /// <returns>List<uint> of corresponding RecIDs</uint></returns>
        public async Task<List<uint>> GetRecIDsFromOemID(string oem_id)
        {
            // Stays null if the query fails. It becomes an empty list when no cross_link row has
            // the given dat_nr, so callers can tell the two cases apart.
            List<uint> db_rec_ids = null;

            int STATE = 1;
            int error = 0;
            int NUM_STATES = 1;

            while (STATE <= NUM_STATES && error == 0)
            {
                switch (STATE)
                {
                    // Execute User Code in here
                    case 1:
                        try
                        {
                            var db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

                            // Every column of the matching rows is read, but only rec_id is kept,
                            // and each one is cast to uint.
                            var cross_links_list =
                                await db.QueryAsync<cross_link>(@"
            SELECT *
            FROM cross_link
            WHERE dat_nr = ?", oem_id);

                            db_rec_ids = cross_links_list.Select(cl => (uint)cl.rec_id).ToList();
                        }
                        catch (SQLiteException ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETRECIDSFROMOEMID_SQLITE_ERROR;
                            _logger.Error(ex, $"GetRecIDsFromOemID SQLiteException, error: {error}");
                        }
                        catch (InvalidOperationException ex)
                        {
                            // This handler must come before the general Exception handler, because
                            // C# rejects a catch clause that follows a catch for its base type. It
                            // has its own error code so log lines can separate it from other
                            // failures.
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETRECIDSFROMOEMID_INVALIDOPERATION_ERROR;
                            _logger.Error(ex, $"GetRecIDsFromOemID InvalidOperationException, error: {error}");
                        }
                        catch (Exception ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETRECIDSFROMOEMID_GENERAL_ERROR;
                            _logger.Error(ex, $"GetRecIDsFromOemID General Exception, error: {error}");
                        }
                        finally
                        {
                            if (_resetPool)
                                SQLiteAsyncConnection.ResetPool();
                        }
                        break;

                    default:
                        break;
                }
                STATE += 1;
            }

            return db_rec_ids;
        }

        /// <summary>
        /// Use QR Code to find RecID from cross_link table
        /// </summary>
        /// <param name="qr_code">Qr code that represents the label e.g ABO_C3</param>
        /// <returns>List<uint> of corresponding RecIDs</uint></returns>
        public async Task<List<uint>> GetRecIDsFromQRCode(string qr_code)
        {
            // Null both when the lookup fails and when the database has no qr_codes table. An
            // empty list means the table exists but no row has this qr_code.
            List<uint> db_rec_ids = null;

            int STATE = 1;
            int error = 0;
            int NUM_STATES = 1;

            while (STATE <= NUM_STATES && error == 0)
            {
                switch (STATE)
                {
                    // Execute User Code in here
                    case 1:
                        try
                        {
                            var db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

                            // Test if qr_codes table exists. Not all databases have this.
                            var tbl_result = await db.QueryAsync<bool>(@"
            SELECT true
            FROM sqlite_master
            WHERE type = 'table'
            AND tbl_name = 'qr_codes'");

                            // The sqlite_master query returns one row if a table named qr_codes
                            // exists, so a count above zero confirms it. Querying qr_codes without
                            // this check would raise a SQLiteException on databases that lack the
                            // table.
                            if (tbl_result.Count > 0)
                            {
                                // qr_codes rows are mapped onto the cross_link type, and only
                                // rec_id is read from each. sqlite-net fills that property from a
                                // qr_codes column named rec_id.
                                var qr_codes_list =
                                    await db.QueryAsync<cross_link>(@"
            SELECT *
            FROM qr_codes
            WHERE qr_code = ?", qr_code);
                                db_rec_ids = qr_codes_list.Select(x => (uint)x.rec_id).ToList();
                            }
                        }
                        catch (SQLiteException ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETRECIDSFROMQRCODE_SQLITE_ERROR;
                            _logger.Error(ex, $"GetRecIDsFromQRCode SQLiteException, error: {error}");
                        }
                        catch (InvalidOperationException ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETRECIDSFROMQRCODE_INVALIDOPERATION_ERROR;
                            _logger.Error(ex, $"GetRecIDsFromQRCode InvalidOperationException, error: {error}");
                        }
                        catch (Exception ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETRECIDSFROMQRCODE_GENERAL_ERROR;
                            _logger.Error(ex, $"GetRecIDsFromQRCode General Exception, error: {error}");
                        }
                        finally
                        {
                            if (_resetPool)
                                SQLiteAsyncConnection.ResetPool();
                        }
                        break;

                    default:
                        break;
                }
                STATE += 1;
            }

            return db_rec_ids;
        }

        /// <summary>
        /// Returns the label of the version_history row with the highest id. LIMIT 1 yields at most
        /// one row. On an empty table, Single throws and the general catch turns that into a logged
        /// error and an empty string. A failed query also returns an empty string.
        /// </summary>
        public async Task<string> GetCurrentDatabaseVersion()
        {
            string databaseVersion = string.Empty;

            List<version_history> versionHistory = null;

            int STATE = 1;
            int error = 0;
            int NUM_STATES = 1;

            while (STATE <= NUM_STATES && error == 0)
            {
                switch (STATE)
                {
                    // Execute User Code in here
                    case 1:
                        try
                        {
                            var db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

                            versionHistory = await (db.QueryAsync<version_history>(@"
            SELECT *
            FROM version_history
            ORDER BY id DESC LIMIT 1")).ConfigureAwait(false);
                            // Cast<version_history> leaves the list's items unchanged; Single then
                            // requires exactly one of them.
                            databaseVersion = versionHistory.Cast<version_history>().Single().label;
                        }
                        catch (SQLiteException ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETCURRENTDATABASEVERSION_SQLITE_ERROR;
                            _logger.Error(ex, $"GetCurrentDatabaseVersion SQLiteException, error: {error}");
                        }
                        catch (Exception ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETCURRENTDATABASEVERSION_GENERAL_ERROR;
                            _logger.Error(ex, $"GetCurrentDatabaseVersion General Exception, error: {error}");
                        }
                        finally
                        {
                            if (_resetPool)
                                SQLiteAsyncConnection.ResetPool();
                        }
                        break;

                    default:
                        break;
                }
                STATE += 1;
            }

            return databaseVersion;
        }

        public async Task<bool> GetDatabaseContainsDisplayMake(SQLiteAsyncConnection db)
        {
            var columnNames = await db.QueryAsync<ColumnNames>(
                @"
            PRAGMA table_info(vehicles);");

            return columnNames.Any(x => x.name == "display_make_id");
        }

        /// <summary>
        /// Lists the makes that have at least one vehicle of the given type in the given region.
        /// When the display_make_id column exists, it uses the same display-make rule as
        /// GetAllSearchVehiclesAsync. DISTINCT over id, make, code and logo removes the repeats the
        /// join creates, since one make joins to many vehicles. Returns null when anything fails,
        /// including the schema probe.
        /// </summary>
        public async Task<ResultSet<Make>> GetMakes(VehicleType vt, DBRegion region)
        {
            ResultSet<Make> results = null;

            int STATE = 1;
            int error = 0;
            int NUM_STATES = 1;

            while (STATE <= NUM_STATES && error == 0)
            {
                switch (STATE)
                {
                    // Execute User Code in here
                    case 1:
                        try
                        {
                            var db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

                            var databaseContainsDisplayMake = await GetDatabaseContainsDisplayMake(db);

                            List<makes> makes;

                            // With the display-make join, a make appears if some matching vehicle
                            // either has it as make_id with display_make_id 0, or has it as
                            // display_make_id. A make that is only ever the underlying make_id of
                            // vehicles shown under another make is left out.
                            if (databaseContainsDisplayMake)
                            {
                                makes = await
            db.QueryAsync<makes>(@"
            SELECT DISTINCT m.id, m.make, m.code, m.logo
            FROM makes m
            INNER JOIN vehicles v ON (m.id = v.make_id 
            AND v.display_make_id = 0)
            OR m.id = v.display_make_id
            WHERE v.vehicle_type = ?
            AND v.region_id = ?
            ORDER BY make ASC", vt, region);
                            }
                            else
                            {
                                makes = await
            db.QueryAsync<makes>(@"
            SELECT DISTINCT m.id, m.make, m.code, m.logo
            FROM makes m
            INNER JOIN vehicles v ON m.id = v.make_id
            WHERE v.vehicle_type = ?
            AND v.region_id = ?
            ORDER BY make ASC", vt, region);
                            }

                            // The SQL ORDER BY uses SQLite's comparison, so the list is sorted
                            // again here ignoring case. For example, "BMW", "alfa" becomes "alfa",
                            // "BMW".
                            results = new ResultSet<Make>(
                                makes.Select(m => new Make(m.id, m.make, m.code, m.logo))
                                .OrderBy(x => x.MakeName, StringComparer.InvariantCultureIgnoreCase).ToList());
                        }
                        catch (SQLiteException ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETMAKES_SQLITE_ERROR;
                            _logger.Error(ex, $"GetMakes SQLiteException, error: {error}");
                        }
                        catch (Exception ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETMAKES_GENERAL_ERROR;
                            _logger.Error(ex, $"GetMakes General Exception, error: {error}");
                        }
                        finally
                        {
                            if (_resetPool)
                                SQLiteAsyncConnection.ResetPool();
                        }
                        break;

                    default:
                        break;
                }
                STATE++;
            }

            return results;
        }

        /// <summary>
        /// Lists the models of one make for a vehicle type and region. With display_make_id
        /// present, make_id is bound twice, once per placeholder. For make 9: a vehicle with
        /// make_id 9 and display_make_id 0 matches, and one with make_id 5 and display_make_id 9
        /// matches. One with make_id 9 and display_make_id 4 does not, because it belongs under
        /// make 4.
        /// </summary>
        public async Task<ResultSet<Model>> GetModels(uint make_id, VehicleType vt, DBRegion region)
        {
            ResultSet<Model> results = null;

            int STATE = 1;
            int error = 0;
            int NUM_STATES = 1;

            while (STATE <= NUM_STATES && error == 0)
            {
                switch (STATE)
                {
                    // Execute User Code in here
                    case 1:
                        try
                        {
                            var db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

                            var databaseContainsDisplayMake = await GetDatabaseContainsDisplayMake(db);

                            List<models> models;

                            if (databaseContainsDisplayMake)
                            {
                                models = await
            db.QueryAsync<models>(@"
            SELECT DISTINCT m.id, m.model
            FROM models m
            INNER JOIN vehicles v ON m.id = v.model_id
            WHERE ((v.make_id = ? AND v.display_make_id = 0)
            OR v.display_make_id = ?)
            AND v.vehicle_type = ?
            AND v.region_id = ?
            ORDER BY LOWER(m.model) ASC", make_id, make_id, vt, region);
                            }
                            else
                            {
                                models = await
            db.QueryAsync<models>(@"
            SELECT DISTINCT m.id, m.model
            FROM models m
            INNER JOIN vehicles v ON m.id = v.model_id
            WHERE v.make_id = ?
            AND v.vehicle_type = ?
            AND v.region_id = ?
            ORDER BY LOWER(m.model) ASC", make_id, vt, region);
                            }

                            // SQLite's built-in LOWER folds only ASCII letters. The
                            // invariant-culture comparer used here also orders accented and other
                            // non-ASCII names consistently.
                            results = new ResultSet<Model>(
                                models.Select(m => new Model(m.id, m.model))
                                .OrderBy(m => m.ModelName, StringComparer.InvariantCultureIgnoreCase).ToList());
                        }
                        catch (SQLiteException ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETMODELS_SQLITE_ERROR;
                            _logger.Error(ex, $"GetModels SQLiteException, error: {error}");
                        }
                        catch (Exception ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETMODELS_GENERAL_ERROR;
                            _logger.Error(ex, $"GetModels General Exception, error: {error}");
                        }
                        finally
                        {
                            if (_resetPool)
                                SQLiteAsyncConnection.ResetPool();
                        }
                        break;

                    default:
                        break;
                }
                STATE++;
            }

            return results;
        }

        /// <summary>
        /// Lists the model infos of a make and model. The worst_case flag picks between the
        /// worst-case and normal SQL texts from Constants, and each text has a display-make and a
        /// plain variant. Two states: state 1 opens the connection and probes for display_make_id,
        /// and state 2 builds the parameter list and runs the query. State 1 is outside the try, so
        /// an exception there reaches the caller instead of producing a logged null.
        /// </summary>
        public async Task<ResultSet<ModelInfo>> GetModelInfos(bool worst_case, uint make_id, uint model_id, VehicleType vt, DBRegion region)
        {
            ResultSet<ModelInfo> results = null;

            // Declared outside the loop so the connection opened in state 1 is still available in
            // state 2.
            SQLiteAsyncConnection db = null;
            bool useDisplayMake = false;

            int STATE = 1;
            int error = 0;
            int NUM_STATES = 2;

            while (STATE <= NUM_STATES && error == 0)
            {
                switch (STATE)
                {
                    case 1:
                        db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

                        var databaseContainsDisplayMake = await GetDatabaseContainsDisplayMake(db);

                        useDisplayMake = databaseContainsDisplayMake;

                        break;

                    case 2:
                        try
                        {
                            List<model_info> modelInfos;

                            string sql = string.Empty;

                            if (worst_case)
                            {
                                sql = Constants.DbGetModelInfoWorstCase(useDisplayMake);
                            }
                            else
                            {
                                sql = Constants.DbGetModelInfo(useDisplayMake);
                            }

                            // Placeholders are positional, so the yield order must match the order
                            // of the ? marks in the chosen SQL. The display-make variant gets
                            // make_id, make_id, model_id, vt, region (five values); the plain
                            // variant gets make_id, model_id, vt, region (four). For example, make
                            // 9 and model 12 with display make give 9, 9, 12, vt, region.
                            IEnumerable<object> QueryArgs()
                            {
                                yield return make_id;
                                if (useDisplayMake)
                                    yield return make_id;
                                yield return model_id;
                                yield return vt;
                                yield return region;
                            }

                            // ToArray runs the local iterator once, producing the params array
                            // that is bound in order.
                            modelInfos = await db.QueryAsync<model_info>(sql, QueryArgs().ToArray());


                            // Sorting here by info text, ignoring case, sets the final order
                            // regardless of how the SQL orders its rows.
                            results = new ResultSet<ModelInfo>(
                                modelInfos.Select(mi => new ModelInfo(mi.id, mi.info))
                                .OrderBy(mi => mi.ModelInfoName, StringComparer.InvariantCultureIgnoreCase).ToList());
                        }
                        catch (SQLiteException ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETMODELINFOS_SQLITE_ERROR;
                            _logger.Error(ex, $"GetModelInfos SQLiteException, error: {error}");
                        }
                        catch (Exception ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETMODELINFOS_GENERAL_ERROR;
                            _logger.Error(ex, $"GetModelInfos General Exception, error: {error}");
                        }
                        finally
                        {
                            if (_resetPool)
                                SQLiteAsyncConnection.ResetPool();
                        }
                        break;

                    default:
                        break;
                }
                STATE++;
            }

            return results;
        }

        /// <summary>
        /// Lists the extra model infos under one model info, using the same two-state layout as
        /// GetModelInfos. The display-make probe runs first, outside the try, and the query runs in
        /// state 2.
        /// </summary>
        public async Task<ResultSet<ExtraModelInfo>> GetExtraModelInfos(uint make_id, uint model_info_id, VehicleType vt, DBRegion region)
        {
            ResultSet<ExtraModelInfo> results = null;

            SQLiteAsyncConnection db = null;
            bool useDisplayMake = false;

            int STATE = 1;
            int error = 0;
            int NUM_STATES = 2;

            while (STATE <= NUM_STATES && error == 0)
            {
                switch (STATE)
                {
                    case 1:

                        db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

                        var databaseContainsDisplayMake = await GetDatabaseContainsDisplayMake(db);

                        useDisplayMake = databaseContainsDisplayMake;

                        break;

                    case 2:

                        try
                        {
                            List<extra_model_info> extraModelInfos;

                            // The order differs from GetModelInfos: model_info_id, vt and region
                            // come first, and make_id comes last, bound twice with display make.
                            // For model info 30 and make 9 that gives 30, vt, region, 9, 9, or 30,
                            // vt, region, 9 without display make. The SQL from DbGetExtraModelInfo
                            // must list its placeholders in this order.
                            IEnumerable<object> QueryArgs()
                            {
                                yield return model_info_id;
                                yield return vt;
                                yield return region;
                                yield return make_id;
                                if (useDisplayMake)
                                    yield return make_id;
                            }

                            extraModelInfos = await db.QueryAsync<extra_model_info>(Constants.DbGetExtraModelInfo(useDisplayMake), QueryArgs().ToArray());

                            results = new ResultSet<ExtraModelInfo>(
                                extraModelInfos.Select(emi => new ExtraModelInfo(emi.id, emi.info))
                                .OrderBy(emi => emi.ExtraModelInfoName, StringComparer.InvariantCultureIgnoreCase).ToList());
                        }
                        catch (SQLiteException ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETEXTRAMODELINFOS_SQLITE_ERROR;
                            _logger.Error(ex, $"GetExtraModelInfos SQLiteException, error: {error}");
                        }
                        catch (Exception ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETEXTRAMODELINFOS_GENERAL_ERROR;
                            _logger.Error(ex, $"GetExtraModelInfos General Exception, error: {error}");
                        }
                        finally
                        {
                            if (_resetPool)
                                SQLiteAsyncConnection.ResetPool();
                        }
                        break;

                    default:
                        break;
                }
                STATE++;
            }

            return results;
        }

        /// <summary>
        /// Lists the body styles under one extra model info that have vehicles of the given type
        /// and region. The localized name comes from the column style_ plus the language suffix,
        /// for example style_enu with the default. It is renamed to style so one row type fits
        /// every language. A suffix with no matching column makes the query fail, and the method
        /// returns null.
        /// </summary>
        public async Task<ResultSet<BodyStyle>> GetBodyStyles(uint extra_model_info_id, VehicleType vt, DBRegion region)
        {
            ResultSet<BodyStyle> results = null;

            int STATE = 1;
            int error = 0;
            int NUM_STATES = 1;

            while (STATE <= NUM_STATES && error == 0)
            {
                switch (STATE)
                {
                    // Execute User Code in here
                    case 1:
                        try
                        {
                            var db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

                            // Only the suffix is interpolated into the text. The three values are
                            // bound to the ? marks in the order extra_model_info_id, vt, region.
                            var sql = $@"
            SELECT DISTINCT b.id, bs.style_{_lngAbbr} AS style
            FROM body_style b
            INNER JOIN body_styles bs ON b.body_style_id = bs.id
            INNER JOIN vehicles v ON b.id = v.body_style_id
            WHERE b.extra_model_info_idp = ?
            AND v.vehicle_type = ?
            AND v.region_id = ?
            ORDER BY style_{_lngAbbr} ASC";

                            var bodyStyles = await db.QueryAsync<body_style_loc>(sql, extra_model_info_id, vt, region);

                            results = new ResultSet<BodyStyle>(
                                bodyStyles.Select(bs => new BodyStyle(bs.id, bs.style))
                                .OrderBy(bs => bs.BodyStyleName, StringComparer.InvariantCultureIgnoreCase).ToList());
                        }
                        catch (SQLiteException ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETBODYSTYLES_SQLITE_ERROR;
                            _logger.Error(ex, $"GetBodyStyles SQLiteException, error: {error}");
                        }
                        catch (Exception ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETBODYSTYLES_GENERAL_ERROR;
                            _logger.Error(ex, $"GetBodyStyles General Exception, error: {error}");
                        }
                        finally
                        {
                            if (_resetPool)
                                SQLiteAsyncConnection.ResetPool();
                        }
                        break;

                    default:
                        break;
                }
                STATE++;
            }

            return results;
        }

        /// <summary>
        /// Reports whether the roof_info_types table exists. A successful check returns (0, true)
        /// or (0, false). Any exception returns the HASDBTABLEROOFINFOTYPE_ERROR code with false,
        /// so callers check the code before trusting the flag. The connection belongs to the caller
        /// and is not closed or reset here.
        /// </summary>
        private async Task<(int errorCode, bool hasDBTableRoofInfoType)> HasDBTableRoofInfoType(SQLiteAsyncConnection sQLiteAsyncConnection)
        {
            try
            {
                // Test if roof_info_types table exists. Not all databases have this.
                var tbl_result = await sQLiteAsyncConnection.QueryAsync<bool>(@"
            SELECT true
            FROM sqlite_master
            WHERE type = 'table'
            AND tbl_name = 'roof_info_types'");

                // Any over the returned list: one row for the table means it exists, and no rows
                // means it does not.
                return (0, tbl_result.Any());
            }
            catch (Exception ex)
            {
                LogException(ex);
                int error = (int)Errors.LOCALCRSDATAACCESS_HASDBTABLEROOFINFOTYPE_ERROR;
                _logger.Error(ex, $"{nameof(GetRooftopTypes)} General Exception, error: {error}");
                return (error, false);
            }
        }

        /// <summary>
        /// Lists the rooftop types that match every selection made so far, from make through body
        /// style infos, for one vehicle type and region. Three states: state 1 checks for
        /// roof_info_types, state 2 probes for display_make_id, and state 3 builds the SQL and
        /// parameters and runs the query. A database without roof_info_types, or a failed table
        /// check, yields an empty result set. A caught failure in state 3 yields null. States 1 and
        /// 2 are outside the try, so an exception from opening the connection or from the
        /// display-make probe reaches the caller.
        /// </summary>
        public async Task<ResultSet<RooftopType>> GetRooftopTypes(uint make_id, uint model_id, uint model_info_id, uint extra_model_info_id, uint body_style_id, IEnumerable<uint> body_style_info_ids, VehicleType vehicle_type, DBRegion region)
        {

            ResultSet<RooftopType> results = null;

            SQLiteAsyncConnection db = null;
            bool useDisplayMake = false;

            int STATE = 1;
            int error = 0;
            int NUM_STATES = 3;

            while (STATE <= NUM_STATES && error == 0)
            {
                switch (STATE)
                {
                    case 1:
                        db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

                        var (errorCode, hasDBTableRoofInfoType) = await HasDBTableRoofInfoType(db);
                        // A non-zero code from the check also stops the loop through its error
                        // condition.
                        error = errorCode;

                        if (error != 0 || !hasDBTableRoofInfoType)
                        {
                            // An empty set rather than null, so callers can treat a database
                            // without rooftop data as offering no rooftop choices.
                            results = new ResultSet<RooftopType>(Enumerable.Empty<RooftopType>());
                            // Skips the remaining states. STATE becomes 3 here, the increment at
                            // the end of the loop makes it 4, and 4 is greater than NUM_STATES, so
                            // the loop ends before states 2 and 3 run.
                            STATE = NUM_STATES;
                        }

                        break;

                    case 2:

                        var databaseContainsDisplayMake = await GetDatabaseContainsDisplayMake(db);

                        useDisplayMake = databaseContainsDisplayMake;

                        break;

                    case 3:
                        try
                        {
                            // body_style_info_ids is enumerated here for its count and again below
                            // to bind each id, so the sequence must yield the same items both
                            // times. The count goes to the SQL builder, and one value per id is
                            // bound after body_style_id, so the number of parameters grows with
                            // it.
                            string sql = Constants.DbGetRoofInfo(body_style_info_ids.Count(), useDisplayMake, _lngAbbr);

                            // With display make, make_id comes first and twice; in GetModelInfos
                            // the duplicate also follows the first. Example with make 9, model 12,
                            // model info 30, extra model info 40, body style 50 and body style
                            // infos 60 and 61: 9, 9, 12, 30, 40, 50, 60, 61, vehicle_type, region,
                            // ten values in total.
                            IEnumerable<object> QueryArgs()
                            {
                                if (useDisplayMake)
                                    yield return make_id;
                                yield return make_id;
                                yield return model_id;
                                yield return model_info_id;
                                yield return extra_model_info_id;
                                yield return body_style_id;
                                foreach (var body_style_info_id in body_style_info_ids)
                                    yield return body_style_info_id;
                                yield return vehicle_type;
                                yield return region;
                            }

                            var roofInfos = await db.QueryAsync<RooftopType>(sql, QueryArgs().ToArray());

                            // A null query result falls back to an empty sequence, and the rows
                            // are ordered by RooftopName ignoring case.
                            results = new ResultSet<RooftopType>(
                                        (roofInfos ?? Enumerable.Empty<RooftopType>())
                                                  .OrderBy(roof => roof.RooftopName, StringComparer.InvariantCultureIgnoreCase)
                                                  .ToList());
                        }
                        catch (SQLiteException ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETROOFTOPTYPES_SQLITE_ERROR;
                            _logger.Error(ex, $"{nameof(GetRooftopTypes)} SQLiteException, error: {error}");
                        }
                        catch (Exception ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETROOFTOPTYPES_GENERAL_ERROR;
                            _logger.Error(ex, $"{nameof(GetRooftopTypes)} General Exception, error: {error}");
                        }
                        finally
                        {
                            if (_resetPool)
                                SQLiteAsyncConnection.ResetPool();
                        }
                        break;

                    default:
                        break;
                }
                STATE++;
            }

            return results;
        }

        /// <summary>
        /// Lists the body style infos for one body style in a vehicle type and region. The name
        /// comes from the localized info_ plus suffix column of style_info_types, which is joined
        /// on the shared info value. Returns null on failure, including when the suffix has no
        /// matching column.
        /// </summary>
        public async Task<ResultSet<BodyStyleInfo>> GetBodyStyleInfos(uint body_style_id, VehicleType vt, DBRegion region)
        {
            ResultSet<BodyStyleInfo> results = null;

            int STATE = 1;
            int error = 0;
            int NUM_STATES = 1;

            while (STATE <= NUM_STATES && error == 0)
            {
                switch (STATE)
                {
                    // Execute User Code in here
                    case 1:
                        try
                        {
                            var db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

                            var sql = $@"
            SELECT DISTINCT b.id, si.info_{_lngAbbr} AS info
            FROM body_style_info AS b
            INNER JOIN vehicles AS v ON b.id = v.body_style_info_id
            INNER JOIN style_info_types AS si ON b.info = si.info
            WHERE b.body_style_idp = ?
            AND v.vehicle_type = ?
            AND v.region_id =?
            ORDER BY si.info_{_lngAbbr} ASC";

                            // The bound values fill the three ? marks in order: body_style_id, vt,
                            // region.
                            var bodyStyleInfos = await db.QueryAsync<body_style_info_loc>(sql, body_style_id, vt, region);

                            results = new ResultSet<BodyStyleInfo>(
                                bodyStyleInfos.Select(bsi => new BodyStyleInfo(bsi.id, bsi.info))
                                .OrderBy(bsi => bsi.BodyStyleInfoName, StringComparer.InvariantCultureIgnoreCase).ToList());
                        }
                        catch (SQLiteException ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETBODYSTYLEINFOS_SQLITE_ERROR;
                            _logger.Error(ex, $"GetBodyStyleInfos SQLiteException, error: {error}");
                        }
                        catch (Exception ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETBODYSTYLEINFOS_GENERAL_ERROR;
                            _logger.Error(ex, $"GetBodyStyleInfos General Exception, error: {error}");
                        }
                        finally
                        {
                            if (_resetPool)
                                SQLiteAsyncConnection.ResetPool();
                        }
                        break;

                    default:
                        break;
                }
                STATE++;
            }

            return results;
        }

        /// <summary>
        /// Lists the model years that fit the full selection. GetModelYearMonths receives the
        /// number of body style infos and produces both the SQL and its parameter array from the
        /// selection; rooftop_type_id is passed through even when null. The display-make probe is
        /// awaited inline as the last argument, so it runs after the other arguments are evaluated
        /// and before GetQuery is called. Start and end values are converted to unsigned integers
        /// for each ModelYear.
        /// </summary>
        public async Task<ResultSet<ModelYear>> GetModelYears(bool show_uk_identifyer, QUALARACountry qualaraCountry, uint make_id, uint model_id, uint model_info_id, uint extra_model_info_id, uint bodystyle_id, IEnumerable<uint> bodystyle_info_ids, uint? rooftop_type_id, VehicleType vt, DBRegion region)
        {
            ResultSet<ModelYear> results = null;

            int STATE = 1;
            int error = 0;
            int NUM_STATES = 1;

            while (STATE <= NUM_STATES && error == 0)
            {
                switch (STATE)
                {
                    // Execute User Code in here
                    case 1:
                        try
                        {
                            var db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

                            var q = new GetModelYearMonths(bodystyle_info_ids.Count())
                                    .GetQuery(make_id,
                                                model_id,
                                                model_info_id,
                                                extra_model_info_id,
                                                bodystyle_id,
                                                bodystyle_info_ids,
                                                rooftop_type_id,
                                                vt,
                                                region,
                                                await GetDatabaseContainsDisplayMake(db));

                            // q.Args is the array the builder produced, already in the order its
                            // Query expects.
                            var modelYears = await db.QueryAsync<model_years>(q.Query, q.Args);

                            // Month ids are carried into the result only when all three conditions
                            // hold: the UK identifier option is on, the country is the UK, and the
                            // region is EU. Any other combination, for example the UK with a
                            // non-EU region, uses the constructor that takes years only.
                            if(show_uk_identifyer &&
                                qualaraCountry == QUALARACountry.CNTR_UK &&
                                region == DBRegion.DB_REGION_EU)
                            {
                                results = new ResultSet<ModelYear>(
                                    modelYears.Select(my => new ModelYear(my.id, my.graphic_id, my.rec_id, my.month_start_id, Convert.ToUInt32(my.start), my.month_end_id, Convert.ToUInt32(my.end)
                                )));
                            }
                            else
                            {
                                results = new ResultSet<ModelYear>(
                                  modelYears.Select(my => new ModelYear(my.id, my.graphic_id, my.rec_id, Convert.ToUInt32(my.start), Convert.ToUInt32(my.end))));
                            }
                        }
                        catch (SQLiteException ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETMODELYEARS_SQLITE_ERROR;
                            _logger.Error(ex, $"GetModelYears SQLiteException, error: {error}");
                        }
                        catch (Exception ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETMODELYEARS_GENERAL_ERROR;
                            _logger.Error(ex, $"GetModelYears General Exception, error: {error}");
                        }
                        finally
                        {
                            if (_resetPool)
                                SQLiteAsyncConnection.ResetPool();
                        }
                        break;

                    default:
                        break;
                }
                STATE++;
            }

            return results;
        }

        /// <summary>
        /// Returns the graphics rows whose id equals graphic_id, each with its file number,
        /// components and update version. An id with no row gives an empty result set, and a
        /// failure gives null.
        /// </summary>
        public async Task<ResultSet<VehicleGraphic>> GetVehicleGraphics(uint graphic_id)
        {
            ResultSet<VehicleGraphic> results = null;

            int STATE = 1;
            int error = 0;
            int NUM_STATES = 1;

            while (STATE <= NUM_STATES && error == 0)
            {
                switch (STATE)
                {
                    // Execute User Code in here
                    case 1:
                        try
                        {
                            var db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

                            var vehicleFiles = await db.QueryAsync<graphics>(@"
            SELECT id, vehicle_file_nr, components, upd_version
            FROM graphics
            WHERE id = ?", graphic_id);

                            results = new ResultSet<VehicleGraphic>(
                                vehicleFiles.Select(g => new VehicleGraphic(g.id, g.vehicle_file_nr, g.components, g.upd_version))
                                );
                        }
                        catch (SQLiteException ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETVEHICLEGRAPHICS_SQLITE_ERROR;
                            _logger.Error(ex, $"GetVehicleGraphics SQLiteException, error: {error}");
                        }
                        catch (Exception ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETVEHICLEGRAPHICS_GENERAL_ERROR;
                            _logger.Error(ex, $"GetVehicleGraphics General Exception, error: {error}");
                        }
                        finally
                        {
                            if (_resetPool)
                                SQLiteAsyncConnection.ResetPool();
                        }
                        break;

                    default:
                        break;
                }
                STATE++;
            }

            return results;
        }

        /// <summary>
        /// Lists each distinct combination of vehicle file number, update version, update package
        /// and release across all graphics, ordered by file number. Because DISTINCT covers all
        /// four columns, the same file number appears once for each differing version, package or
        /// release. Returns null on failure.
        /// </summary>
        public async Task<ResultSet<VehicleGraphic>> GetVehicleFileList()
        {
            ResultSet<VehicleGraphic> results = null;

            int STATE = 1;
            int error = 0;
            int NUM_STATES = 1;

            while (STATE <= NUM_STATES && error == 0)
            {
                switch (STATE)
                {
                    // Execute User Code in here
                    case 1:
                        try
                        {
                            var db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

                            var graphics = await (db.QueryAsync<graphics>(@"
            SELECT DISTINCT vehicle_file_nr, upd_version, upd_package, release
            FROM graphics
            ORDER BY vehicle_file_nr")).ConfigureAwait(false);

                            results = new ResultSet<VehicleGraphic>(
                                graphics.Select(g => new VehicleGraphic(g.vehicle_file_nr, g.upd_version, g.upd_package, g.release))
                                );
                        }
                        catch (SQLiteException ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETVEHICLEFILELIST_SQLITE_ERROR;
                            _logger.Error(ex, $"GetVehicleFileList SQLiteException, error: {error}");
                        }
                        catch (Exception ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETVEHICLEFILELIST_GENERAL_ERROR;
                            _logger.Error(ex, $"GetVehicleFileList General Exception, error: {error}");
                        }
                        finally
                        {
                            if (_resetPool)
                                SQLiteAsyncConnection.ResetPool();
                        }
                        break;

                    default:
                        break;
                }
                STATE++;
            }

            return results;
        }

        /// <summary>
        /// Blocking counterpart of GetVehicleFileList, using a synchronous SQLiteConnection on the
        /// calling thread. It runs the same SELECT but keeps only the file number and update
        /// version of each row. Two rows that differ only in package or release therefore produce
        /// two identical-looking entries.
        /// </summary>
        public ResultSet<VehicleGraphic> GetVehicleFileListNonAsync()
        {
            ResultSet<VehicleGraphic> results = null;

            int STATE = 1;
            int error = 0;
            int NUM_STATES = 1;

            while (STATE <= NUM_STATES && error == 0)
            {
                switch (STATE)
                {
                    // Execute User Code in here
                    case 1:
                        try
                        {
                            var db = new SQLiteConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

                            var graphics = db.Query<graphics>(@"
            SELECT DISTINCT vehicle_file_nr, upd_version, upd_package, release
            FROM graphics
            ORDER BY vehicle_file_nr");

                            results = new ResultSet<VehicleGraphic>(
                                graphics.Select(g => new VehicleGraphic(g.vehicle_file_nr, g.upd_version))
                                );
                        }
                        catch (SQLiteException ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETVEHICLEFILELISTNONASYNC_SQLITE_ERROR;
                            _logger.Error(ex, $"GetVehicleFileListNonAsync SQLiteException, error: {error}");
                        }
                        catch (Exception ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETVEHICLEFILELISTNONASYNC_GENERAL_ERROR;
                            _logger.Error(ex, $"GetVehicleFileListNonAsync General Exception, error: {error}");
                        }
                        finally
                        {
                            if (_resetPool)
                                SQLiteAsyncConnection.ResetPool();
                        }
                        break;

                    default:
                        break;
                }
                STATE++;
            }

            return results;
        }

        /// <summary>
        /// Assembles one fully described Vehicle for a rec_id. Exactly one vehicles row must match;
        /// zero or several set the invalid-quantity code and return null. From that row it reads,
        /// each from its own table: make (the display make when set), model, model info, extra
        /// model info, body style and body style info, rooftop type, start and end years, and
        /// graphic. Localized names come from the suffix columns. Every lookup except the rooftop
        /// one uses First, which throws when the referenced row is missing, so any broken link ends
        /// as a logged error and a null result.
        /// </summary>
        public async Task<ResultSet<Vehicle>> GetQualaraVehicleInfo(uint rec_id)
        {
            ResultSet<Vehicle> vehicleList = null;

            int STATE = 1;
            int error = 0;
            int NUM_STATES = 1;

            while (STATE <= NUM_STATES && error == 0)
            {
                switch (STATE)
                {
                    // Execute User Code in here
                    case 1:
                        try
                        {
                            var db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

                            // 1 Get the vehicle writeup that matches the rec_id
                            var results = await db.Table<vehicles>().Where(x => x.rec_id.Equals(rec_id)).ToListAsync();

                            // Check if we have found any matching vehicles
                            if (results.Count == 1)
                            {
                                // Only graphic_id is stored at this point; the file details are
                                // filled in after the years are read.
                                VehicleGraphic graphic = new VehicleGraphic();
                                graphic.VehicleGraphicID = results[0].graphic_id;

                                Make make = new Make();

                                // Display-make rule: display_make_id 0 means the vehicle is shown
                                // under its own make_id, and any other value names the make to
                                // show. This matches the joins used by GetMakes and GetModels.
                                if(results[0].display_make_id == 0)
                                {
                                    make.MakeID = results[0].make_id;
                                }
                                else
                                {
                                    make.MakeID = results[0].display_make_id;
                                }

                                Model model = new Model();
                                model.ModelID = results[0].model_id;

                                ModelInfo model_info = new ModelInfo();
                                model_info.ModelInfoID = results[0].model_info_id;

                                ExtraModelInfo extra_model_info = new ExtraModelInfo();
                                extra_model_info.ExtraModelInfoID = results[0].extra_model_info_id;

                                BodyStyle body_style = new BodyStyle();
                                body_style.BodyStyleID = results[0].body_style_id;

                                BodyStyleInfo body_style_info = new BodyStyleInfo();
                                // Stays a default RooftopType unless the vehicle has a
                                // roof_info_type_id and that row is found below.
                                RooftopType rooftop_type = new RooftopType();
                                body_style_info.BodyStyleInfoID = results[0].body_style_info_id;

                                ModelYear model_year = new ModelYear();
                                model_year.ModelRecID = results[0].rec_id;
                                model_year.ModelYearID = results[0].id;
                                model_year.ModelGraphicID = results[0].graphic_id;

                                // These year ids are looked up in the years table further down to
                                // obtain the numeric years.
                                uint year_start_id = results[0].year_start_id;
                                uint year_end_id = results[0].year_end_id;

                                // Get the values from the frame work database based on the ID's of the vehicle writeup

                                // MAKES - ORM
                                var m = await db.Table<makes>().Where(m => m.id.Equals(make.MakeID)).FirstAsync();
                                make.MakeName = m.make;
                                make.MakeCode = m.code;
                                make.MakeLogo = m.logo;

                                // MODELS - ORM
                                var mo = await db.Table<models>().Where(m => m.id.Equals(model.ModelID)).FirstAsync();
                                model.ModelName = mo.model;

                                // MODEL INFO - ORM
                                var mi = await db.Table<model_info>().Where(mi => mi.id.Equals(model_info.ModelInfoID)).FirstAsync();
                                model_info.ModelInfoName = mi.info;

                                // ExtraModelInfo - ORM
                                var emi = await db.Table<extra_model_info>().Where(emi => emi.id.Equals(extra_model_info.ExtraModelInfoID)).FirstAsync();
                                extra_model_info.ExtraModelInfoName = emi.info;

                                // BodyStyle - Query due to language abbreviation
                                var bsList = await db.QueryAsync<body_style_loc>(
                                    $@"
            SELECT b.id, bs.style_{_lngAbbr} AS style
            FROM body_style b
            INNER JOIN body_styles bs ON b.body_style_id = bs.id
            WHERE b.id = ?", body_style.BodyStyleID);
                                // First throws when no body_style row has this id or no
                                // body_styles row joins to it. The general catch handles that
                                // case.
                                body_style.BodyStyleName = bsList.Cast<body_style_loc>().First().style;

                                // BodyStyleInfo - Query due to language abbreviation
                                var bsiList = await db.QueryAsync<body_style_info_loc>(
                                    $@"
            SELECT b.id, si.info_{_lngAbbr} AS info
            FROM body_style_info AS b
            INNER JOIN style_info_types AS si ON b.info = si.info
            WHERE b.id = ?", body_style_info.BodyStyleInfoID);
                                body_style_info.BodyStyleInfoName = bsiList.Cast<body_style_info_loc>().First().info;

                                // RoofInfo - Query due to language abbreviation
                                if (results[0].roof_info_type_id != null)
                                {
                                    // Runs only when the vehicle has a roof type id.
                                    // FirstOrDefault lets a missing roof_info_types row leave the
                                    // default rooftop type instead of failing the whole lookup.
                                    var roofInfo = (await db.QueryAsync<roof_info_type_loc>(
                                        $@"
            SELECT id, info_{_lngAbbr} AS info
            FROM roof_info_types
            WHERE id = ?", results[0].roof_info_type_id)).FirstOrDefault();

                                    // Built from the vehicle row's id, the roof info id and the
                                    // localized roof text.
                                    if (roofInfo is not null)
                                        rooftop_type = new RooftopType(results[0].id, roofInfo.id, roofInfo.info);
                                }

                                // Get years ORM
                                var y_start = await db.Table<years>().Where(y => y.id.Equals(year_start_id)).FirstAsync();
                                // Convert.ToUInt32 turns the stored year into an unsigned number.
                                // A value it cannot convert throws and lands in the general catch.
                                model_year.ModelYearStart = Convert.ToUInt32(y_start.year);
                                var y_end = await db.Table<years>().Where(y => y.id.Equals(year_end_id)).FirstAsync();
                                model_year.ModelYearEnd = Convert.ToUInt32(y_end.year);

                                // The graphic row supplies the components, file number and update
                                // version. A missing graphic row also ends in the general catch.
                                var graph = await db.Table<graphics>().Where(g => g.id.Equals(graphic.VehicleGraphicID)).FirstAsync();
                                graphic.VehicleGraphicComponents = graph.components;
                                graphic.VehicleGraphicVehicleFileNr = graph.vehicle_file_nr;
                                graphic.VehicleGraphicUpdVersion = graph.upd_version;

                                Vehicle vehicle = new Vehicle();
                                // vehicle_type and region_id are cast straight to the enums, so a
                                // stored number with no named member passes through unchanged.
                                vehicle.VehicleType = (VehicleType)results[0].vehicle_type;
                                vehicle.VehicleRegion = (DBRegion)results[0].region_id;
                                vehicle.VehicleGraphic = graphic;
                                vehicle.VehicleMake = make;
                                vehicle.VehicleModel = model;
                                vehicle.VehicleModelInfo = model_info;
                                vehicle.VehicleExtraModelInfo = extra_model_info;
                                vehicle.VehicleBodyStyle = body_style;
                                vehicle.VehicleBodyStyleInfo = body_style_info;
                                vehicle.VehicleRooftopType = rooftop_type;
                                vehicle.VehicleModelYear = model_year;

                                // Wrapped in a one-element list so the result has the same
                                // ResultSet shape as the other queries.
                                var vehicles = new List<Vehicle>();
                                vehicles.Add(vehicle);

                                vehicleList = new ResultSet<Vehicle>(vehicles as IEnumerable<Vehicle>);
                            }
                            else
                            {
                                // On this zero-or-many path the pool is reset regardless of the
                                // option. The non-zero error then ends the loop with vehicleList
                                // still null, and no log line is written for this case.
                                SQLiteAsyncConnection.ResetPool();
                                error = (int)Errors.LOCALCRSDATAACCESS_GETCRSVEHICLEINFO_INVALID_RESULT_QTY;
                                db = null;
                            }
                        }
                        catch (SQLiteException ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETCRSVEHICLEINFO_SQLITE_ERROR;
                            _logger.Error(ex, $"GetQualaraVehicleInfo SQLiteException, error: {error}");
                        }
                        catch (Exception ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETCRSVEHICLEINFO_GENERAL_ERROR;
                            _logger.Error(ex, $"GetQualaraVehicleInfo General Exception, error: {error}");
                        }
                        finally
                        {
                            if (_resetPool)
                                SQLiteAsyncConnection.ResetPool();
                        }
                        break;

                    default:
                        break;
                }
                STATE++;
            }

            return vehicleList;
        }

        /// <summary>
        /// Returns a release value from the graphics table. The query selects distinct release
        /// values with no ORDER BY, so when several exist, whichever row SQLite returns first is
        /// used. An empty table or a failure gives an empty string.
        /// </summary>
        public async Task<string> GetReleaseVersionAsync()
        {
            int STATE = 1;
            int error = 0;
            int NUM_STATES = 1;

            while (STATE <= NUM_STATES && error == 0)
            {
                switch (STATE)
                {
                    // Execute User Code in here
                    case 1:
                        try
                        {
                            var db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

                            // QueryAsync starts here and is awaited on the next line.
                            // ConfigureAwait(false) wraps the task so that the await resumes
                            // without the captured context.
                            var releases = db.QueryAsync<graphics>(@"
            SELECT DISTINCT g.release
            FROM graphics g").ConfigureAwait(false);

                            var graphicList = await releases;

                            if(graphicList != null)
                            {
                                var graphic = graphicList.FirstOrDefault();
                                if(graphic != null)
                                {
                                    // Returning from inside the try still runs the finally block,
                                    // so the pool reset applies on this path too, and the loop is
                                    // left immediately.
                                    return graphic.release;
                                }
                            }
                        }
                        catch (SQLiteException ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETRELEASEVERSIONASYNC_SQLITE_ERROR;
                            _logger.Error(ex, $"GetQualaraVehicleInfo SQLiteException, error: {error}");
                        }
                        catch (Exception ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETRELEASEVERSIONASYNC_GENERAL_ERROR;
                            _logger.Error(ex, $"GetQualaraVehicleInfo General Exception, error: {error}");
                        }
                        finally
                        {
                            if (_resetPool)
                                SQLiteAsyncConnection.ResetPool();
                        }
                        break;

                    default:
                        break;
                }
                STATE++;
            }

            // Reached when there is no release row or when a failure was caught.
            return string.Empty;
        }

        /// <summary>
        /// Lists the fuel types, with localized names from the type_ plus suffix column, for
        /// vehicles of one model in one region whose graphic has the given file number. Vehicles
        /// whose model info text is exactly a question mark are excluded. Returns null when the
        /// fuel_types table is absent or the query fails, and an empty set when nothing matches.
        /// </summary>
        public async Task<ResultSet<FuelType>> GetModelSpecificTranslatedQualaraFuelTypes(uint model_id, uint region_id, string vehicle_file_nr)
        {
            ResultSet<FuelType> results = null;

            int STATE = 1;
            int error = 0;
            int NUM_STATES = 1;

            while (STATE <= NUM_STATES && error == 0)
            {
                switch (STATE)
                {
                    // Execute User Code in here
                    case 1:
                        try
                        {
                            var db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

                            // Test if fuel_types table exists. Not all databases have this.
                            var tbl_result = await db.QueryAsync<bool>(@"
            SELECT true
            FROM sqlite_master
            WHERE type = 'table'
            AND tbl_name = 'fuel_types'");

                            if (tbl_result.Count > 0)
                            {
                                // The quoted '?' is an SQL string literal, not a placeholder, so
                                // the three bound values fill the three unquoted ? marks in order:
                                // vehicle_file_nr, region_id, model_id. Here region_id arrives as
                                // a plain uint rather than a DBRegion.
                                var fuel_types = await db.QueryAsync<fuel_types>($@"
            SELECT DISTINCT ft.id,  ft.type, ft.type_{_lngAbbr} AS translated_type
            FROM vehicles v JOIN graphics g ON v.graphic_id = g.id JOIN fuel_types ft ON v.fuel_type_id = ft.id JOIN model_info mi ON v.model_info_id = mi.id
            WHERE g.vehicle_file_nr= ?
            AND mi.info <> '?'
            AND v.region_id = ?
            AND v.model_id = ?", vehicle_file_nr, region_id, model_id);

                                results = new ResultSet<FuelType>(
                                    fuel_types.Select(ft => new FuelType(ft.id, ft.type, ft.translated_type))
                                    );
                            }
                        }
                        catch (SQLiteException ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETMODELSPECTRANSCRSFUELTYPES_SQLITE_ERROR;
                            _logger.Error(ex, $"GetModelSpecificQualaraFuelTypes SQLiteException, error: {error}");
                        }
                        catch (Exception ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETMODELSPECTRANSCRSFUELTYPES_GENERAL_ERROR;
                            _logger.Error(ex, $"GetModelSpecificQualaraFuelTypes General Exception, error: {error}");
                        }
                        finally
                        {
                            if (_resetPool)
                                SQLiteAsyncConnection.ResetPool();
                        }
                        break;

                    default:
                        break;
                }
                STATE++;
            }

            return results;
        }
        /// <summary>
        /// Returns the fuel type of one vehicle, found by rec_id, with its localized name. Returns
        /// null when fuel_types is missing. When no vehicle row matches, fuel_type is null, reading
        /// its id throws, and the general catch also leaves the result null.
        /// </summary>
        public async Task<FuelType> GetModelSpecificTranslatedQualaraFuelType(uint rec_id)
        {
            FuelType result = null;

            int STATE = 1;
            int error = 0;
            int NUM_STATES = 1;

            while (STATE <= NUM_STATES && error == 0)
            {
                switch (STATE)
                {
                    // Execute User Code in here
                    case 1:
                        try
                        {
                            var db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

                            // Test if fuel_types table exists. Not all databases have this.
                            var tbl_result = await db.QueryAsync<bool>(@"
            SELECT true
            FROM sqlite_master
            WHERE type = 'table'
            AND tbl_name = 'fuel_types'");

                            if (tbl_result.Count > 0)
                            {
                                var fuel_type = (await db.QueryAsync<fuel_types>($@"
            SELECT ft.id, ft.type, ft.type_{_lngAbbr} AS translated_type
            FROM vehicles v JOIN fuel_types ft ON v.fuel_type_id = ft.id
            WHERE v.rec_id = ?", rec_id)).FirstOrDefault();

                                result = new FuelType(fuel_type.id, fuel_type.type, fuel_type.translated_type);
                            }
                        }
                        catch (SQLiteException ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETMODELSPECTRANSCRSFUELTYPES_SQLITE_ERROR;
                            _logger.Error(ex, $"GetModelSpecificQualaraFuelTypes SQLiteException, error: {error}");
                        }
                        catch (Exception ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETMODELSPECTRANSCRSFUELTYPES_GENERAL_ERROR;
                            _logger.Error(ex, $"GetModelSpecificQualaraFuelTypes General Exception, error: {error}");
                        }
                        finally
                        {
                            if (_resetPool)
                                SQLiteAsyncConnection.ResetPool();
                        }
                        break;

                    default:
                        break;
                }
                STATE++;
            }

            return result;
        }

        /// <summary>
        /// Uses the same filtering as GetModelSpecificTranslatedQualaraFuelTypes but selects only
        /// id and type. translated_type is not in the SELECT, so each fuel_types object keeps the
        /// value it had when created, and that value is passed on as the translated name.
        /// </summary>
        public async Task<ResultSet<FuelType>> GetModelSpecificQualaraFuelTypes(uint model_id, uint region_id, string vehicle_file_nr)
        {
            ResultSet<FuelType> results = null;

            int STATE = 1;
            int error = 0;
            int NUM_STATES = 1;

            while (STATE <= NUM_STATES && error == 0)
            {
                switch (STATE)
                {
                    // Execute User Code in here
                    case 1:
                        try
                        {
                            var db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

                            // Test if fuel_types table exists. Not all databases have this.
                            var tbl_result = await db.QueryAsync<bool>(@"
            SELECT true
            FROM sqlite_master
            WHERE type = 'table'
            AND tbl_name = 'fuel_types'");

                            if (tbl_result.Count > 0)
                            {
                                var fuel_types = await db.QueryAsync<fuel_types>($@"
            SELECT DISTINCT ft.id,  ft.type
            FROM vehicles v JOIN graphics g ON v.graphic_id = g.id JOIN fuel_types ft ON v.fuel_type_id = ft.id JOIN model_info mi ON v.model_info_id = mi.id
            WHERE g.vehicle_file_nr= ?
            AND mi.info <> '?'
            AND v.region_id = ?
            AND v.model_id = ?", vehicle_file_nr, region_id, model_id);

                                results = new ResultSet<FuelType>(
                                    fuel_types.Select(ft => new FuelType(ft.id, ft.type, ft.translated_type))
                                    );
                            }
                        }
                        catch (SQLiteException ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETMODELSPECTRANSCRSFUELTYPES_SQLITE_ERROR;
                            _logger.Error(ex, $"GetModelSpecificQualaraFuelTypes SQLiteException, error: {error}");
                        }
                        catch (Exception ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETMODELSPECTRANSCRSFUELTYPES_GENERAL_ERROR;
                            _logger.Error(ex, $"GetModelSpecificQualaraFuelTypes General Exception, error: {error}");
                        }
                        finally
                        {
                            if (_resetPool)
                                SQLiteAsyncConnection.ResetPool();
                        }
                        break;

                    default:
                        break;
                }
                STATE++;
            }

            return results;
        }
        /// <summary>
        /// Untranslated counterpart of GetModelSpecificTranslatedQualaraFuelType: it reads id and
        /// type by rec_id and leaves translated_type at the fuel_types object's initial value.
        /// Errors are logged under the GETMODELSPECCRSFUELTYPES codes rather than the translated
        /// ones. A missing vehicle row leads to the same null result through the general catch.
        /// </summary>
        public async Task<FuelType> GetModelSpecificQualaraFuelType(uint rec_id)
        {
            FuelType result = null;

            int STATE = 1;
            int error = 0;
            int NUM_STATES = 1;

            while (STATE <= NUM_STATES && error == 0)
            {
                switch (STATE)
                {
                    // Execute User Code in here
                    case 1:
                        try
                        {
                            var db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

                            // Test if fuel_types table exists. Not all databases have this.
                            var tbl_result = await db.QueryAsync<bool>(@"
            SELECT true
            FROM sqlite_master
            WHERE type = 'table'
            AND tbl_name = 'fuel_types'");

                            if (tbl_result.Count > 0)
                            {
                                var fuel_type = (await db.QueryAsync<fuel_types>($@"
            SELECT ft.id, ft.type
            FROM vehicles v JOIN fuel_types ft ON v.fuel_type_id = ft.id
            WHERE v.rec_id = ?", rec_id)).FirstOrDefault();

                                result = new FuelType(fuel_type.id, fuel_type.type, fuel_type.translated_type);
                            }
                        }
                        catch (SQLiteException ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETMODELSPECCRSFUELTYPES_SQLITE_ERROR;
                            _logger.Error(ex, $"GetModelSpecificQualaraFuelTypes SQLiteException, error: {error}");

                        }
                        catch (Exception ex)
                        {
                            LogException(ex);
                            error = (int)Errors.LOCALCRSDATAACCESS_GETMODELSPECCRSFUELTYPES_GENERAL_ERROR;
                            _logger.Error(ex, $"GetModelSpecificQualaraFuelTypes General Exception, error: {error}");
                        }
                        finally
                        {
                            if (_resetPool)
                                SQLiteAsyncConnection.ResetPool();
                        }
                        break;

                    default:
                        break;
                }
                STATE++;
            }

            return result;
        }
        #region Log Exceptions

        // Log the Exception Chain from this Exception
        private void LogException(Exception ex)
        {
            // Logs the exception twice, first with its message as text and then on its own. When
            // there is an inner exception, it also logs the innermost one, returned by
            // GetBaseException, after a "BaseException:" line. A null argument logs nothing.
            if (ex != null)
            {
                _logger.Error(ex, ex.Message);
                _logger.Error(ex);

                if (ex.InnerException != null)
                {
                    _logger.Error("BaseException:");
                    _logger.Error(ex.GetBaseException());
                }
            }
        }
        #endregion

    }
}
