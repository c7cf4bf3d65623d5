/*
 * Read-only access to a local SQLite vehicle database through an EF Core context and a
 * NorlaToRepository, mapping repository results into the shared model types such as Make, Model,
 * ModelYear, VehicleGraphic and FuelType. Initialise must run first: it builds the context and
 * repository and sets the language that localized queries pass to the repository. Most public
 * methods forward one call to the repository and convert the rows. Queries are grouped as counts
 * and lookups by record id, id lookups by OEM id or QR code, the make, model, model info, body
 * style, rooftop and model year selection chain, graphics and file lists, full vehicle info, and
 * translation text tables. Each query logs failures with a numeric code from the private Errors
 * enum and returns a fallback value (null, 0, false, empty string, enum value 0 or an empty
 * dictionary) instead of throwing.
 */
using Qualara.NorlaTo.Dal;
using Qualara.NorlaTo.Dal.Repository;
using QUALARA.Mobile.App.DataAccess.Interfaces;
using static QUALARA.Mobile.App.Extensions.LoggerExtensions;
using QUALARA.Mobile.App.Extensions;
using Microsoft.EntityFrameworkCore;
using QUALARA.Fennozo.Globals.Enums;
using System.Data.Common;
using System.Transactions;
using Microsoft.Data.Sqlite;
using static QUALARA.Mobile.App.View.ExportDialogWrapper;
using QUALARA.Fennozo.Globals;
using Qualara.NorlaTo.Dal.Dto;
using SQLite;

namespace QUALARA.Mobile.App.Data.Local
{
    // This is mettere in place to maintain compatibility while doing the new EF model from ExternalSqLLiteViewDataService
    public class NorlaToView : ILocalQUALARADataAccess, ICRSDataAccess
    {
        private bool _resetPool = false;
        /// <summary>
        /// Path of the SQLite file. Initialise turns it into the connection string "Data Source=" +
        /// path, and GetCurrentDatabaseVersion checks whether the file exists.
        /// </summary>
        private string _dbPath = string.Empty;
        /// <summary>
        /// Language abbreviation passed through LanguageFactory.FromLanguageAbbreviation by every
        /// localized query. It starts as the lower-cased ENU value, the same fallback Initialise
        /// applies when it is given a blank abbreviation.
        /// </summary>
        private string _lngAbbr = QUALARA.Fennozo.Globals.Enums.QUALARALanguage.ENU.ToLower();

        /// <summary>
        /// Null until Initialise runs. Every query dereferences it with the null-forgiving
        /// operator, so a call made before Initialise throws NullReferenceException inside the
        /// method's try. The general catch logs it and the method returns its fallback result
        /// instead of failing loudly.
        /// </summary>
        private NorlaToRepository? repo;
        /// <summary>
        /// Resolved in a field initializer from the app's service provider, so
        /// IPlatformApplication.Current must be set before an instance is created. If it is not
        /// set, construction throws before the constructor body runs.
        /// </summary>
        private readonly ILogger _logger = IPlatformApplication.Current!.Services.GetRequiredService<ILogger<NorlaToView>>();

        /// <summary>
        /// Does no setup. The instance cannot answer queries until Initialise has been called.
        /// </summary>
        public NorlaToView()
        {
        }

        /// <summary>
        /// Must be called before any query. Each call creates a new context, connection and
        /// repository, so calling it again points all later queries at the new path and language.
        /// The resetPool argument is only stored.
        /// </summary>
        public void Initialise(string dbPath, string languageAbbreviation = "", bool resetPool = false)
        {
            _dbPath = dbPath;
            _resetPool = resetPool;
            // A blank or whitespace abbreviation falls back to lower-cased ENU. A non-blank value
            // is kept exactly as given and is not lower-cased, so "GER" stays "GER" when it
            // reaches LanguageFactory.
            _lngAbbr = string.IsNullOrWhiteSpace(languageAbbreviation) ? QUALARA.Fennozo.Globals.Enums.QUALARALanguage.ENU.ToLower() : languageAbbreviation;
            DbContextOptionsBuilder<qualara_selectionContext> optionsBuilder = new DbContextOptionsBuilder<qualara_selectionContext>();
            // No-tracking means entities read through this context are not kept by the change
            // tracker. Each query returns fresh objects, which suits these read-only lookups.
            var dbContext = new qualara_selectionContext(optionsBuilder.UseSqlite("Data Source=" + _dbPath).UseQueryTrackingBehavior(QueryTrackingBehavior.NoTracking).Options);
            // The cast holds because UseSqlite makes the provider's DbConnection a
            // Microsoft.Data.Sqlite SqliteConnection. This gives access to CreateFunction, which
            // the generic DbConnection does not expose.
            Microsoft.Data.Sqlite.SqliteConnection conn = (Microsoft.Data.Sqlite.SqliteConnection)dbContext.Database.GetDbConnection();
            // Registers a deterministic scalar function named lower on this connection. It takes
            // precedence over SQLite's built-in lower for SQL run through this context. The
            // built-in only folds ASCII letters, while .NET ToLower also folds letters such as "Ä"
            // to "ä" under the current culture. The registration happens before the repository
            // receives the context, so it is in place for the first query.
            conn.CreateFunction<string, string>("lower", str => str.ToLower(), true);
            repo = new Qualara.NorlaTo.Dal.Repository.NorlaToRepository(dbContext);

        }

        #region QUALARA Database access All VEHICLE
        /// <summary>
        /// Returns one VersionHistory per database history row. A null result means the query
        /// failed.
        /// </summary>
        public async Task<ResultSet<VersionHistory>?> GetVersionHistory()
        {
            ResultSet<VersionHistory>? results = null;
            try
            {
                IReadOnlyList<DatabaseHistoryType> databaseHistory = await repo!.GetDatabaseHistory();
                // Each row's Id is narrowed with an unchecked (uint) cast, which does not throw
                // for out-of-range values. The release name passes through unchanged.
                results = databaseHistory.Select(history => new VersionHistory((uint)history.Id, history.ReleaseName)).ToResultSet();
            }
            catch (SQLiteException sex)
            {
                // Both catches log the exception twice: once through LogException, and once
                // through LogError with the integer value of the method's Errors member. Execution
                // then falls through to the fallback return, so the caller never sees the
                // exception. SQLiteException must stay above Exception, because a general catch
                // placed first would make the specific one unreachable and fail to compile.
                _logger.LogException(sex);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETVERSIONHISTORY_SQLITE_ERROR;
                _logger.LogError(sex, $"GetVersionHistory SQLiteException, error: {error}");
            }
            catch (Exception e)
            {
                _logger.LogException(e);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETVERSIONHISTORY_GENERAL_ERROR;
                _logger.LogError(e, $"GetVersionHistory General Exception, error: {error}");
            }
            return results;
        }
        #endregion

        #region QUALARA Database access SPECIFIC VEHICLE

        /// <summary>
        /// Counting all records in QUALARA DB for the given region
        /// </summary>
        /// <param name="dbRegion"></param>
        /// <returns></returns>
        public async Task<int> CountAllVehiclesAsync(DBRegion dbRegion)
        {
            try
            {
                // The repository task is awaited inside the try so that a faulted task is caught
                // here. Returning the task without awaiting it would let its exception pass by
                // both catches.
                return await repo!.CountVehiclesOfRegion(dbRegion);
            }
            catch (SQLiteException sex)
            {
                _logger.LogException(sex);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASECOUNTALLVEHICLES_SQLITE_ERROR;
                _logger.LogError(sex, $"{nameof(CountAllVehiclesAsync)} :: SQLiteException, error: {error}");
            }
            catch (Exception e)
            {
                _logger.LogException(e);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASECOUNTALLVEHICLES_GENERAL_ERROR;
                _logger.LogError(e, $"{nameof(CountAllVehiclesAsync)} :: General Exception, error: {error}");
            }

            // A failure returns 0, which is also the count for a region with no vehicles. Only the
            // log tells the two apart.
            return 0;
        }

        /// <summary>
        /// Counting all records in QUALARA DB for the given region
        /// </summary>
        /// <param name="dbRegion"></param>
        /// <returns></returns>
        public async Task<int> CountVehicles(VehicleType vehicleType, DBRegion dbRegion)
        {
            try
            {
                // Same as CountAllVehiclesAsync, narrowed to one vehicle type within the region,
                // with 0 on failure.
                return await repo!.CountVehiclesOfTypeAndRegion(vehicleType, dbRegion);
            }
            catch (SQLiteException sex)
            {
                _logger.LogException(sex);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASECOUNTVEHICLES_SQLITE_ERROR;
                _logger.LogError(sex, $"{nameof(CountVehicles)} SQLiteException, error: {error}");
            }
            catch (Exception e)
            {
                _logger.LogException(e);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASECOUNTVEHICLES_GENERAL_ERROR;
                _logger.LogError(e, $"{nameof(CountVehicles)} General Exception, error: {error}");
            }

            return 0;
        }

        public async Task<DBRegion> GetDBRegion(uint rec_id)
        {
            try
            {
                // The repository yields a nullable region, and ?? 0 turns a missing vehicle into
                // enum value 0 (the literal 0 converts implicitly to any enum type).
                // default(DBRegion) below is also 0, so an unknown record id and a failed query
                // give the same result.
                return await repo!.GetDatabaseRegionOfVehicle(rec_id) ?? 0;
            }
            catch (SQLiteException sex)
            {
                _logger.LogException(sex);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETDBREGION_SQLITE_ERROR;
                _logger.LogError(sex, $"{nameof(GetDBRegion)} SQLiteException, error: {error}");
            }
            catch (Exception e)
            {
                _logger.LogException(e);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETDBREGION_GENERAL_ERROR;
                _logger.LogError(e, $"{nameof(GetDBRegion)} General Exception, error: {error}");
            }

            var res = default(DBRegion);
            return (res);
        }

        public async Task<VehicleType> GetDBVehicleType(uint rec_id)
        {
            try
            {
                // Same null-to-0 rule as GetDBRegion. The (uint) cast on rec_id changes nothing
                // because the parameter is already uint.
                return await repo!.GetVehicleTypeOfVehicle((uint)rec_id) ?? 0;
            }
            catch (SQLiteException sex)
            {
                _logger.LogException(sex);
                var error = (int)Errors.NORLATOVIEW_ERROR_BASEGETDBVEHICLETYPE_SQLITE_ERROR;
                _logger.LogError(sex, $"{nameof(GetDBRegion)} SQLiteException, error: {error}");
            }
            catch (Exception e)
            {
                _logger.LogException(e);
                var error = (int)Errors.NORLATOVIEW_ERROR_BASEGETDBVEHICLETYPE_GENERAL_ERROR;
                _logger.LogError(e, $"{nameof(GetDBRegion)} General Exception, error: {error}");
            }

            var res = default(VehicleType);

            return (res);
        }

        public async Task<UpdateManagementVehicle?> GetUpdateManagementVehicle(uint rec_id)
        {
            try
            {
                // Looks up one vehicle by record id in the language held in _lngAbbr. A null
                // result skips the mapping and reaches the final return null, the same result a
                // failure gives.
                var updateManagementVehicle = await repo!.GetManagementVehicleByRecordId(rec_id, LanguageFactory.FromLanguageAbbreviation(_lngAbbr));
                if (updateManagementVehicle != null)
                {
                    // Flattens the nested result into display strings and ids: localized
                    // descriptions become text, RooftopType.Id is narrowed to uint, and
                    // VehicleType.Id is cast to VehicleType and formatted with "D". That format
                    // yields the enum's decimal value, so a type whose value is 2 gives "2" rather
                    // than its member name.
                    return new UpdateManagementVehicle()
                    {
                        BodyStyleInfo = updateManagementVehicle.BodyStyleInfo.LocalizedDescription,
                        BodyStyleInfoId = updateManagementVehicle.BodyStyleInfo.Style,
                        ExtraModelInfo = updateManagementVehicle.ExtraModelInfo.Name,
                        Region = updateManagementVehicle.DatabaseRegion,
                        RooftopType = updateManagementVehicle.RooftopType.LocalizedDescription,
                        RooftopTypeId = (uint)updateManagementVehicle.RooftopType.Id,
                        VehicleTypeId = ((VehicleType)updateManagementVehicle.VehicleType.Id).ToString("D"),
                        VehicleTypeInfo = updateManagementVehicle.VehicleType.LocalizedDescription,
                    };
                }
            }
            catch (SQLiteException sex)
            {
                _logger.LogException(sex);
                var error = (int)Errors.NORLATOVIEW_ERROR_BASEGETDBREGION_SQLITE_ERROR;
                _logger.LogError(sex, $"{nameof(GetDBRegion)} SQLiteException, error: {error}");
            }
            catch (Exception e)
            {
                _logger.LogException(e);
                var error = (int)Errors.NORLATOVIEW_ERROR_BASEGETDBREGION_GENERAL_ERROR;
                _logger.LogError(e, $"{nameof(GetDBRegion)} General Exception, error: {error}");
            }

            return null;
        }

        public async Task<bool> CheckRecID(uint rec_id)
        {
            try
            {
                // False is returned both when the record id is absent and when the query fails.
                return await repo!.IsVehicleInDatabaseByRecordId(rec_id);
            }
            catch (SQLiteException sex)
            {
                _logger.LogException(sex);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASECHECKRECID_SQLITE_ERROR;
                _logger.LogError(sex, $"{nameof(CheckRecID)} SQLiteException, error: {error}");
            }
            catch (Exception e)
            {
                _logger.LogException(e);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASECHECKRECID_GENERAL_ERROR;
                _logger.LogError(e, $"{nameof(CheckRecID)} General Exception, error: {error}");
            }

            return false;
        }
        #endregion

        #region OBD / QRCode
        public async Task<List<uint>?> GetRecIDsFromOemID(string oem_id)
        {
            List<uint>? db_rec_ids = null;
            try
            {
                // The repository may return several record ids for one OEM id, or null.
                var recIds = await repo!.GetVehicleRecordIdsByOemId(oem_id);
                // Convert.ToUInt32 is checked, so a negative or oversized id throws
                // OverflowException. ToList forces that conversion inside the try, so the general
                // catch turns such a throw into null for the whole list rather than a partial one.
                // A null repository result also yields null, while an empty sequence yields an
                // empty list.
                db_rec_ids = recIds?.Select(Convert.ToUInt32).ToList();
            }
            catch (SQLiteException sex)
            {
                _logger.LogException(sex);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETRECIDSFROMOEMID_SQLITE_ERROR;
                _logger.LogError(sex, $"{nameof(GetRecIDsFromOemID)} SQLiteException, error: {error}");
            }
            catch (InvalidOperationException iex)
            {
                // InvalidOperationException gets its own code so it can be told apart in the log.
                // It must stay between the SQLite catch and the general catch.
                _logger.LogException(iex);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETRECIDSFROMOEMID_INVALIDOPERATION_ERROR;
                _logger.LogError(iex, $"{nameof(GetRecIDsFromOemID)} InvalidOperationException, error: {error}");
            }
            catch (Exception e)
            {
                _logger.LogException(e);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETRECIDSFROMOEMID_GENERAL_ERROR;
                _logger.LogError(e, $"{nameof(GetRecIDsFromOemID)} General Exception, error: {error}");
            }

            // Null means either no repository result or a failure. An empty list means the lookup
            // ran and matched nothing.
            return db_rec_ids;
        }

        public async Task<List<uint>?> GetRecIDsFromQRCode(string qr_code)
        {
            List<uint>? db_rec_ids = null;
            try
            {
                // Same flow as GetRecIDsFromOemID, keyed by the scanned QR code text, with the
                // same checked conversion and null rules.
                var recIds = await repo!.GetVehicleRecordIdsByQrCode(qr_code);
                db_rec_ids = recIds?.Select(Convert.ToUInt32).ToList();
            }
            catch (SQLiteException sex)
            {
                _logger.LogException(sex);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETRECIDSFROMQRCODE_SQLITE_ERROR;
                _logger.LogError(sex, $"{nameof(GetRecIDsFromQRCode)} SQLiteException, error: {error}");
            }
            catch (InvalidOperationException iex)
            {
                _logger.LogException(iex);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETRECIDSFROMQRCODE_INVALIDOPERATION_ERROR;
                _logger.LogError(iex, $"{nameof(GetRecIDsFromQRCode)} InvalidOperationException, error: {error}");
            }
            catch (Exception e)
            {
                _logger.LogException(e);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETRECIDSFROMQRCODE_GENERAL_ERROR;
                _logger.LogError(e, $"{nameof(GetRecIDsFromQRCode)} General Exception, error: {error}");
            }

            return db_rec_ids;
        }
        #endregion

        #region QUALARA Database access ALL AVAILABLE Releases

        public async Task<string> GetCurrentDatabaseVersion()
        {
            var exists = File.Exists(_dbPath);
            string databaseVersion = string.Empty;

            try
            {
                // A null release name leaves databaseVersion empty, so an empty string means
                // either no release row or a failed query.
                var name = await repo!.GetLatestDatabaseReleaseName();
                if (name != null)
                {
                    databaseVersion = name;
                }
            }
            catch (SQLiteException sex)
            {
                _logger.LogException(sex);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETCURRENTDATABASEVERSION_SQLITE_ERROR;
                _logger.LogError(sex, $"{nameof(GetCurrentDatabaseVersion)} SQLiteException, error: {error}");
            }
            catch (Exception e)
            {
                _logger.LogException(e);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETCURRENTDATABASEVERSION_GENERAL_ERROR;
                _logger.LogError(e, $"{nameof(GetCurrentDatabaseVersion)} General Exception, error: {error}");
            }

            return databaseVersion;
        }

        #endregion

        #region Search Vehicles

        /// <summary>
        /// The preselected search vehicles are the ones that don't require the user to select anything and just browse through until they find what they want.
        /// These are things like cars with navigation.
        /// </summary>
        /// <param name="region"></param>
        /// <returns></returns>
        public async Task<List<SearchVehicle>?> GetAllSearchVehiclesAsync(QUALARA.Fennozo.Globals.Enums.DBRegion region)
        {
            try
            {
                // Returns the preselected search vehicles for one region.
                var searchVehicles = await repo!.GetAllSearchVehicles(region);
                // Make and model ids use the checked Convert.ToUInt32, so a negative id throws
                // inside the try (ToList forces evaluation). The whole call then returns null
                // instead of a partial list. VehicleType is converted to its int value.
                return searchVehicles?.Select(x => new QUALARA.Fennozo.Globals.SearchVehicle()
                {
                    MakeID = Convert.ToUInt32(x.Make.Id),
                    MakeName = x.Make.Name,
                    ModelID = Convert.ToUInt32(x.Model.Id),
                    ModelName = x.Model.Name,
                    VehicleType = (int)x.VehicleType,
                })?.ToList();
            }
            catch (SQLiteException sex)
            {
                _logger.LogException(sex);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETALLSEARCHITEMS_SQLITE_ERROR;
                _logger.LogError(sex, $"{nameof(GetAllSearchVehiclesAsync)} :: SQLiteException, error: {error}");
            }
            catch (Exception e)
            {
                _logger.LogException(e);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETALLSEARCHITEMS_GENERAL_ERROR;
                _logger.LogError(e, $"{nameof(GetAllSearchVehiclesAsync)} :: General Exception, error: {error}");
            }

            return null;
        }

        public async Task<ResultSet<Make>?> GetMakes(VehicleType vt, QUALARA.Fennozo.Globals.Enums.DBRegion region)
        {
            try
            {
                // Unlike the lookups that follow, makes are not re-sorted here and keep the
                // repository's order.
                var makes = await repo!.GetMakes(vt, region);
                return makes?.Select(make => new Make((uint)make.Id, make.Name)).ToResultSet();
            }
            catch (SQLiteException sex)
            {
                _logger.LogException(sex);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETMAKES_SQLITE_ERROR;
                _logger.LogError(sex, $"{nameof(GetMakes)} SQLiteException, error: {error}");
            }
            catch (Exception e)
            {
                _logger.LogException(e);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETMAKES_GENERAL_ERROR;
                _logger.LogError(e, $"{nameof(GetMakes)} General Exception, error: {error}");
            }
            return null;
        }

        public async Task<ResultSet<Model>?> GetModels(uint make_id, VehicleType vt, DBRegion region)
        {
            try
            {
                var models = await repo!.GetModelsOfMake(make_id, vt, region);
                // Sorted after mapping by ModelName, case-insensitively under the invariant
                // culture: "a4", "A3", "b1" become "A3", "a4", "b1". OrderBy is stable, so names
                // that differ only in case, such as "golf" and "Golf", keep the repository's
                // order.
                return models?.Select(model => new Model((uint)model.Id, model.Name)).OrderBy(model => model.ModelName, StringComparer.InvariantCultureIgnoreCase).ToResultSet();
            }
            catch (SQLiteException sex)
            {
                _logger.LogException(sex);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETMODELS_SQLITE_ERROR;
                _logger.LogError(sex, $"{nameof(GetModels)} SQLiteException, error: {error}");
            }
            catch (Exception e)
            {
                _logger.LogException(e);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETMODELS_GENERAL_ERROR;
                _logger.LogError(e, $"{nameof(GetModels)} General Exception, error: {error}");
            }
            return null;
        }

        public async Task<ResultSet<ModelInfo>?> GetModelInfos(bool worst_case, uint make_id, uint model_id, VehicleType vt, DBRegion region)
        {
            try
            {
                // The repository takes model_id first, then worst_case, then make_id, which
                // differs from this method's parameter order; keep the argument mapping in step if
                // either signature changes. The results are sorted by ModelInfoName, as in
                // GetModels.
                return (await repo!.GetModelInfoOfModel(model_id, worst_case, make_id, vt, region))?.Select(modelInfo => new ModelInfo((uint)modelInfo.Id, modelInfo.Name)).OrderBy(modelInfo => modelInfo.ModelInfoName, StringComparer.InvariantCultureIgnoreCase).ToResultSet();
            }
            catch (SQLiteException sex)
            {
                _logger.LogException(sex);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETMODELINFOS_SQLITE_ERROR;
                _logger.LogError(sex, $"{nameof(GetModelInfos)} SQLiteException, error: {error}");
            }
            catch (Exception e)
            {
                _logger.LogException(e);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETMODELINFOS_GENERAL_ERROR;
                _logger.LogError(e, $"{nameof(GetModelInfos)} General Exception, error: {error}");
            }
            return null;
        }

        public async Task<ResultSet<ExtraModelInfo>?> GetExtraModelInfos(uint make_id, uint model_info_id, VehicleType vt, DBRegion region)
        {
            try
            {
                // The repository again takes model_info_id before make_id, the reverse of this
                // method's parameter order.
                var extraModelInfos = await repo!.GetExtraModelInfosOfModelInfo(model_info_id, make_id, vt, region);
                return extraModelInfos?.Select(extraModelInfo => new ExtraModelInfo((uint)extraModelInfo.Id, extraModelInfo.Name)).OrderBy(extraModelInfo => extraModelInfo.ExtraModelInfoName, StringComparer.InvariantCultureIgnoreCase).ToResultSet();
            }
            catch (SQLiteException sex)
            {
                _logger.LogException(sex);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETEXTRAMODELINFOS_SQLITE_ERROR;
                _logger.LogError(sex, $"{nameof(GetExtraModelInfos)} SQLiteException, error: {error}");
            }
            catch (Exception e)
            {
                _logger.LogException(e);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETEXTRAMODELINFOS_GENERAL_ERROR;
                _logger.LogError(e, $"{nameof(GetExtraModelInfos)} General Exception, error: {error}");
            }
            return null;
        }



        public async Task<ResultSet<BodyStyle>?> GetBodyStyles(uint extra_model_info_id, VehicleType vt, DBRegion region)
        {
            try
            {
                // Body styles are fetched in the current language. Description becomes
                // BodyStyleName, which is also the sort key.
                var bodyStyles = await repo!.GetBodyStylesOfExtraModelInfo(extra_model_info_id, LanguageFactory.FromLanguageAbbreviation(_lngAbbr), vt, region);
                return bodyStyles?.Select(bs => new BodyStyle((uint)bs.Id, bs.Description)).OrderBy(bs => bs.BodyStyleName, StringComparer.InvariantCultureIgnoreCase).ToResultSet();
            }
            catch (SQLiteException sex)
            {
                _logger.LogException(sex);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETBODYSTYLES_SQLITE_ERROR;
                _logger.LogError(sex, $"{nameof(GetBodyStyles)} SQLiteException, error: {error}");
            }
            catch (Exception e)
            {
                _logger.LogException(e);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETBODYSTYLES_GENERAL_ERROR;
                _logger.LogError(e, $"{nameof(GetBodyStyles)} General Exception, error: {error}");
            }
            return null;
        }

        public async Task<ResultSet<RooftopType>?> GetRooftopTypes(uint make_id, uint model_id, uint model_info_id, uint extra_model_info_id, uint body_style_id, IEnumerable<uint> body_style_info_ids, VehicleType vehicle_type, DBRegion region)
        {
            try
            {
                // All eight filters go to the repository in the same order this method receives
                // them.
                var rooftopTypes = await repo!.GetRooftopTypes(make_id, model_id, model_info_id, extra_model_info_id, body_style_id, body_style_info_ids, vehicle_type, region);
                // The same Id value fills both numeric constructor arguments. The results are not
                // sorted, and no language is passed to the repository even though
                // LocalizedDescription is read.
                return rooftopTypes?.Select(rooftopType => new RooftopType((uint)rooftopType.Id, (uint)rooftopType.Id, rooftopType.LocalizedDescription)).ToResultSet();

            }
            catch (SQLiteException sex)
            {
                _logger.LogException(sex);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETROOFTOPTYPES_SQLITE_ERROR;
                _logger.LogError(sex, $"{nameof(GetRooftopTypes)} SQLiteException, error: {error}");
            }
            catch (Exception e)
            {
                _logger.LogException(e);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETROOFTOPTYPES_GENERAL_ERROR;
                _logger.LogError(e, $"{nameof(GetRooftopTypes)} General Exception, error: {error}");
            }
            return null;
        }

        public async Task<ResultSet<BodyStyleInfo>?> GetBodyStyleInfos(uint body_style_id, VehicleType vt, DBRegion region)
        {
            try
            {
                var bodyStyleInfos = await repo!.GetBodySytleInfosOfBodyStyle(body_style_id, LanguageFactory.FromLanguageAbbreviation(_lngAbbr), vt, region);
                // Sorts the repository rows by LocalizedDescription before mapping. That same text
                // becomes the BodyStyleInfo name, so the order matches what sorting after mapping
                // would give.
                return bodyStyleInfos?.OrderBy(bodyStyle => bodyStyle.LocalizedDescription, StringComparer.InvariantCultureIgnoreCase).Select(bodyStyleInfo => new BodyStyleInfo((uint)bodyStyleInfo.Id, bodyStyleInfo.LocalizedDescription)).ToResultSet();
            }
            catch (SQLiteException sex)
            {
                _logger.LogException(sex);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETBODYSTYLEINFOS_SQLITE_ERROR;
                _logger.LogError(sex, $"{nameof(GetBodyStyleInfos)} SQLiteException, error: {error}");
            }
            catch (Exception e)
            {
                _logger.LogException(e);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETBODYSTYLEINFOS_GENERAL_ERROR;
                _logger.LogError(e, $"{nameof(GetBodyStyleInfos)} General Exception, error: {error}");
            }
            return null;
        }

        public async Task<ResultSet<ModelYear>?> GetModelYears(bool show_uk_identifyer, QUALARACountry qualaraCountry, uint make_id, uint model_id, uint model_info_id, uint extra_model_info_id, uint bodystyle_id, IEnumerable<uint> bodystyle_info_ids, uint? rooftop_type_id, VehicleType vt, DBRegion region)
        {
            try
            {
                // show_uk_identifyer and qualaraCountry are not sent to the repository; they only
                // choose which ModelYear constructor is used below. rooftop_type_id is forwarded
                // as given, null included.
                var modelYears = await repo!.GetModelYears(make_id, model_id, model_info_id, extra_model_info_id, bodystyle_id, bodystyle_info_ids, rooftop_type_id, vt, region);
                return modelYears?.Select(modelYear =>
                {
                    // Months are kept only when all three conditions hold: the flag is set, the
                    // region is GreatBritain and the country is UK. Any other combination uses the
                    // five-argument constructor without months. The test does not depend on the
                    // row, so every row of one call takes the same branch.
                    if (show_uk_identifyer && region == DBRegion.DatabaseRegionGreatBritain && qualaraCountry == QUALARACountry.QUALARACountryUK)
                    {
                        // Months are shifted down by one before narrowing, so StartMonth 3 becomes
                        // 2 and EndMonth 12 becomes 11. ModelYear therefore receives months
                        // counted from 0.
                        return new ModelYear((uint)modelYear.VehicleId, (uint)modelYear.GraphicId, (uint)modelYear.RecordId, ((uint)(modelYear.StartMonth-1)), (uint)modelYear.StartYear, ((uint)(modelYear.EndMonth-1)), (uint)modelYear.EndYear);
                    }
                    else
                    {
                        return new ModelYear((uint)modelYear.VehicleId, (uint)modelYear.GraphicId, (uint)modelYear.RecordId, (uint)modelYear.StartYear, (uint)modelYear.EndYear);
                    }
                }).ToResultSet();
            }
            catch (SQLiteException sex)
            {
                _logger.LogException(sex);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETMODELYEARS_SQLITE_ERROR;
                _logger.LogError(sex, $"{nameof(GetModelYears)} SQLiteException, error: {error}");
            }
            catch (Exception e)
            {
                _logger.LogException(e);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETMODELYEARS_GENERAL_ERROR;
                _logger.LogError(e, $"{nameof(GetModelYears)} General Exception, error: {error}");
            }
            return null;
        }

        public async Task<ResultSet<VehicleGraphic>?> GetVehicleGraphics(uint graphic_id)
        {
            try
            {
                var graphicTypes = await repo!.GetGraphics(graphic_id);
                // A null GraphicId becomes 0. FileNumber, Components and UpdateVersion pass
                // through unchanged.
                return graphicTypes?.Select(graphic => new VehicleGraphic((uint)(graphic.GraphicId ?? 0), graphic.FileNumber, graphic.Components, graphic.UpdateVersion)).ToResultSet();
            }
            catch (SQLiteException sex)
            {
                _logger.LogException(sex);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETVEHICLEGRAPHICS_SQLITE_ERROR;
                _logger.LogError(sex, $"{nameof(GetVehicleGraphics)} SQLiteException, error: {error}");
            }
            catch (Exception e)
            {
                _logger.LogException(e);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETVEHICLEGRAPHICS_GENERAL_ERROR;
                _logger.LogError(e, $"{nameof(GetVehicleGraphics)} General Exception, error: {error}");
            }
            return null;
        }
        public async Task<ResultSet<VehicleGraphic>?> GetVehicleFileList()
        {
            ResultSet<VehicleGraphic>? results = null;
            try
            {
                // Lists every vehicle file known to the database, with no region or vehicle
                // filter.
                var graphicTypes = await repo!.GetAllVehicleFiles();
                // Uses the four-argument VehicleGraphic constructor: file number, update version,
                // update package and release version, with no graphic id.
                results = graphicTypes?.Select(g => new VehicleGraphic(g.FileNumber, g.UpdateVersion, g.UpdatePackage, g.ReleaseVersion)).ToResultSet();
                return results;
            }
            catch (SQLiteException sex)
            {
                _logger.LogException(sex);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETVEHICLEFILELIST_SQLITE_ERROR;
                _logger.LogError(sex, $"{nameof(GetVehicleFileList)} SQLiteException, error: {error}");
            }
            catch (Exception e)
            {
                _logger.LogException(e);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETVEHICLEFILELIST_GENERAL_ERROR;
                _logger.LogError(e, $"{nameof(GetVehicleFileList)} General Exception, error: {error}");
            }

            return results;
        }

        public ResultSet<VehicleGraphic>? GetVehicleFileListNonAsync()
        {
            // Blocks the calling thread until the async version finishes. That version catches and
            // logs its own failures, so this returns null on failure rather than throwing.
            return GetVehicleFileList().GetAwaiter().GetResult();
        }

        #endregion

        #region qualara Database access Vehicle/Model Info
        public async Task<ResultSet<Fennozo.Globals.Vehicle>?> GetQualaraVehicleInfo(uint rec_id)
        {
            try
            {
                // Fetches one vehicle by record id in the current language. If the repository
                // returns null, the first property access below throws NullReferenceException and
                // the general catch returns null.
                QualaraVehicle qualaraVehicle = await repo!.GetVehicleByRecId(rec_id, LanguageFactory.FromLanguageAbbreviation(_lngAbbr));

                // A null GraphicId becomes 0, as in GetVehicleGraphics.
                VehicleGraphic vehicleGraphic = new VehicleGraphic()
                {
                    VehicleGraphicID = (uint)(qualaraVehicle.Graphic.GraphicId ?? 0),
                    VehicleGraphicComponents = qualaraVehicle.Graphic.Components,
                    VehicleGraphicVehicleFileNr = qualaraVehicle.Graphic.FileNumber,
                    VehicleGraphicUpdVersion = qualaraVehicle.Graphic.UpdateVersion
                };

                // The display make wins whenever its Id is not null; otherwise the underlying make
                // is used. The id and the name run the same test, so they always come from the
                // same source.
                Make make = new Make()
                {
                    MakeID = (uint)(qualaraVehicle.Make.DisplayMake.Id != null ? qualaraVehicle.Make.DisplayMake.Id : qualaraVehicle.Make.Make.Id),
                    MakeName = qualaraVehicle.Make.DisplayMake.Id != null ? qualaraVehicle.Make.DisplayMake.Name : qualaraVehicle.Make.Make.Name
                };

                Model model = new Model()
                {
                    ModelID = (uint)qualaraVehicle.Model.Id,
                    ModelName = qualaraVehicle.Model.Name
                };

                ModelInfo modelInfo = new ModelInfo()
                {
                    ModelInfoID = (uint)qualaraVehicle.ModelInfo.Id,
                    ModelInfoName = qualaraVehicle.ModelInfo.Name
                };

                ExtraModelInfo extraModelInfo = new ExtraModelInfo()
                {
                    ExtraModelInfoID = (uint)qualaraVehicle.ExtraModelInfo.Id,
                    ExtraModelInfoName = qualaraVehicle.ExtraModelInfo.Name
                };

                BodyStyle bodyStyle = new BodyStyle()
                {
                    BodyStyleID = (uint)qualaraVehicle.BodyStyle.Id,
                    BodyStyleName = qualaraVehicle.BodyStyle.LocalizedDescription
                };

                BodyStyleInfo bodyStyleInfo = new BodyStyleInfo()
                {
                    BodyStyleInfoID = (uint)qualaraVehicle.BodyStyleInfo.Id,
                    BodyStyleInfoName = qualaraVehicle.BodyStyleInfo.LocalizedDescription
                };

                // VehicleId is taken from ModelYear.VehicleId rather than from the rooftop data.
                // The same value also becomes ModelYearID below.
                RooftopType rooftopType = new RooftopType()
                {
                    RooftopId = (uint)qualaraVehicle.RooftopType.Id,
                    VehicleId = (uint)qualaraVehicle.ModelYear.VehicleId,
                    RooftopName = qualaraVehicle.RooftopType.LocalizedDescription
                };

                // Only start and end years are set here, with no months, unlike the UK branch of
                // GetModelYears.
                ModelYear modelYear = new ModelYear()
                {
                    ModelRecID = (uint)qualaraVehicle.ModelYear.RecordId,
                    ModelYearID = (uint)qualaraVehicle.ModelYear.VehicleId,
                    ModelGraphicID = (uint)qualaraVehicle.ModelYear.GraphicId,
                    ModelYearStart = (uint)qualaraVehicle.ModelYear.StartYear,
                    ModelYearEnd = (uint)qualaraVehicle.ModelYear.EndYear,
                };

                Vehicle vehicle = new Vehicle()
                {
                    VehicleType = qualaraVehicle.VehicleType.VehicleType,
                    VehicleRegion = qualaraVehicle.DatabaseRegion,
                    VehicleGraphic = vehicleGraphic,
                    VehicleMake = make,
                    VehicleModel = model,
                    VehicleModelInfo = modelInfo,
                    VehicleExtraModelInfo = extraModelInfo,
                    VehicleBodyStyle = bodyStyle,
                    VehicleBodyStyleInfo = bodyStyleInfo,
                    VehicleRooftopType = rooftopType,
                    VehicleModelYear = modelYear
                };

                // The single vehicle is wrapped in a one-element result set, so callers read it
                // the same way as the list lookups.
                return new List<Vehicle>() { vehicle }.ToResultSet();
            }
            catch (SQLiteException sex)
            {
                _logger.LogException(sex);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETCRSVEHICLEINFO_SQLITE_ERROR;
                _logger.LogError(sex, $"{nameof(GetQualaraVehicleInfo)} SQLiteException, error: {error}");
            }
            catch (Exception e)
            {
                _logger.LogException(e);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETCRSVEHICLEINFO_GENERAL_ERROR;
                _logger.LogError(e, $"{nameof(GetQualaraVehicleInfo)} General Exception, error: {error}");
            }

            return null;
        }

        public async Task<string> GetReleaseVersionAsync()
        {
            string? result = null;
            try
            {
                // A null release version becomes an empty string at the return, so an empty string
                // means missing or failed.
                result = await repo!.GetReleaseVersion();
            }
            catch (SQLiteException sex)
            {
                _logger.LogException(sex);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETRELEASEVERSIONASYNC_SQLITE_ERROR;
                _logger.LogError(sex, $"{nameof(GetQualaraVehicleInfo)} SQLiteException, error: {error}");
            }
            catch (Exception e)
            {
                _logger.LogException(e);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETRELEASEVERSIONASYNC_GENERAL_ERROR;
                _logger.LogError(e, $"{nameof(GetQualaraVehicleInfo)} General Exception, error: {error}");
            }
            return result ?? string.Empty;
        }

        public async Task<ResultSet<Fennozo.Globals.FuelType>?> GetModelSpecificTranslatedQualaraFuelTypes(uint model_id, uint region_id, string vehicle_file_nr)
        {
            try
            {
                // region_id is cast to DatabaseRegion without a range check, so any uint is
                // accepted. vehicle_file_nr is passed before the language.
                var fuelTypes = await repo!.GetFuelTypesOfModel(model_id, vehicle_file_nr, LanguageFactory.FromLanguageAbbreviation(_lngAbbr), (DatabaseRegion)region_id);
                // The three-argument FuelType keeps Id, Type and LocalizedDescription.
                // GetModelSpecificQualaraFuelTypes later narrows these to id and name.
                return fuelTypes?.Select(fuelType => new Fennozo.Globals.FuelType((uint)fuelType.Id, fuelType.Type, fuelType.LocalizedDescription)).ToResultSet();
            }
            catch (SQLiteException sex)
            {
                _logger.LogException(sex);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETMODELSPECCRSFUELTYPES_SQLITE_ERROR;
                _logger.LogError(sex, $"{nameof(GetModelSpecificQualaraFuelTypes)} SQLiteException, error: {error}");
            }
            catch (Exception e)
            {
                _logger.LogException(e);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETMODELSPECCRSFUELTYPES_GENERAL_ERROR;
                _logger.LogError(e, $"{nameof(GetModelSpecificQualaraFuelTypes)} General Exception, error: {error}");
            }
            return null;
        }

        public async Task<Fennozo.Globals.FuelType?> GetModelSpecificTranslatedQualaraFuelType(uint rec_id)
        {
            try
            {
                // A single fuel type by record id in the current language. Both a null result and
                // a failure return null.
                var fuelType = await repo!.GetFuelTypeByRecordId(rec_id, LanguageFactory.FromLanguageAbbreviation(_lngAbbr));
                if (fuelType != null)
                {
                    return new Fennozo.Globals.FuelType((uint)fuelType.Id, fuelType.Type, fuelType.LocalizedDescription);
                }
            }
            catch (SQLiteException sex)
            {
                _logger.LogException(sex);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETMODELSPECTRANSCRSFUELTYPES_SQLITE_ERROR;
                _logger.LogError(sex, $"{nameof(GetModelSpecificQualaraFuelTypes)} SQLiteException, error: {error}");
            }
            catch (Exception e)
            {
                _logger.LogException(e);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETMODELSPECTRANSCRSFUELTYPES_GENERAL_ERROR;
                _logger.LogError(e, $"{nameof(GetModelSpecificQualaraFuelTypes)} General Exception, error: {error}");
            }
            return null;
        }

        #endregion

        #region QUALARA Database access Language translations

        /// <summary>
        /// Maps a locale to a three-letter suffix. UnitedKingdom, UnitedStatesOfAmerica, Australia
        /// and NewZealand share "enu", and the default case also returns "enu", so any locale not
        /// listed gets the English suffix.
        /// </summary>
        private string GetLocaleColumnSuffix(Fennozo.Globals.Enums.QUALARALocale locale)
        {
            switch (locale)
            {
                case QUALARALocale.QUALARALocaleGermany:
                    return "ger";

                case QUALARALocale.QUALARALocaleFrance:
                    return "fra";

                case QUALARALocale.QUALARALocaleSpain:
                    return "esp";

                case QUALARALocale.QUALARALocalePortugual:
                    return "por";

                case QUALARALocale.QUALARALocaleItalia:
                    return "ita";

                case QUALARALocale.QUALARALocaleNetherlands:
                    return "nld";

                case QUALARALocale.QUALARALocalePoland:
                    return "pol";

                case QUALARALocale.QUALARALocaleCzechRepublic:
                    return "cze";

                case QUALARALocale.QUALARALocaleSweden:
                    return "swe";

                case QUALARALocale.QUALARALocaleDenmark:
                    return "dan";

                case QUALARALocale.QUALARALocaleNorway:
                    return "nor";

                case QUALARALocale.QUALARALocaleFinland:
                    return "fin";

                case QUALARALocale.QUALARALocaleHungary:
                    return "hun";

                case QUALARALocale.QUALARALocaleCroatia:
                    return "hrv";

                case QUALARALocale.QUALARALocaleIsrael:
                    return "heb";

                case QUALARALocale.QUALARALocaleSlovenia:
                    return "slv";

                case QUALARALocale.QUALARALocaleRussia:
                    return "rus";

                case QUALARALocale.QUALARALocaleArab:
                    return "ara";

                // These four labels are stacked with no statements between them, which is the only
                // form of fall-through C# allows; they all reach the single return "enu".
                case QUALARALocale.QUALARALocaleUnitedKingdom:

                case QUALARALocale.QUALARALocaleUnitedStatesOfAmerica:

                case QUALARALocale.QUALARALocaleAustralia:

                case QUALARALocale.QUALARALocaleNewZealand:
                    return "enu";

                case QUALARALocale.QUALARALocaleUkraine:
                    return "ukr";

                default:
                    return "enu";
            }
        }

        /// <summary>
        /// Synchronous: blocks on the repository task and returns its dictionary of texts keyed by
        /// long id. On failure it returns a new empty dictionary, so callers can index without a
        /// null check but every lookup misses.
        /// </summary>
        public Dictionary<long, string> GetAttText(Fennozo.Globals.Enums.QUALARALocale locale)
        {
            try
            {
                // GetAwaiter().GetResult() rethrows the original exception rather than wrapping it
                // in an AggregateException, so the SQLiteException catch can still match.
                var texts = repo!.GetAllAttTexts(locale).GetAwaiter().GetResult();
                return texts;
            }
            catch (SQLiteException sex)
            {
                _logger.LogException(sex);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETATTTEXT_SQLITE_ERROR;
                _logger.LogError(sex, $"{nameof(GetAttText)} SQLiteException, error: {error}");
            }
            catch (Exception e)
            {
                _logger.LogException(e);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETATTTEXT_GENERAL_ERROR;
                _logger.LogError(e, $"{nameof(GetAttText)} General Exception, error: {error}");
            }
            return new Dictionary<long, string>();
        }
        public Dictionary<long, string> GetStdText(Fennozo.Globals.Enums.QUALARALocale locale)
        {
            try
            {
                // Same blocking pattern as GetAttText for the standard text table, also returning
                // an empty dictionary on failure.
                var texts = repo!.GetAllStdTexts(locale).GetAwaiter().GetResult();
                return texts;
            }
            catch (SQLiteException sex)
            {
                _logger.LogException(sex);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETSTDTEXT_SQLITE_ERROR;
                _logger.LogError(sex, $"{nameof(GetStdText)} SQLiteException, error: {error}");
            }
            catch (Exception e)
            {
                _logger.LogException(e);
                int error = (int)Errors.NORLATOVIEW_ERROR_BASEGETSTDTEXT_GENERAL_ERROR;
                _logger.LogError(e, $"{nameof(GetStdText)} General Exception, error: {error}");
            }
            return new Dictionary<long, string>();
        }

        /// <summary>
        /// Has no try of its own. The inner method already logs failures and returns null, and that
        /// null passes through ?. unchanged. Each item is rebuilt with only FuelID and FuelName
        /// through the two-argument constructor.
        /// </summary>
        public async Task<ResultSet<Fennozo.Globals.FuelType>?> GetModelSpecificQualaraFuelTypes(uint model_id, uint region_id, string vehicle_file_nr)
        {            
            var fuelTypes = await GetModelSpecificTranslatedQualaraFuelTypes(model_id, region_id, vehicle_file_nr);
            return fuelTypes?.Select(fuelType => new Fennozo.Globals.FuelType((uint)fuelType.FuelID, fuelType.FuelName)).ToResultSet();
        }

        /// <summary>
        /// Same narrowing for a single record. A null from the inner call stays null.
        /// </summary>
        public async Task<Fennozo.Globals.FuelType?> GetModelSpecificQualaraFuelType(uint rec_id)
        {
            var fuelType = await GetModelSpecificTranslatedQualaraFuelType(rec_id);
            return fuelType != null ? new Fennozo.Globals.FuelType(fuelType.FuelID, fuelType.FuelName) : null;
        }

        #endregion

        #region Error codes
        /// <summary>
        /// The codes reach the log only as integers. Only the first member has an explicit value;
        /// each later member is one higher in declaration order, so ..._GENERAL_ERROR here is 52002
        /// and BASECOUNTVEHICLES_SQLITE_ERROR is 52003. Inserting or reordering members shifts
        /// every code after them, so new members belong at the end to keep logged codes stable.
        /// </summary>
        private enum Errors
        {
            NORLATOVIEW_ERROR_BASEGETVERSIONHISTORY_SQLITE_ERROR = 52001,
            NORLATOVIEW_ERROR_BASEGETVERSIONHISTORY_GENERAL_ERROR,

            NORLATOVIEW_ERROR_BASECOUNTVEHICLES_SQLITE_ERROR,
            NORLATOVIEW_ERROR_BASECOUNTVEHICLES_GENERAL_ERROR,

            NORLATOVIEW_ERROR_BASEGETDBREGION_SQLITE_ERROR,
            NORLATOVIEW_ERROR_BASEGETDBREGION_GENERAL_ERROR,

            NORLATOVIEW_ERROR_BASECHECKRECID_SQLITE_ERROR,
            NORLATOVIEW_ERROR_BASECHECKRECID_GENERAL_ERROR,

            NORLATOVIEW_ERROR_BASEGETRECIDSFROMOEMID_SQLITE_ERROR,
            NORLATOVIEW_ERROR_BASEGETRECIDSFROMOEMID_INVALIDOPERATION_ERROR,
            NORLATOVIEW_ERROR_BASEGETRECIDSFROMOEMID_GENERAL_ERROR,

            NORLATOVIEW_ERROR_BASEGETCURRENTDATABASEVERSION_SQLITE_ERROR,
            NORLATOVIEW_ERROR_BASEGETCURRENTDATABASEVERSION_GENERAL_ERROR,

            /// <summary>
            /// In this pair the general code comes before the SQLite one, so GetMakes logs 52014
            /// for a general failure and 52015 for a SQLite failure.
            /// </summary>
            NORLATOVIEW_ERROR_BASEGETMAKES_GENERAL_ERROR,
            NORLATOVIEW_ERROR_BASEGETMAKES_SQLITE_ERROR,

            NORLATOVIEW_ERROR_BASEGETMODELS_SQLITE_ERROR,
            NORLATOVIEW_ERROR_BASEGETMODELS_GENERAL_ERROR,

            NORLATOVIEW_ERROR_BASEGETMODELINFOS_SQLITE_ERROR,
            NORLATOVIEW_ERROR_BASEGETMODELINFOS_GENERAL_ERROR,

            NORLATOVIEW_ERROR_BASEGETEXTRAMODELINFOS_SQLITE_ERROR,
            NORLATOVIEW_ERROR_BASEGETEXTRAMODELINFOS_GENERAL_ERROR,

            NORLATOVIEW_ERROR_BASEGETBODYSTYLES_SQLITE_ERROR,
            NORLATOVIEW_ERROR_BASEGETBODYSTYLES_GENERAL_ERROR,

            NORLATOVIEW_ERROR_BASEGETBODYSTYLEINFOS_SQLITE_ERROR,

            NORLATOVIEW_ERROR_BASEGETMODELYEARS_SQLITE_ERROR,

            NORLATOVIEW_ERROR_BASEGETVEHICLEGRAPHICS_SQLITE_ERROR,

            NORLATOVIEW_ERROR_BASEGETVEHICLEFILELIST_SQLITE_ERROR,
            NORLATOVIEW_ERROR_BASEGETVEHICLEFILELISTNONASYNC_SQLITE_ERROR,

            NORLATOVIEW_ERROR_BASEGETCRSVEHICLEINFO_SQLITE_ERROR,

            /// <summary>
            /// The general codes for this group follow the whole run of SQLite codes above, so the
            /// pairs are not adjacent. For example, GetBodyStyleInfos logs 52024 for SQLite
            /// failures and 52030 for general ones.
            /// </summary>
            NORLATOVIEW_ERROR_BASEGETBODYSTYLEINFOS_GENERAL_ERROR,
            NORLATOVIEW_ERROR_BASEGETMODELYEARS_GENERAL_ERROR,
            NORLATOVIEW_ERROR_BASEGETVEHICLEGRAPHICS_GENERAL_ERROR,
            NORLATOVIEW_ERROR_BASEGETVEHICLEFILELIST_GENERAL_ERROR,
            NORLATOVIEW_ERROR_BASEGETVEHICLEFILELISTNONASYNC_GENERAL_ERROR,
            NORLATOVIEW_ERROR_BASEGETCRSVEHICLEINFO_INVALID_RESULT_QTY,
            NORLATOVIEW_ERROR_BASEGETCRSVEHICLEINFO_GENERAL_ERROR,

            /// <summary>
            /// The general code again precedes the SQLite one: GetReleaseVersionAsync logs 52037
            /// for a general failure and 52038 for a SQLite failure.
            /// </summary>
            NORLATOVIEW_ERROR_BASEGETRELEASEVERSIONASYNC_GENERAL_ERROR,
            NORLATOVIEW_ERROR_BASEGETRELEASEVERSIONASYNC_SQLITE_ERROR,

            NORLATOVIEW_ERROR_BASEGETMODELSPECCRSFUELTYPES_SQLITE_ERROR,
            NORLATOVIEW_ERROR_BASEGETMODELSPECCRSFUELTYPES_GENERAL_ERROR,

            NORLATOVIEW_ERROR_BASEGETRECIDSFROMQRCODE_SQLITE_ERROR,
            NORLATOVIEW_ERROR_BASEGETRECIDSFROMQRCODE_INVALIDOPERATION_ERROR,
            NORLATOVIEW_ERROR_BASEGETRECIDSFROMQRCODE_GENERAL_ERROR,

            NORLATOVIEW_ERROR_BASEGETROOFTOPTYPES_SQLITE_ERROR,
            NORLATOVIEW_ERROR_BASEGETROOFTOPTYPES_GENERAL_ERROR,

            NORLATOVIEW_ERROR_BASEHASDBTABLEROOFINFOTYPE_ERROR,

            NORLATOVIEW_ERROR_BASECOUNTALLVEHICLES_SQLITE_ERROR,
            NORLATOVIEW_ERROR_BASECOUNTALLVEHICLES_GENERAL_ERROR,

            NORLATOVIEW_ERROR_BASEGETALLSEARCHITEMS_SQLITE_ERROR,
            NORLATOVIEW_ERROR_BASEGETALLSEARCHITEMS_GENERAL_ERROR,

            NORLATOVIEW_ERROR_BASEGETATTTEXT_SQLITE_ERROR,
            NORLATOVIEW_ERROR_BASEGETATTTEXT_GENERAL_ERROR,

            NORLATOVIEW_ERROR_BASEGETSTDTEXT_SQLITE_ERROR,
            NORLATOVIEW_ERROR_BASEGETSTDTEXT_GENERAL_ERROR,

            NORLATOVIEW_ERROR_BASEGETMODELSPECTRANSCRSFUELTYPES_SQLITE_ERROR,
            NORLATOVIEW_ERROR_BASEGETMODELSPECTRANSCRSFUELTYPES_GENERAL_ERROR,

            NORLATOVIEW_ERROR_BASEGETDBVEHICLETYPE_SQLITE_ERROR,
            /// <summary>
            /// The last member, so it takes the highest value, 52058. Any member appended after it
            /// would get 52059.
            /// </summary>
            NORLATOVIEW_ERROR_BASEGETDBVEHICLETYPE_GENERAL_ERROR
        };

        #endregion
    }
}
