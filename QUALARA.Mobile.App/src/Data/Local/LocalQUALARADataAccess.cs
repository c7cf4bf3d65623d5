/*
 * Reads vehicle catalogue data from a local SQLite file, always opened read-only, and maps the
 * rows into result objects for the app. Initialise stores the file path, the language column
 * suffix and the pool-reset flag. Every query method then reads these fields. Most methods open a
 * fresh connection per call, run raw SQL or a table query, and map the rows. On failure they log
 * the exception with a code from Errors and return null, 0, an empty string or an empty
 * collection. Several methods first check the schema (the display_make_id column and the
 * roof_info_types, fuel_types and qr_codes tables) to pick a query the file can answer. The Get
 * methods narrow a selection step by step: makes, models, model infos, extra model infos, body
 * styles, body style infos, rooftop types, then model years, each taking the ids picked earlier.
 */
using System.Data;
using QUALARA.Mobile.App.DataAccess.Interfaces;
using QUALARA.Mobile.App.DataAccess.Local;
using QUALARA.Mobile.App.DataAccess.Local.QueryCreators;
using QUALARA.Mobile.App.Extensions;
using QUALARA.Mobile.App.Globals;
using QUALARA.Fennozo.Globals;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using SQLite;

namespace QUALARA.Mobile.App.Data.Local;

/// <summary>
/// Class used to get QUALARA infromation from a local database file.
/// </summary>
public class LocalQUALARADataAccess : ILocalQUALARADataAccess, ICRSDataAccess
{
    /// <summary>
    /// When true, a method's finally block calls SQLiteAsyncConnection.ResetPool after the query.
    /// That drops the library's pooled connections, so the next call opens the file again. It is
    /// set only by Initialise.
    /// </summary>
    private bool _resetPool;
    /// <summary>
    /// Path of the SQLite file passed to every connection. It stays empty until Initialise runs, so
    /// a query made before then fails and lands in that method's catch.
    /// </summary>
    private string _dbPath;
    /// <summary>
    /// Language suffix placed straight into column names such as style_enu, info_enu and type_enu.
    /// A value that matches no column makes the localised queries fail with an SQLiteException.
    /// </summary>
    private string _lngAbbr;
    /// <summary>
    /// When true, each public query hands its work to _norlaTo instead of running its own SQL.
    /// _norlaTo is only created in Initialise, so Initialise must run before any query in that
    /// mode.
    /// </summary>
    private static readonly bool _isUsingNorlaToView;
    /// <summary>
    /// Replaced with a new instance on each Initialise call while view mode is on, so state from an
    /// earlier database path is not carried over.
    /// </summary>
    private NorlaToView _norlaTo;
    /// <summary>
    /// Resolved from the running app's service container when the object is built, so the platform
    /// application and its services must already exist before this class is created.
    /// </summary>
    private readonly ILogger _logger = IPlatformApplication.Current.Services.GetRequiredService<ILogger<LocalQUALARADataAccess>>();

    /// <summary>
    /// Constructor
    /// </summary>
    public LocalQUALARADataAccess()
    {
        _dbPath = string.Empty;
        // Lower-cased so that the default matches the suffix GetLocaleColumnSuffix returns for its
        // fallback case.
        _lngAbbr = "ENU".ToLower(); //set to a default setting
    }

    /// <summary>
    /// Must be called before any query. It sets the path, language and pool flag that the other
    /// methods read, and may be called again to point the same instance at another file.
    /// </summary>
    public void Initialise(string dbPath, string languageAbbreviation = "", bool resetPool = false)
	{
		_dbPath = dbPath;
		_resetPool = resetPool;
		// A caller-supplied abbreviation is used as given, not lower-cased. For example, "GER"
		// gives columns like style_GER. SQLite matches column names without regard to case, so
		// this still finds style_ger. Blank or whitespace-only input falls back to "enu".
		_lngAbbr = string.IsNullOrWhiteSpace(languageAbbreviation) ? "ENU".ToLower() : languageAbbreviation;

		if (!_isUsingNorlaToView)
			return;

		_norlaTo = new NorlaToView();
		_norlaTo.Initialise(_dbPath, _lngAbbr, _resetPool);
	}

	/// <inheritdoc />
	public async Task<ResultSet<VersionHistory>> GetVersionHistory()
	{
		if (_isUsingNorlaToView)
			return await _norlaTo.GetVersionHistory();

		// Stays null when the query fails, so callers get null instead of an empty result set on
		// error.
		ResultSet<VersionHistory>? results = null;

		// The loop body runs exactly once. It only groups the try/finally so the pool reset
		// happens after the single pass.
		for (var STATE = 1; STATE <= 1; STATE++)
		{
			int error = 0;

			try
			{
				SQLiteAsyncConnection db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

				try
				{

					// Reads every row of version_history in ascending id order, so the returned
					// set lists versions oldest id first.
					var c = await db.QueryAsync<DataAccess.Local.version_history>("""
						                                                             

						                                                                       SELECT *
						                                                                       FROM version_history
						                                                                       ORDER BY id
						                                                             
						""");

					results = new ResultSet<VersionHistory>(c.Select(vh => new VersionHistory(vh.id, vh.label)));
				}
				catch (SQLiteException e)
				{
					_logger.LogException(e);

					error = (int)Errors.LOCALCRSDATAACCESS_GETVERSIONHISTORY_SQLITE_ERROR;
					_logger.LogError(e, $"GetVersionHistory SQLiteException, error: {error}");
				}
			}
			catch (Exception e)
			{
				_logger.LogException(e);

				error = (int)Errors.LOCALCRSDATAACCESS_GETVERSIONHISTORY_GENERAL_ERROR;
				_logger.LogError(e, $"GetVersionHistory General Exception, error: {error}");
			}
			finally
			{
				// Runs whether the query succeeded or failed, so a failed read still releases
				// pooled connections when the flag is set.
				if (_resetPool)
					SQLiteAsyncConnection.ResetPool();
			}
		}

		return results;
	}

    /// <inheritdoc />
    public async Task<List<SearchVehicle>> GetAllSearchVehiclesAsync(Enums.DBRegion dbRegion)
    {
	    // Unlike the other queries, this method always runs its own SQL. It returns null on any
	    // failure, and otherwise a list that may be empty for a region with no vehicles.
	    try
	    {
		    var db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

		    List<SearchVehicle> result;
		    // Files that have a display_make_id column can list a vehicle under another make than
		    // its own, so the join has to cover both cases.
		    if (await GetDatabaseContainsDisplayMake(db))
		    {
			    // The join condition picks the vehicle's own make only when display_make_id is 0,
			    // and otherwise the display make. For example, make_id 4 with display_make_id 9 is
			    // listed under make 9 only, while make_id 4 with display_make_id 0 is listed under
			    // make 4. With the LEFT JOIN, a vehicle whose make row is missing still appears,
			    // with a null make name.
			    result = await db.QueryAsync<SearchVehicle>("""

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
			                                                        ORDER BY MakeName, ModelName, VehicleType
			                                                """, dbRegion);
		    }
		    else
		    {
			    // Used for files without display_make_id. Every vehicle is listed under its own
			    // make_id.
			    result = await db.QueryAsync<SearchVehicle>("""

			                                                        SELECT DISTINCT makes.make AS MakeName,
			                                                        makes.id AS MakeID,
			                                                        models.model AS ModelName,
			                                                        models.id AS ModelID,
			                                                        vehicles.vehicle_type AS VehicleType
			                                                        FROM vehicles
			                                                        LEFT JOIN makes ON makes.id = vehicles.make_id
			                                                        JOIN models ON models.id = vehicles.model_id
			                                                        WHERE vehicles.region_id = ?
			                                                        ORDER BY MakeName, ModelName, VehicleType
			                                                """, dbRegion);
		    }

		    // SQL ORDER BY compares case-sensitively, so "BMW" sorts before "alfa". This invariant
		    // case-insensitive sort puts "alfa" first. OrderBy is stable, so within one make the
		    // SQL order by model name and vehicle type is kept.
		    return result.OrderBy(x => x.MakeName, StringComparer.InvariantCultureIgnoreCase).ToList();
	    }
	    catch (SQLiteException e)
	    {
		    _logger.LogException(e);

		    int error = (int)Errors.LOCALCRSDATAACCESS_GETALLSEARCHITEMS_SQLITE_ERROR;
		    _logger.LogError(e, $"{nameof(GetAllSearchVehiclesAsync)} :: SQLiteException, error: {error}");
	    }
	    catch (Exception e)
	    {
		    _logger.LogException(e);

		    int error = (int)Errors.LOCALCRSDATAACCESS_GETALLSEARCHITEMS_GENERAL_ERROR;
		    _logger.LogError(e, $"{nameof(GetAllSearchVehiclesAsync)} :: General Exception, error: {error}");
	    }
	    finally
	    {
		    if (_resetPool)
			    SQLiteAsyncConnection.ResetPool();
	    }

	    // Reached only after an exception has been logged, so null here always means failure.
	    return null;
    }

    /// <inheritdoc />
    public async Task<int> CountAllVehiclesAsync(Enums.DBRegion dbRegion)
    {
	    // When view mode is off, this counts vehicles of every type in the given region.
	    if (_isUsingNorlaToView)
		    return await _norlaTo.CountAllVehiclesAsync(dbRegion);

	    try
	    {
		    var db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

		    // The LINQ filter is turned into SQL by the sqlite-net table query, so the count is
		    // done by SQLite without loading the rows.
		    return await db.Table<vehicles>()
			    .Where(vehicle => vehicle.region_id.Equals(dbRegion)).CountAsync();
	    }
	    catch (SQLiteException e)
	    {
		    _logger.LogException(e);

		    int error = (int)Errors.LOCALCRSDATAACCESS_COUNTALLVEHICLES_SQLITE_ERROR;
		    _logger.LogError(e, $"{nameof(CountAllVehiclesAsync)} :: SQLiteException, error: {error}");
	    }
	    catch (Exception e)
	    {
		    _logger.LogException(e);

		    int error = (int)Errors.LOCALCRSDATAACCESS_COUNTALLVEHICLES_GENERAL_ERROR;
		    _logger.LogError(e, $"{nameof(CountAllVehiclesAsync)} :: General Exception, error: {error}");
	    }

	    // Returned only after a logged exception, so callers cannot tell a failure from a region
	    // with no vehicles.
	    return 0;
    }

    /// <inheritdoc />
	public async Task<int> CountVehicles(Enums.VehicleType vehicleType, Enums.DBRegion dbRegion)
	{
		if (_isUsingNorlaToView)
			return await _norlaTo.CountVehicles(vehicleType, dbRegion);

		// Left at 0 when the query fails, which matches the result for a region and type with no
		// vehicles.
		int numberOfVehicles = 0;

		for (var STATE = 1; STATE <= 1; STATE++)
		{
			int error = 0;

			try
			{
				SQLiteAsyncConnection db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

				try
				{

					// Both conditions must match: a vehicle counts only if both its region and its
					// vehicle type equal the arguments.
					var c = await
						db.Table<vehicles>()
							.Where(x => x.region_id.Equals(dbRegion) && x.vehicle_type.Equals(vehicleType))
							.CountAsync();

					numberOfVehicles = c;
				}
				catch (SQLiteException e)
				{
					_logger.LogException(e);

					error = (int)Errors.LOCALCRSDATAACCESS_COUNTVEHICLES_SQLITE_ERROR;
					_logger.LogError(e, $"CountVehicles SQLiteException, error: {error}");
				}
			}
			catch (Exception e)
			{
				_logger.LogException(e);

				error = (int)Errors.LOCALCRSDATAACCESS_COUNTVEHICLES_GENERAL_ERROR;
				_logger.LogError(e, $"CountVehicles General Exception, error: {error}");
			}
			finally
			{
				if (_resetPool)
					SQLiteAsyncConnection.ResetPool();
			}
		}

		return numberOfVehicles;
	}



	/// <summary>
	/// Returns one row of model and body style details for a record id. The result is null if the
	/// roof table check fails, the query throws, or no row matches.
	/// </summary>
	public async Task<UpdateManagementVehicle> GetUpdateManagementVehicle(uint rec_id)
	{

        if (_isUsingNorlaToView)
            return await _norlaTo.GetUpdateManagementVehicle(rec_id);

        // The null-forgiving initial value is what the method returns on every failure path.
        UpdateManagementVehicle extraModelInfoAndBodyStyleInfo = null!;
		try
		{
			var db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);
			// The check reports failure through its first tuple item instead of throwing, so the
			// query below runs only when that item is 0.
			var (result, hasRoofInfoType) = await HasDBTableRoofInfoType(db);

			if (result == 0)
			{
				// The query variant depends on whether roof_info_types exists, and both variants
				// are built with the current language suffix.
				var query = hasRoofInfoType
					? Constants.CreateQueryForGetUpdateManagementVehicleWithRooftopType(_lngAbbr)
					: Constants.CreateQueryForGetUpdateManagementVehicle(_lngAbbr);
				// FindWithQueryAsync yields the first matching row, or null when rec_id matches
				// nothing.
				extraModelInfoAndBodyStyleInfo = await db.FindWithQueryAsync<UpdateManagementVehicle>(query, rec_id).ConfigureAwait(false)!;

			}
		}
		catch (SQLiteException e)
		{
			_logger.LogException(e);

			var error = (int)Errors.LOCALCRSDATAACCESS_GETDBREGION_SQLITE_ERROR;
			_logger.LogError(e, $"GetDBRegion SQLiteException, error: {error}");
		}
		catch (Exception e)
		{
			_logger.LogException(e);

			var error = (int)Errors.LOCALCRSDATAACCESS_GETDBREGION_GENERAL_ERROR;
			_logger.LogError(e, $"GetDBRegion General Exception, error: {error}");
		}
		finally
		{
			if (_resetPool)
				SQLiteAsyncConnection.ResetPool();
		}

		return extraModelInfoAndBodyStyleInfo;
	}

	/// <summary>
	/// Looks up the vehicle type for one record id. If no row matches or the query fails, it
	/// returns VehicleType 0.
	/// </summary>
	public async Task<Enums.VehicleType> GetDBVehicleType(uint rec_id)
	{
        if (_isUsingNorlaToView)
            return await _norlaTo.GetDBVehicleType(rec_id);

        Enums.VehicleType vehicleType = 0;

		for (var STATE = 1; STATE <= 1; STATE++)
		{
			int error = 0;

			try
			{
				SQLiteAsyncConnection db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

				try
				{
					// Only vehicle_type is selected, so the mapped vehicles objects have every
					// other field at its default.
					var vehicle = await db.QueryAsync<vehicles>(@"
            SELECT vehicle_type
            FROM vehicles
            WHERE rec_id = ?", rec_id);

					// With no matching row, FirstOrDefault gives the column type's default of 0.
					// The cast turns that into VehicleType 0, the same value returned on error.
					vehicleType = (Enums.VehicleType)vehicle
						.Select(v => v.vehicle_type)
						.FirstOrDefault();
				}
				catch (SQLiteException e)
				{
					_logger.LogException(e);

					error = (int)Errors.LOCALCRSDATAACCESS_GETDBVEHICLETYPE_SQLITE_ERROR;
					_logger.LogError(e, $"GetDBRegion SQLiteException, error: {error}");
				}
			}
			catch (Exception e)
			{
				_logger.LogException(e);

				error = (int)Errors.LOCALCRSDATAACCESS_GETDBVEHICLETYPE_GENERAL_ERROR;
				_logger.LogError(e, $"GetDBRegion General Exception, error: {error}");
			}
			finally
			{
				if (_resetPool)
					SQLiteAsyncConnection.ResetPool();
			}
		}

		return vehicleType;
	}

	/// <summary>
	/// Looks up the region for one record id. If no row matches or the query fails, it returns
	/// DBRegion 0.
	/// </summary>
	public async Task<Enums.DBRegion> GetDBRegion(uint rec_id)
	{

        if (_isUsingNorlaToView)
            return await _norlaTo.GetDBRegion(rec_id);

        Enums.DBRegion dbRegion = 0;

		for (var STATE = 1; STATE <= 1; STATE++)
		{
			int error = 0;

			try
			{
				SQLiteAsyncConnection db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

				try
				{
					var vehicle = await db.QueryAsync<vehicles>(@"
            SELECT region_id
            FROM vehicles
            WHERE rec_id = ?", rec_id);

					// Only region_id was selected. A missing row gives 0 through FirstOrDefault,
					// which casts to DBRegion 0.
					dbRegion = (Enums.DBRegion)vehicle
						.Select(v => v.region_id)
						.FirstOrDefault();
				}
				catch (SQLiteException e)
				{
					_logger.LogException(e);

					error = (int)Errors.LOCALCRSDATAACCESS_GETDBREGION_SQLITE_ERROR;
					_logger.LogError(e, $"GetDBRegion SQLiteException, error: {error}");
				}
			}
			catch (Exception e)
			{
				_logger.LogException(e);

				error = (int)Errors.LOCALCRSDATAACCESS_GETDBREGION_GENERAL_ERROR;
				_logger.LogError(e, $"GetDBRegion General Exception, error: {error}");
			}
			finally
			{
				if (_resetPool)
					SQLiteAsyncConnection.ResetPool();
			}
		}

		return dbRegion;
	}

	/// <summary>
	/// Reports whether rec_id occurs exactly once in vehicles. Zero matches, duplicates and query
	/// errors all give false.
	/// </summary>
	public async Task<bool> CheckRecID(uint rec_id)
	{
		if (_isUsingNorlaToView)
			return await _norlaTo.CheckRecID(rec_id);

		int count = 0;
		bool valid = false;

		// The first pass counts matching rows and the second pass judges the count. Both passes
		// always run, because no case breaks out of the loop early.
		for (var STATE = 1; STATE <= 2; STATE++)
		{
			int error = 0;

			switch (STATE)
			{
				case 1:
					try
					{
						SQLiteAsyncConnection db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

						var c = await db.Table<vehicles>()
							.Where(x => x.rec_id.Equals(rec_id))
							.CountAsync();

						count = c;
					}
					catch (SQLiteException e)
					{
						_logger.LogException(e);

						error = (int)Errors.LOCALCRSDATAACCESS_CHECKRECID_SQLITE_ERROR;
						_logger.LogError(e, $"CheckRecID SQLiteException, error: {error}");
					}
					catch (Exception e)
					{
						_logger.LogException(e);

						error = (int)Errors.LOCALCRSDATAACCESS_CHECKRECID_GENERAL_ERROR;
						_logger.LogError(e, $"CheckRecID General Exception, error: {error}");
					}
					finally
					{
						if (_resetPool)
							SQLiteAsyncConnection.ResetPool();
					}

					break;
				case 2:
					// Only a count of exactly 1 is valid. For example, a count of 2 for a
					// duplicated rec_id gives false, and a failed count leaves 0, which also gives
					// false.
					if (count == 1)
					{
						valid = true;
					}

					break;
			}
		}

		return valid;
	}




	/// <summary>
	/// Maps an OEM id to the record ids linked to it in cross_link. The result is null on error and
	/// an empty list when nothing matches.
	/// </summary>
	public async Task<List<uint>?> GetRecIDsFromOemID(string oem_id)
	{
		if (_isUsingNorlaToView)
			return await _norlaTo.GetRecIDsFromOemID(oem_id);

		List<uint>? db_rec_ids = null;

		for (var STATE = 1; STATE <= 1; STATE++)
		{
			int error = 0;

			try
			{
				SQLiteAsyncConnection db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

				try
				{
					// dat_nr is compared with the oem_id string through a bound parameter, and
					// every matching cross_link row contributes one id.
					var query_result = await db.QueryAsync<cross_link>(@"
            SELECT *
            FROM cross_link
            WHERE dat_nr = ?", oem_id);

					// Each rec_id is cast to uint. Several rows for the same OEM id give several
					// entries, and duplicates are not removed.
					db_rec_ids = query_result.Select(cl => (uint)cl.rec_id).ToList();
				}
				catch (SQLiteException e)
				{
					_logger.LogException(e);

					error = (int)Errors.LOCALCRSDATAACCESS_GETRECIDSFROMOEMID_SQLITE_ERROR;
					_logger.LogError(e, $"GetRecIDsFromOemID SQLiteException, error: {error}");
				}
				catch (InvalidOperationException e)
				{
					_logger.LogException(e);

					error = (int)Errors.LOCALCRSDATAACCESS_GETRECIDSFROMOEMID_INVALIDOPERATION_ERROR;
					_logger.LogError(e, $"GetRecIDsFromOemID InvalidOperationException, error: {error}");
				}
			}
			catch (Exception e)
			{
				_logger.LogException(e);

				error = (int)Errors.LOCALCRSDATAACCESS_GETRECIDSFROMOEMID_GENERAL_ERROR;
				_logger.LogError(e, $"GetRecIDsFromOemID General Exception, error: {error}");
			}
			finally
			{
				if (_resetPool)
					SQLiteAsyncConnection.ResetPool();
			}
		}

		return db_rec_ids;
	}

	/// <summary>
	/// Maps a QR code to record ids. It returns null both when the qr_codes table is absent and
	/// when the query fails.
	/// </summary>
	public async Task<List<uint>?> GetRecIDsFromQRCode(string qr_code)
	{
		if (_isUsingNorlaToView)
			return await _norlaTo.GetRecIDsFromQRCode(qr_code);

		List<uint>? db_rec_ids = null;

		for (var STATE = 1; STATE <= 1; STATE++)
		{
			int error = 0;

			try
			{
				SQLiteAsyncConnection db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

				// Checks sqlite_master for a table named qr_codes before querying it, so files
				// without that table skip the lookup.
				var tableCheck = await db.QueryAsync<bool>($@"
            SELECT true
            FROM sqlite_master
            WHERE type = 'table'
            AND tbl_name = '{nameof(qr_codes)}'");

				if (tableCheck.Count > 0)
				{
					// The qr_codes rows are read into the cross_link row type. Only its rec_id is
					// used, so this relies on both tables naming that column rec_id.
					var query_result = await db.QueryAsync<cross_link>(@"
            SELECT *
            FROM qr_codes
            WHERE qr_code = ?", qr_code);

					db_rec_ids = query_result.Select(cl => (uint)cl.rec_id).ToList();
				}
			}
			catch (SQLiteException e)
			{
				_logger.LogException(e);

				error = (int)Errors.LOCALCRSDATAACCESS_GETRECIDSFROMQRCODE_SQLITE_ERROR;
				_logger.LogError(e, $"GetRecIDsFromQRCode SQLiteException, error: {error}");
			}
			catch (InvalidOperationException e)
			{
				_logger.LogException(e);

				error = (int)Errors.LOCALCRSDATAACCESS_GETRECIDSFROMQRCODE_INVALIDOPERATION_ERROR;
				_logger.LogError(e, $"GetRecIDsFromQRCode InvalidOperationException, error: {error}");
			}
			catch (Exception e)
			{
				_logger.LogException(e);

				error = (int)Errors.LOCALCRSDATAACCESS_GETRECIDSFROMQRCODE_GENERAL_ERROR;
				_logger.LogError(e, $"GetRecIDsFromQRCode General Exception, error: {error}");
			}
			finally
			{
				if (_resetPool)
					SQLiteAsyncConnection.ResetPool();
			}
		}

		return db_rec_ids;
	}

	/// <inheritdoc />
	public async Task<string> GetCurrentDatabaseVersion()
	{
		// Returns the label of the version_history row with the highest id. It returns an empty
		// string if the table is empty or the query fails.
		if (_isUsingNorlaToView)
			return await _norlaTo.GetCurrentDatabaseVersion();

		string databaseVersion = string.Empty;

		for (var STATE = 1; STATE <= 1; STATE++)
		{
			int error = 0;

			try
			{

				SQLiteAsyncConnection db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);
				// ORDER BY id DESC LIMIT 1 keeps only the newest row. For example, with ids 1, 2
				// and 5, the row with id 5 is returned.
				var queryResult = await db.QueryAsync<version_history>(@"
            SELECT *
            FROM version_history
            ORDER BY id DESC LIMIT 1");

				// Single throws when the table has no rows. The general catch logs that case and
				// databaseVersion stays empty.
				databaseVersion = queryResult.Cast<version_history>().Single().label;
			}
			catch (SQLiteException e)
			{
				_logger.LogException(e);

				error = (int)Errors.LOCALCRSDATAACCESS_GETCURRENTDATABASEVERSION_SQLITE_ERROR;
				_logger.LogError(e, $"GetCurrentDatabaseVersion SQLiteException, error: {error}");
			}
			catch (Exception e)
			{
				_logger.LogException(e);

				error = (int)Errors.LOCALCRSDATAACCESS_GETCURRENTDATABASEVERSION_GENERAL_ERROR;
				_logger.LogError(e, $"GetCurrentDatabaseVersion General Exception, error: {error}");
			}
			finally
			{
				if (_resetPool)
					SQLiteAsyncConnection.ResetPool();
			}
        }

        return databaseVersion;
    }

	/// <summary>
	/// Reports whether the vehicles table has a display_make_id column. The makes, models, model
	/// infos, extra model infos, rooftop types and model years queries use this to choose their
	/// SQL.
	/// </summary>
	public async Task<bool> GetDatabaseContainsDisplayMake(SQLiteAsyncConnection db)
	{
		var rows = await db.QueryAsync<ColumnNames>(@"
            PRAGMA table_info(vehicles);");

		return rows.Any(x => x.name == "display_make_id");
	}

	/// <summary>
	/// Lists distinct makes for a vehicle type and region, sorted case-insensitively. The result is
	/// null on failure.
	/// </summary>
	public async Task<ResultSet<Make>> GetMakes(Enums.VehicleType vt, Enums.DBRegion region)
	{
        if (_isUsingNorlaToView)
            return await _norlaTo.GetMakes(vt, region);

        ResultSet<Make>? results = null;

        for (var STATE = 1; STATE <= 1; STATE++)
        {
            int error = 0;

            try
            {

                SQLiteAsyncConnection db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

				List<makes> queryResult;
				if (await GetDatabaseContainsDisplayMake(db))
				{
					// A vehicle joins its own make when display_make_id is 0, and otherwise only
					// its display make. DISTINCT then removes the repeats that many vehicles of
					// one make would produce.
					queryResult = await db.QueryAsync<makes>(@"
            SELECT DISTINCT m.id, m.make, m.code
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
					queryResult = await db.QueryAsync<makes>(@"
            SELECT DISTINCT m.id, m.make, m.code
            FROM makes m
            INNER JOIN vehicles v ON m.id = v.make_id
            WHERE v.vehicle_type = ?
            AND v.region_id = ?
            ORDER BY make ASC", vt, region);
				}


				// The SQL order is binary, so this re-sort by name with the invariant culture
				// ignoring case decides the final order. For example, "alfa" moves ahead of "BMW".
				results = new ResultSet<Make>(queryResult.Select(m => new Make(m.id, m.make, m.code)).ToList().OrderBy(x => x.MakeName, StringComparer.InvariantCultureIgnoreCase).ToList()!);


			}
			catch (SQLiteException e)
			{
				_logger.LogException(e);

				error = (int)Errors.LOCALCRSDATAACCESS_GETMAKES_SQLITE_ERROR;
				_logger.LogError(e, $"GetMakes SQLiteException, error: {error}");
			}
			catch (Exception e)
			{
				_logger.LogException(e);

				error = (int)Errors.LOCALCRSDATAACCESS_GETMAKES_GENERAL_ERROR;
				_logger.LogError(e, $"GetMakes General Exception, error: {error}");
			}
			finally
			{
				if (_resetPool)
					SQLiteAsyncConnection.ResetPool();
			}
		}

		return results;
	}

	/// <summary>
	/// Lists distinct models for one make, vehicle type and region, sorted by name. The result is
	/// null on failure.
	/// </summary>
	public async Task<ResultSet<Model>> GetModels(uint make_id, Enums.VehicleType vt, Enums.DBRegion region)
	{

        if (_isUsingNorlaToView)
            return await _norlaTo.GetModels(make_id, vt, region);

        ResultSet<Model> results = null;

		for (var STATE = 1; STATE <= 1; STATE++)
		{
			int error = 0;

			try
			{

				SQLiteAsyncConnection db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

			    List<models> queryResult;
			    if (await GetDatabaseContainsDisplayMake(db))
			    {
				    // make_id is bound twice: first to match the vehicle's own make when no
				    // display make is set, then to match a display make. This way the models shown
				    // under a make agree with GetMakes.
				    queryResult = await db.QueryAsync<models>(@"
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
				    queryResult = await db.QueryAsync<models>(@"
            SELECT DISTINCT m.id, m.model
            FROM models m
            INNER JOIN vehicles v ON m.id = v.model_id
            WHERE v.make_id = ?
            AND v.vehicle_type = ?
            AND v.region_id = ?
            ORDER BY LOWER(m.model) ASC", make_id, vt, region);
			    }


			    // The SQL already sorts by LOWER(model). This invariant case-insensitive sort sets
			    // the final order for names whose case rules differ from LOWER.
			    results = new ResultSet<Model>(queryResult.Select(m => new Model(m.id, m.model)).ToList().OrderBy(x => x.ModelName, StringComparer.InvariantCultureIgnoreCase).ToList()!);


			}
			catch (SQLiteException e)
			{
				_logger.LogException(e);

				error = (int)Errors.LOCALCRSDATAACCESS_GETMODELS_SQLITE_ERROR;
				_logger.LogError(e, $"GetModels SQLiteException, error: {error}");
			}
			catch (Exception e)
			{
				_logger.LogException(e);

				error = (int)Errors.LOCALCRSDATAACCESS_GETMODELS_GENERAL_ERROR;
				_logger.LogError(e, $"GetModels General Exception, error: {error}");
			}
			finally
			{
				if (_resetPool)
					SQLiteAsyncConnection.ResetPool();
			}
		}

		return results;
	}

	/// <summary>
	/// Lists model infos for a make and model, using either the normal or the worst_case query. The
	/// SQL for both comes from Constants, and the result is null if the query fails.
	/// </summary>
	public async Task<ResultSet<ModelInfo>> GetModelInfos(bool worst_case, uint make_id, uint model_id, Enums.VehicleType vt, Enums.DBRegion region)
	{

        if (_isUsingNorlaToView)
            return await _norlaTo.GetModelInfos(worst_case,make_id,  model_id, vt, region);
        ResultSet<ModelInfo>? results = null;
		SQLiteAsyncConnection db = null!;

		bool useDisplayMake = false;

		// This iterator is lazy, so useDisplayMake is read when ToArray runs in the second pass,
		// after the schema check has set it. When it is true, make_id is bound twice. For example,
		// the arguments become make_id, make_id, model_id, vt, region.
		IEnumerable<object> GetQueryArgs()
		{
			yield return make_id;
			if (useDisplayMake)
				yield return make_id;
			yield return model_id;
			yield return vt;
			yield return region;
		}

		// The first pass reads the schema, and the second pass builds and runs the query.
		for (var STATE = 1; STATE <= 2; STATE++)
		{
			int error = 0;

			switch (STATE)
			{
				case 1:
					// This step sits outside any try, so a failure opening the file or reading the
					// column list goes to the caller instead of being logged.
					db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

					var useDispMake = await GetDatabaseContainsDisplayMake(db);
					useDisplayMake = useDispMake;

					break;
				case 2:
					try
					{
						string cmdText = string.Empty;

						if (worst_case)
						{
							cmdText = Constants.DbGetModelInfoWorstCase(useDisplayMake);
						}
						else
						{
							cmdText = Constants.DbGetModelInfo(useDisplayMake);
						}

						// The number and order of the arguments must match the placeholders in the
						// SQL text from Constants for the same useDisplayMake value.
						var queryResult = await db.QueryAsync<model_info>(cmdText, GetQueryArgs().ToArray());

						results = new ResultSet<ModelInfo>(queryResult.Select(mi => new ModelInfo(mi.id, mi.info)).ToList().OrderBy(x => x.ModelInfoName, StringComparer.InvariantCultureIgnoreCase).ToList()!);
					}
					catch (SQLiteException e)
					{
						_logger.LogException(e);

						error = (int)Errors.LOCALCRSDATAACCESS_GETMODELINFOS_SQLITE_ERROR;
						_logger.LogError(e, $"GetModelInfos SQLiteException, error: {error}");
					}
					catch (Exception e)
					{
						_logger.LogException(e);

						error = (int)Errors.LOCALCRSDATAACCESS_GETMODELINFOS_GENERAL_ERROR;
						_logger.LogError(e, $"GetModelInfos General Exception, error: {error}");
					}
					finally
					{
						if (_resetPool)
							SQLiteAsyncConnection.ResetPool();
					}

					break;
			}
		}

		return results;
	}

	/// <summary>
	/// Lists extra model infos under a model info for a make, vehicle type and region. The result
	/// is null if the query fails.
	/// </summary>
	public async Task<ResultSet<ExtraModelInfo>> GetExtraModelInfos(uint make_id, uint model_info_id, Enums.VehicleType vt, Enums.DBRegion region)
	{
        if (_isUsingNorlaToView)
            return await _norlaTo.GetExtraModelInfos(make_id, model_info_id, vt, region);
        ResultSet<ExtraModelInfo>? results = null;
		SQLiteAsyncConnection db = null!;

		bool useDisplayMake = false;

		// Here the make id comes last, and it appears twice when display makes are in use. For
		// example, the arguments become model_info_id, vt, region, make_id, make_id. This must
		// keep matching the placeholders of Constants.DbGetExtraModelInfo.
		IEnumerable<object> GetQueryArgs()
		{
			yield return model_info_id;
			yield return vt;
			yield return region;
			yield return make_id;
			if (useDisplayMake)
				yield return make_id;
		}

		for (var STATE = 1; STATE <= 2; STATE++)
		{
			int error = 0;

			switch (STATE)
			{
				// The schema check runs outside the try, as in GetModelInfos, so its exceptions
				// reach the caller.
				case 1:
					db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

					var useDispMake = await GetDatabaseContainsDisplayMake(db);
					useDisplayMake = useDispMake;
					break;
				case 2:
					try
					{
						var queryResult = await db.QueryAsync<extra_model_info>(Constants.DbGetExtraModelInfo(useDisplayMake), GetQueryArgs().ToArray());

						results = new ResultSet<ExtraModelInfo>(queryResult.Select(emi => new ExtraModelInfo(emi.id, emi.info)).ToList().OrderBy(x => x.ExtraModelInfoName, StringComparer.InvariantCultureIgnoreCase).ToList()!);
					}
					catch (SQLiteException e)
					{
						_logger.LogException(e);

						error = (int)Errors.LOCALCRSDATAACCESS_GETEXTRAMODELINFOS_SQLITE_ERROR;
						_logger.LogError(e, $"GetExtraModelInfos SQLiteException, error: {error}");
					}
					catch (Exception e)
					{
						_logger.LogException(e);

						error = (int)Errors.LOCALCRSDATAACCESS_GETEXTRAMODELINFOS_GENERAL_ERROR;
						_logger.LogError(e, $"GetExtraModelInfos General Exception, error: {error}");
					}
					finally
					{
						if (_resetPool)
							SQLiteAsyncConnection.ResetPool();
					}

					break;
			}
		}

		return results;
	}

	/// <summary>
	/// Lists localised body style names under an extra model info for a vehicle type and region.
	/// The result is null on failure.
	/// </summary>
	public async Task<ResultSet<BodyStyle>> GetBodyStyles(uint extra_model_info_id, Enums.VehicleType vt, Enums.DBRegion region)
	{

        if (_isUsingNorlaToView)
            return await _norlaTo.GetBodyStyles(extra_model_info_id, vt, region);

        ResultSet<BodyStyle>? results = null;

		for (var STATE = 1; STATE <= 1; STATE++)
		{
			int error = 0;

			try
			{
				SQLiteAsyncConnection db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

				// The language suffix picks the style column. For example, "enu" reads
				// bs.style_enu. Only the three ids are bound as parameters.
				string cmdText = $@"
            SELECT DISTINCT b.id, bs.style_{_lngAbbr} AS style
            FROM body_style b
            INNER JOIN body_styles bs ON b.body_style_id = bs.id
            INNER JOIN vehicles v ON b.id = v.body_style_id
            WHERE b.extra_model_info_idp = ?
            AND v.vehicle_type = ?
            AND v.region_id = ?
            ORDER BY style_{_lngAbbr} ASC";

				var queryResult = await db.QueryAsync<body_style_loc>(cmdText, extra_model_info_id, vt, region);

				results = new ResultSet<BodyStyle>(queryResult.Select(bs => new BodyStyle(bs.id, bs.style)).ToList().OrderBy(x => x.BodyStyleName, StringComparer.InvariantCultureIgnoreCase).ToList()!);
			}
			catch (SQLiteException e)
			{
				_logger.LogException(e);

				error = (int)Errors.LOCALCRSDATAACCESS_GETBODYSTYLES_SQLITE_ERROR;
				_logger.LogError(e, $"GetBodyStyles SQLiteException, error: {error}");
			}
			catch (Exception e)
			{
				_logger.LogException(e);

				error = (int)Errors.LOCALCRSDATAACCESS_GETBODYSTYLES_GENERAL_ERROR;
				_logger.LogError(e, $"GetBodyStyles General Exception, error: {error}");
			}
			finally
			{
				if (_resetPool)
					SQLiteAsyncConnection.ResetPool();
			}
		}

		return results;
	}

	/// <summary>
	/// Checks whether roof_info_types exists. It returns (0, exists) on success and (error code,
	/// false) on failure, so callers must check the first item before trusting the second.
	/// </summary>
	private async Task<(int result, bool hasRoofInfoType)> HasDBTableRoofInfoType(SQLiteAsyncConnection sQLiteAsyncConnection)
	{
		try
		{
			// The table name comes from nameof on the row type, so renaming that type changes the
			// table looked for.
			var queryResult = await sQLiteAsyncConnection.QueryAsync<bool>($@"
            SELECT true
            FROM sqlite_master
            WHERE type = 'table'
            AND tbl_name = '{nameof(roof_info_types)}'");

			// default here is the int 0, which callers treat as success.
			return (default, queryResult.Any());

		}
		catch (Exception e)
		{
			_logger.LogException(e);

			int error = (int)Errors.LOCALCRSDATAACCESS_HASDBTABLEROOFINFOTYPE_ERROR;
			_logger.LogError(e, $"{nameof(GetRooftopTypes)} General Exception, error: {error}");

			return (error, false);
		}
	}

	/// <summary>
	/// Checks with a synchronous connection whether any schema object has the tbl_name
	/// QualaraVehicleSelectionView, using the same (code, found) result as the roof check.
	/// </summary>
	public (int result, bool hasQualaraVehicleSelection) HasDBTableQualaraVehicleSelectionInDatabase()
	{
		try
		{
			// No type filter is applied, so a table, a view or an index recorded under that
			// tbl_name all count as found.
			var db = new SQLiteConnection(_dbPath, SQLiteOpenFlags.ReadOnly);
			const string query = """
			                     SELECT 1
			                     FROM sqlite_master
			                     WHERE tbl_name = ?
			                     LIMIT 1
			                     """;
			var queryResult = db.Query<bool>(query, "QualaraVehicleSelectionView");

			// The result counts only when exactly one row comes back.
			// The LIMIT 1 keeps this from failing on duplicates.
			return (default, queryResult?.Count == 1);

		}
		catch (Exception e)
		{
			_logger.LogException(e);

			int error = (int)Errors.LOCALCRSDATAACCESS_HASDBTABLECRSVEHICLESELECTION_ERROR;
			_logger.LogError(e, $"{nameof(GetRooftopTypes)} General Exception, error: {error}");

			return (error, false);
		}
	}

	/// <summary>
	/// Lists localised rooftop types for a fully chosen vehicle, sorted by name. It returns an
	/// empty set when the roof table is absent or the check failed, and null when the query itself
	/// fails.
	/// </summary>
	public async Task<ResultSet<RooftopType>> GetRooftopTypes(uint make_id, uint model_id, uint model_info_id, uint extra_model_info_id, uint body_style_id, IEnumerable<uint> body_style_info_ids, Enums.VehicleType vehicle_type, Enums.DBRegion region)
	{
        if (_isUsingNorlaToView)
            return await _norlaTo.GetRooftopTypes(make_id, model_id, model_info_id, extra_model_info_id, body_style_id, body_style_info_ids, vehicle_type, region);

        ResultSet<RooftopType>? results = null;
		SQLiteAsyncConnection db = null!;
		bool useDisplayMake = false;

		// When display makes are in use, make_id is bound twice at the start, and then each body
		// style info id is bound in turn. For example, ids {5, 7} without display makes give nine
		// arguments: make_id, model_id, model_info_id, extra_model_info_id, body_style_id, 5, 7,
		// vehicle_type, region. With display makes there are ten.
		IEnumerable<object> GetQueryArgs()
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

		// The first pass checks the roof table, the second reads the schema, and the third runs
		// the query.
		for (var STATE = 1; STATE <= 3; STATE++)
		{
			int error = 0;

			switch (STATE)
			{
				case 1:
					db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);
					(error, bool hasRoofInfoTypes) = await HasDBTableRoofInfoType(db);
					// If the check failed or the table is missing, an empty result is kept instead
					// of null.
					if (error != 0 || !hasRoofInfoTypes)
					{
						results = new ResultSet<RooftopType>(Enumerable.Empty<RooftopType>());
						// Setting STATE to 3 lets the loop's increment make it 4, which ends the
						// loop and skips the schema read and the query.
						STATE = 3;
					}
					break;
                case 2:

					var useDispMake = await GetDatabaseContainsDisplayMake(db);
					useDisplayMake = useDispMake;

					break;
				case 3:
					try
					{
						// The count of body style info ids sets how many placeholders the SQL
						// gets, so it must equal the ids GetQueryArgs yields.
						string cmdText = Constants.DbGetRoofInfo(body_style_info_ids.Count(), useDisplayMake, _lngAbbr);

						var queryResult = await db.QueryAsync<RooftopType>(cmdText, GetQueryArgs().ToArray());

						IEnumerable<RooftopType> rooftTypes = queryResult;
						// The null check keeps the sort from failing if the query returns no list.
						results = new ResultSet<RooftopType>((rooftTypes ?? Enumerable.Empty<RooftopType>()).OrderBy(roof => roof.RooftopName, StringComparer.InvariantCultureIgnoreCase).ToList());
					}
					catch (SQLiteException e)
					{
						_logger.LogException(e);

						error = (int)Errors.LOCALCRSDATAACCESS_GETROOFTOPTYPES_SQLITE_ERROR;
						_logger.LogError(e, $"{nameof(GetRooftopTypes)} SQLiteException, error: {error}");
					}
					catch (Exception e)
					{
						_logger.LogException(e);

						error = (int)Errors.LOCALCRSDATAACCESS_GETROOFTOPTYPES_GENERAL_ERROR;
						_logger.LogError(e, $"{nameof(GetRooftopTypes)} General Exception, error: {error}");
					}
					finally
					{
						if (_resetPool)
							SQLiteAsyncConnection.ResetPool();
					}

					break;
			}
		}

		return results;
	}

	/// <summary>
	/// Lists localised body style infos under a body style for a vehicle type and region. The
	/// result is null on failure.
	/// </summary>
	public async Task<ResultSet<BodyStyleInfo>> GetBodyStyleInfos(uint body_style_id, Enums.VehicleType vt, Enums.DBRegion region)
	{

        if (_isUsingNorlaToView)
            return await _norlaTo.GetBodyStyleInfos(body_style_id, vt, region);

        ResultSet<BodyStyleInfo>? results = null;

		for (var STATE = 1; STATE <= 1; STATE++)
		{
			int error = 0;

			try
			{
				SQLiteAsyncConnection db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

				// info_ plus the language suffix selects the translated text column of
				// style_info_types, which is joined on the raw info value.
				string cmdText = $@"
            SELECT DISTINCT b.id, si.info_{_lngAbbr} AS info
            FROM body_style_info AS b
            INNER JOIN vehicles AS v ON b.id = v.body_style_info_id
            INNER JOIN style_info_types AS si ON b.info = si.info
            WHERE b.body_style_idp = ?
            AND v.vehicle_type = ?
            AND v.region_id =?
            ORDER BY si.info_{_lngAbbr} ASC";

				var queryResult = await db.QueryAsync<body_style_info_loc>(cmdText, body_style_id, vt, region);

				results = new ResultSet<BodyStyleInfo>(queryResult.Select(bsi => new BodyStyleInfo(bsi.id, bsi.info)).ToList().OrderBy(x => x.BodyStyleInfoName, StringComparer.InvariantCultureIgnoreCase).ToList()!);
			}
			catch (SQLiteException e)
			{
				_logger.LogException(e);

				error = (int)Errors.LOCALCRSDATAACCESS_GETBODYSTYLEINFOS_SQLITE_ERROR;
				_logger.LogError(e, $"GetBodyStyleInfos SQLiteException, error: {error}");
			}
			catch (Exception e)
			{
				_logger.LogException(e);

				error = (int)Errors.LOCALCRSDATAACCESS_GETBODYSTYLEINFOS_GENERAL_ERROR;
				_logger.LogError(e, $"GetBodyStyleInfos General Exception, error: {error}");
			}
			finally
			{
				if (_resetPool)
					SQLiteAsyncConnection.ResetPool();
			}
		}

		return results;
	}

	/// <summary>
	/// Lists the model year rows for a fully chosen vehicle. The query and its arguments come from
	/// GetModelYearMonths, and the result is null on failure.
	/// </summary>
	public async Task<ResultSet<ModelYear>> GetModelYears(bool show_uk_identifyer, Enums.QUALARACountry qualaraCountry, uint make_id, uint model_id, uint model_info_id, uint extra_model_info_id, uint bodystyle_id, IEnumerable<uint> bodystyle_info_ids, uint? rooftop_type_id, Enums.VehicleType vt, Enums.DBRegion region)
	{
        if (_isUsingNorlaToView)
            return await _norlaTo.GetModelYears(show_uk_identifyer, qualaraCountry, make_id, model_id, model_info_id, extra_model_info_id, bodystyle_id, bodystyle_info_ids, rooftop_type_id, vt, region);


        ResultSet<ModelYear>? results = null;

		for (var STATE = 1; STATE <= 1; STATE++)
		{
			int error = 0;

			try
			{
				SQLiteAsyncConnection db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);


				// The builder is sized by the number of body style info ids, and the display make
				// check is passed so it can choose its join.
				var queryBuilder = new GetModelYearMonths(bodystyle_info_ids.Count());
				var query = queryBuilder.GetQuery(make_id, model_id, model_info_id, extra_model_info_id, bodystyle_id, bodystyle_info_ids, rooftop_type_id, vt, region, await GetDatabaseContainsDisplayMake(db));

				var queryResult = await db.QueryAsync<model_years>(query.Query, query.Args);

				// The constructor with month ids is used only when all three hold: the flag is
				// set, the country is Great Britain and the region is UK. In every other case,
				// years are built without months.
				if (show_uk_identifyer && qualaraCountry == Enums.QUALARACountry.GreatBritain && region == Enums.DBRegion.UK)
                {
                    results = new ResultSet<ModelYear>(queryResult.Select(my => new ModelYear(my.id, my.graphic_id, my.rec_id, my.month_start_id,
                        Convert.ToUInt32(my.start),
                        my.month_end_id, Convert.ToUInt32(my.end))));
                }
                else
                {
                    // Convert.ToUInt32 fails on values outside uint range, and such a failure ends
                    // in the general catch with a null result.
                    results = new ResultSet<ModelYear>(queryResult.Select(my => new ModelYear(my.id, my.graphic_id, my.rec_id, Convert.ToUInt32(my.start), Convert.ToUInt32(my.end))));
                }


			}
			catch (SQLiteException e)
			{
				_logger.LogException(e);

				error = (int)Errors.LOCALCRSDATAACCESS_GETMODELYEARS_SQLITE_ERROR;
				_logger.LogError(e, $"GetModelYears SQLiteException, error: {error}");
			}
			catch (Exception e)
			{
				_logger.LogException(e);

				error = (int)Errors.LOCALCRSDATAACCESS_GETMODELYEARS_GENERAL_ERROR;
				_logger.LogError(e, $"GetModelYears General Exception, error: {error}");
			}
			finally
			{
				if (_resetPool)
					SQLiteAsyncConnection.ResetPool();
			}
		}

		return results;
	}

	/// <summary>
	/// Returns the graphics rows whose id equals graphic_id, mapped with id, file number,
	/// components and update version. The result is null on failure.
	/// </summary>
	public async Task<ResultSet<VehicleGraphic>> GetVehicleGraphics(uint graphic_id)
	{
        if (_isUsingNorlaToView)
            return await _norlaTo.GetVehicleGraphics(graphic_id);
        ResultSet<VehicleGraphic>? results = null;

		for (var STATE = 1; STATE <= 1; STATE++)
		{
			int error = 0;

			try
			{
				SQLiteAsyncConnection db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

				var queryResult = await db.QueryAsync<graphics>(@"
            SELECT id, vehicle_file_nr, components, upd_version
            FROM graphics
            WHERE id = ?", graphic_id);

				results = new ResultSet<VehicleGraphic>(queryResult.Select(g => new VehicleGraphic(g.id, g.vehicle_file_nr, g.components, g.upd_version)));
			}
			catch (SQLiteException e)
			{
				_logger.LogException(e);

				error = (int)Errors.LOCALCRSDATAACCESS_GETVEHICLEGRAPHICS_SQLITE_ERROR;
				_logger.LogError(e, $"GetVehicleGraphics SQLiteException, error: {error}");
			}
			catch (Exception e)
			{
				_logger.LogException(e);

				error = (int)Errors.LOCALCRSDATAACCESS_GETVEHICLEGRAPHICS_GENERAL_ERROR;
				_logger.LogError(e, $"GetVehicleGraphics General Exception, error: {error}");
			}
			finally
			{
				if (_resetPool)
					SQLiteAsyncConnection.ResetPool();
			}
		}

		return results;
	}

	/// <summary>
	/// Lists distinct graphic file entries in file number order. Each entry also carries the update
	/// package and release.
	/// </summary>
	public async Task<ResultSet<VehicleGraphic>> GetVehicleFileList()
	{

        if (_isUsingNorlaToView)
            return await _norlaTo.GetVehicleFileList();

        ResultSet<VehicleGraphic>? results = null;

		for (var STATE = 1; STATE <= 1; STATE++)
		{
			int error = 0;

			try
			{
				SQLiteAsyncConnection db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

				// DISTINCT applies to all four selected columns, so one file number can appear
				// more than once if its other values differ.
				var queryResult = await db.QueryAsync<graphics>(@"
            SELECT DISTINCT vehicle_file_nr, upd_version, upd_package, release
            FROM graphics
            ORDER BY vehicle_file_nr");

				results = new ResultSet<VehicleGraphic>(queryResult.Select(g => new VehicleGraphic(g.vehicle_file_nr, g.upd_version, g.upd_package, g.release)));
			}
			catch (SQLiteException e)
			{
				_logger.LogException(e);

				error = (int)Errors.LOCALCRSDATAACCESS_GETVEHICLEFILELIST_SQLITE_ERROR;
				_logger.LogError(e, $"GetVehicleFileList SQLiteException, error: {error}");
			}
			catch (Exception e)
			{
				_logger.LogException(e);

				error = (int)Errors.LOCALCRSDATAACCESS_GETVEHICLEFILELIST_GENERAL_ERROR;
				_logger.LogError(e, $"GetVehicleFileList General Exception, error: {error}");
			}
			finally
			{
				if (_resetPool)
					SQLiteAsyncConnection.ResetPool();
			}
		}

		return results;
	}
	/// <summary>
	/// Blocking version of GetVehicleFileList for callers that cannot await. It also reads
	/// upd_package and release but maps only the file number and update version.
	/// </summary>
	public ResultSet<VehicleGraphic> GetVehicleFileListNonAsync()
	{
        if (_isUsingNorlaToView)
            return _norlaTo.GetVehicleFileListNonAsync();

        ResultSet<VehicleGraphic>? results = null;

        for (var STATE = 1; STATE <= 1; STATE++)
        {
            int error = 0;

            try
            {
                // A synchronous connection is used, yet the finally block resets the async pool,
                // which this connection is not drawn from.
                SQLiteConnection db = new SQLiteConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

                var queryResult = db.Query<graphics>(@"
            SELECT DISTINCT vehicle_file_nr, upd_version, upd_package, release
            FROM graphics
            ORDER BY vehicle_file_nr");

                results = new ResultSet<VehicleGraphic>(queryResult.Select(g =>
                    new VehicleGraphic(g.vehicle_file_nr, g.upd_version)
                ));
            }
            catch (SQLiteException e)
            {
                _logger.LogException(e);

                error = (int)Errors.LOCALCRSDATAACCESS_GETVEHICLEFILELISTNONASYNC_SQLITE_ERROR;
                _logger.LogError(e, $"GetVehicleFileListNonAsync SQLiteException, error: {error}");
            }
            catch (Exception e)
            {
                _logger.LogException(e);

                error = (int)Errors.LOCALCRSDATAACCESS_GETVEHICLEFILELISTNONASYNC_GENERAL_ERROR;
                _logger.LogError(e, $"GetVehicleFileListNonAsync General Exception, error: {error}");
            }
            finally
            {
                if (_resetPool)
                    SQLiteAsyncConnection.ResetPool();
            }
        }

        return results;
    }

	/// <summary>
	/// Builds one fully described Vehicle for a record id by reading the vehicle row and then each
	/// related name table. The result is null when the id matches no row or several rows, or when
	/// any lookup fails.
	/// </summary>
	public async Task<ResultSet<Vehicle>> GetQualaraVehicleInfo(uint rec_id)
	{
        if (_isUsingNorlaToView)
            return await _norlaTo.GetQualaraVehicleInfo(rec_id);

        ResultSet<Vehicle>? vehicleList = null;

		for (var STATE = 1; STATE <= 1; STATE++)
		{
			int error = 0;

			try
			{
				SQLiteAsyncConnection db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

				// All rows for rec_id are loaded, so the count can be checked before any field is
				// read.
				var results = await db.Table<vehicles>()
					.Where(x => x.rec_id.Equals(rec_id))
					.ToListAsync();

				// If a result is not returned, there is something wrong with the database
				// if more than result, need to find out why the same rec_id appears more than once in the database
				if (results.Count == 1)
				{
					VehicleGraphic graphic = new VehicleGraphic();
					graphic.VehicleGraphicID = results[0].graphic_id;

					Make make = new Make();
					// A nonzero display_make_id takes precedence over make_id, matching how
					// GetMakes groups vehicles.
					if (results[0].display_make_id == 0)
						make.MakeID = results[0].make_id;
					else
						make.MakeID = results[0].display_make_id;

					Model model = new Model();
					model.ModelID = results[0].model_id;

					ModelInfo model_info = new ModelInfo();
					model_info.ModelInfoID = results[0].model_info_id;

					ExtraModelInfo extra_model_info = new ExtraModelInfo();
					extra_model_info.ExtraModelInfoID = results[0].extra_model_info_id;

					BodyStyle body_style = new BodyStyle();
					body_style.BodyStyleID = results[0].body_style_id;

					BodyStyleInfo body_style_info = new BodyStyleInfo();
					body_style_info.BodyStyleInfoID = results[0].body_style_info_id;

                    // Stays a default RooftopType unless the vehicle has a roof_info_type_id and
                    // that row exists.
                    RooftopType rooftop_type = new RooftopType();

					ModelYear model_year = new ModelYear();
					model_year.ModelRecID = results[0].rec_id;
					model_year.ModelYearID = results[0].id;
					model_year.ModelGraphicID = results[0].graphic_id;

					var year_start_id = results[0].year_start_id;
					var year_end_id = results[0].year_end_id;

					// FirstAsync throws when the referenced row is missing. The general catch logs
					// that, and the method returns null for the whole vehicle.
					var make_db = await db.Table<makes>()
						.Where(m => m.id.Equals(make.MakeID))
						.FirstAsync();

					make.MakeName = make_db.make;
					make.MakeCode = make_db.code;

					var model_db = await db.Table<models>()
						.Where(m => m.id.Equals(model.ModelID))
						.FirstAsync();

					model.ModelName = model_db.model;

					var model_info_db = await db.Table<DataAccess.Local.model_info>()
						.Where(mi => mi.id.Equals(model_info.ModelInfoID))
						.FirstAsync();

					model_info.ModelInfoName = model_info_db.info;

					var extra_model_info_db = await db.Table<DataAccess.Local.extra_model_info>()
						.Where(emi => emi.id.Equals(extra_model_info.ExtraModelInfoID))
						.FirstAsync();

					extra_model_info.ExtraModelInfoName = extra_model_info_db.info;

					// The body style name comes from the style column for the current language
					// suffix, joined through body_styles.
					var body_style_db = await db.QueryAsync<body_style_loc>($@"
            SELECT b.id, bs.style_{_lngAbbr} AS style
            FROM body_style b
            INNER JOIN body_styles bs ON b.body_style_id = bs.id
            WHERE b.id = ?", body_style.BodyStyleID);

					body_style.BodyStyleName = body_style_db.Cast<body_style_loc>().First().style;

					var body_style_info_db = await db.QueryAsync<body_style_info_loc>($@"
            SELECT b.id, si.info_{_lngAbbr} AS info
            FROM body_style_info AS b
            INNER JOIN style_info_types AS si ON b.info = si.info
            WHERE b.id = ?", body_style_info.BodyStyleInfoID);

					body_style_info.BodyStyleInfoName = body_style_info_db.Cast<body_style_info_loc>().First().info;

					// A null roof_info_type_id means the vehicle has no roof type, and the lookup
					// is skipped.
					if (results[0].roof_info_type_id != null)
					{
						var roof_info_type_db = (await db.QueryAsync<roof_info_type_loc>($@"
            SELECT id, info_{_lngAbbr} AS info
            FROM roof_info_types
            WHERE id = ?", results[0].roof_info_type_id)).FirstOrDefault()!;
						if (roof_info_type_db != null)
						{
                            rooftop_type = new RooftopType(results[0].id, roof_info_type_db.id, roof_info_type_db.info);
                        }
					}

					// The start and end years are stored as ids into the years table. Each is
					// resolved to its year value and then converted to uint.
					var my_start_db = await db.Table<years>()
						.Where(y => y.id.Equals(year_start_id))
						.FirstAsync();

					model_year.ModelYearStart = Convert.ToUInt32(my_start_db.year);

					var my_end_db = await db.Table<years>()
						.Where(y => y.id.Equals(year_end_id))
						.FirstAsync();

					model_year.ModelYearEnd = Convert.ToUInt32(my_end_db.year);

					// Overwrite the graphic information
					var graphic_db = await db.Table<graphics>()
						.Where(g => g.id.Equals(graphic.VehicleGraphicID))
						.FirstAsync();

					// These graphic fields come from the graphics table row for graphic_id, not
					// from the vehicle row.
					graphic.VehicleGraphicComponents = graphic_db.components;
					graphic.VehicleGraphicVehicleFileNr = graphic_db.vehicle_file_nr;
					graphic.VehicleGraphicUpdVersion = graphic_db.upd_version;

					// The raw vehicle_type and region_id numbers are cast straight to the enums.
					var vehicle = new Vehicle()
					{
						VehicleType = (Enums.VehicleType)results[0].vehicle_type,
						VehicleRegion = (Enums.DBRegion)results[0].region_id,
						VehicleGraphic = graphic,
						VehicleMake = make,
						VehicleModel = model,
						VehicleModelInfo = model_info,
						VehicleExtraModelInfo = extra_model_info,
						VehicleBodyStyle = body_style,
						VehicleBodyStyleInfo = body_style_info,
						VehicleRooftopType = rooftop_type,
						VehicleModelYear = model_year
					};

					var vehicle_list = new List<Vehicle>();
					vehicle_list.Add(vehicle);
					vehicleList = new ResultSet<Vehicle>(vehicle_list);
				}
				else
				{
					// This branch resets the pool whatever _resetPool says. The error code is set
					// but not logged, and vehicleList stays null.
					SQLiteAsyncConnection.ResetPool();

					error = (int)Errors.LOCALCRSDATAACCESS_GETCRSVEHICLEINFO_INVALID_RESULT_QTY;

					db = null;
				}
			}
			catch (SQLiteException e)
			{
				_logger.LogException(e);

				error = (int)Errors.LOCALCRSDATAACCESS_GETCRSVEHICLEINFO_SQLITE_ERROR;
				_logger.LogError(e, $"GetQualaraVehicleInfo SQLiteException, error: {error}");
			}
			catch (Exception e)
			{
				_logger.LogException(e);

				error = (int)Errors.LOCALCRSDATAACCESS_GETCRSVEHICLEINFO_GENERAL_ERROR;
				_logger.LogError(e, $"GetQualaraVehicleInfo General Exception, error: {error}");
			}
			finally
			{
				if (_resetPool)
					SQLiteAsyncConnection.ResetPool();
			}
		}

		return vehicleList;
	}

	/// <summary>
	/// Returns the release value found in graphics. It returns an empty string when the table has
	/// no rows or the query fails.
	/// </summary>
	public async Task<string> GetReleaseVersionAsync()
	{
        if (_isUsingNorlaToView)
            return await _norlaTo.GetReleaseVersionAsync();

		for (var STATE = 1; STATE <= 1; STATE++)
		{
			int error = 0;

			try
			{
				SQLiteAsyncConnection db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

				// Only the release column is selected, so the mapped graphics objects carry
				// nothing else.
				var releaseVersions = await db.QueryAsync<graphics>(@"
            SELECT DISTINCT g.release
            FROM graphics g");

				if (releaseVersions != null)
				{
					var graphics = releaseVersions.FirstOrDefault();
					if (graphics != null)
					{
						// Returns the release of the first row SQLite hands back. The query has no
						// ORDER BY.
						return graphics.release;
					}
				}
			}
			catch (SQLiteException e)
			{
				_logger.LogException(e);

				error = (int)Errors.LOCALCRSDATAACCESS_GETRELEASEVERSIONASYNC_SQLITE_ERROR;
				_logger.LogError(e, $"GetQualaraVehicleInfo SQLiteException, error: {error}");
			}
			catch (Exception e)
			{
				_logger.LogException(e);

				error = (int)Errors.LOCALCRSDATAACCESS_GETRELEASEVERSIONASYNC_GENERAL_ERROR;
				_logger.LogError(e, $"GetQualaraVehicleInfo General Exception, error: {error}");
			}
			finally
			{
				if (_resetPool)
					SQLiteAsyncConnection.ResetPool();
			}
		}

		return string.Empty;
	}

    /// <summary>
    /// Lists the fuel types used by a model in a region for one vehicle file, with both the raw and
    /// the translated type. The result is null if fuel_types is absent or the query fails.
    /// </summary>
    public async Task<ResultSet<FuelType>> GetModelSpecificTranslatedQualaraFuelTypes(uint model_id,
        uint region_id, string vehicle_file_nr)
    {
        if (_isUsingNorlaToView)
            return await _norlaTo.GetModelSpecificTranslatedQualaraFuelTypes(model_id, region_id, vehicle_file_nr);

        ResultSet<FuelType>? results = null;

        for (var STATE = 1; STATE <= 1; STATE++)
        {
            int error = 0;

            try
            {
                SQLiteAsyncConnection db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

                // Files without a fuel_types table skip the query and return null, the same as on
                // error.
                var tableCheck = await db.QueryAsync<bool>($@"
            SELECT true
            FROM sqlite_master
            WHERE type = 'table'
            AND tbl_name = '{nameof(fuel_types)}'");

                if (tableCheck.Count > 0)
                {
                    // The quoted '?' is a string literal, not a placeholder, so it drops model
                    // infos whose text is exactly "?". The three bound values fill the other
                    // placeholders in order: vehicle_file_nr, region_id and model_id.
                    var queryResult = await db.QueryAsync<fuel_types>($@"
            SELECT DISTINCT ft.id,  ft.type, ft.type_{_lngAbbr} AS translated_type
            FROM vehicles v JOIN graphics g ON v.graphic_id = g.id JOIN fuel_types ft ON v.fuel_type_id = ft.id JOIN model_info mi ON v.model_info_id = mi.id
            WHERE g.vehicle_file_nr= ?
            AND mi.info <> '?'
            AND v.region_id = ?
            AND v.model_id = ?",
                        vehicle_file_nr, region_id, model_id);
                    results = new ResultSet<FuelType>(queryResult.Select(ft => new FuelType(ft.id, ft.type, ft.translated_type)));
                }
            }
            catch (SQLiteException e)
            {
                _logger.LogException(e);

                error = (int)Errors.LOCALCRSDATAACCESS_GETMODELSPECTRANSCRSFUELTYPES_SQLITE_ERROR;
                _logger.LogError(e, $"GetModelSpecificQualaraFuelTypes SQLiteException, error: {error}");
            }
            catch (Exception e)
            {
                _logger.LogException(e);

                error = (int)Errors.LOCALCRSDATAACCESS_GETMODELSPECTRANSCRSFUELTYPES_GENERAL_ERROR;
                _logger.LogError(e, $"GetModelSpecificQualaraFuelTypes General Exception, error: {error}");
            }
            finally
            {
                if (_resetPool)
                    SQLiteAsyncConnection.ResetPool();
            }
        }

        return results;
    }

    /// <summary>
    /// Returns the raw and translated fuel type for one record id. The result is null if fuel_types
    /// is absent or the query fails.
    /// </summary>
    public async Task<FuelType?> GetModelSpecificTranslatedQualaraFuelType(uint rec_id)
    {

        if (_isUsingNorlaToView)
            return await _norlaTo.GetModelSpecificTranslatedQualaraFuelType(rec_id);

		FuelType? result = null;

        for (var STATE = 1; STATE <= 1; STATE++)
        {
            int error = 0;

            try
            {
                SQLiteAsyncConnection db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

                var tableCheck = await db.QueryAsync<bool>($@"
            SELECT true
            FROM sqlite_master
            WHERE type = 'table'
            AND tbl_name = '{nameof(fuel_types)}'");

                if (tableCheck.Count > 0)
                {
                    var queryResult = await db.QueryAsync<fuel_types>($@"
            SELECT ft.id, ft.type, ft.type_{_lngAbbr} AS translated_type
            FROM vehicles v JOIN fuel_types ft ON v.fuel_type_id = ft.id
            WHERE v.rec_id = ?", rec_id);

					// If no row matches, fuelType is null and reading its fields throws. The
					// general catch then logs the failure and result stays null.
					var fuelType = queryResult.FirstOrDefault()!;
					result = new FuelType(fuelType.id, fuelType.type, fuelType.translated_type);
				}
            }
            catch (SQLiteException e)
            {
                _logger.LogException(e);

                error = (int)Errors.LOCALCRSDATAACCESS_GETMODELSPECTRANSCRSFUELTYPES_SQLITE_ERROR;
                _logger.LogError(e, $"GetModelSpecificQualaraFuelTypes SQLiteException, error: {error}");
            }
            catch (Exception e)
            {
                _logger.LogException(e);

                error = (int)Errors.LOCALCRSDATAACCESS_GETMODELSPECTRANSCRSFUELTYPES_GENERAL_ERROR;
                _logger.LogError(e, $"GetModelSpecificQualaraFuelTypes General Exception, error: {error}");
            }
            finally
            {
                if (_resetPool)
                    SQLiteAsyncConnection.ResetPool();
            }
        }

        return result;
    }

	/// <summary>
	/// Maps a locale to the suffix of its translated text columns. For example, GER gives "ger", so
	/// GetAttText reads att_text_ger.
	/// </summary>
	private string GetLocaleColumnSuffix(Enums.QUALARALocale locale)
	{
		switch (locale)
		{
			case Enums.QUALARALocale.NLD:
				return "nld";

			case Enums.QUALARALocale.GER:
				return "ger";

			case Enums.QUALARALocale.FRA:
				return "fra";

			case Enums.QUALARALocale.ESP:
				return "esp";

			case Enums.QUALARALocale.POR:
				return "por";

			case Enums.QUALARALocale.ITA:
				return "ita";

			case Enums.QUALARALocale.POL:
				return "pol";

			case Enums.QUALARALocale.CZE:
				return "cze";

			case Enums.QUALARALocale.SWE:
				return "swe";

			case Enums.QUALARALocale.DAN:
				return "dan";

			case Enums.QUALARALocale.NOR:
				return "nor";

			case Enums.QUALARALocale.FIN:
				return "fin";

			case Enums.QUALARALocale.HUN:
				return "hun";

			case Enums.QUALARALocale.HRV:
				return "hrv";

			case Enums.QUALARALocale.HEB:
				return "heb";

			case Enums.QUALARALocale.SLV:
				return "slv";

			case Enums.QUALARALocale.RUS:
				return "rus";

			case Enums.QUALARALocale.ARA:
				return "ara";

			case Enums.QUALARALocale.UKR:
				return "ukr";

			// Any locale not listed, English included, falls back to "enu".
			default:
				return "enu";
		}
	}

	/// <summary>
	/// Loads attribute texts keyed by str_id in the given locale, using a synchronous connection.
	/// It returns an empty dictionary on failure.
	/// </summary>
	public Dictionary<long, string> GetAttText(Enums.QUALARALocale locale)
	{
        if (_isUsingNorlaToView)
            return _norlaTo.GetAttText(locale);

        try
		{
			var db = new SQLiteConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

			// The column name is built from the locale suffix and aliased to text, so every locale
			// maps into the same trans_text row type.
			var queryResult = db.Query<trans_text>("select str_id, att_text_" + GetLocaleColumnSuffix(locale) + " as text from trans_text_att");

			// ToDictionary throws on a repeated str_id, so a duplicate id makes the method log the
			// error and return an empty dictionary.
			return queryResult.ToDictionary(x => x.str_id, x => x.text);
		}
		catch (SQLiteException e)
		{
			_logger.LogException(e);

			var error = (int)Errors.LOCALCRSDATAACCESS_GETATTTEXT_SQLITE_ERROR;
			_logger.LogError(e, $"{nameof(GetAttText)} SQLiteException, error: {error}");
		}
		catch (Exception e)
		{
			_logger.LogException(e);

			var error = (int)Errors.LOCALCRSDATAACCESS_GETATTTEXT_GENERAL_ERROR;
			_logger.LogError(e, $"{nameof(GetAttText)} General Exception, error: {error}");
		}
		finally
		{
			if (_resetPool)
				SQLiteAsyncConnection.ResetPool();
		}

		return [];
	}

	/// <summary>
	/// Loads standard texts from trans_text_std in the given locale, keyed by str_id. It works like
	/// GetAttText and returns an empty dictionary on failure.
	/// </summary>
	public Dictionary<long, string> GetStdText(Enums.QUALARALocale locale)
	{

        if (_isUsingNorlaToView)
            return _norlaTo.GetStdText(locale);

        try
		{
			var db = new SQLiteConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

			var queryResult = db.Query<trans_text>("select str_id, std_text_" + GetLocaleColumnSuffix(locale) + " as text from trans_text_std");

			return queryResult.ToDictionary(x => x.str_id, x => x.text);
		}
		catch (SQLiteException e)
		{
			_logger.LogException(e);

			var error = (int)Errors.LOCALCRSDATAACCESS_GETSTDTEXT_SQLITE_ERROR;
			_logger.LogError(e, $"{nameof(GetStdText)} SQLiteException, error: {error}");
		}
		catch (Exception e)
		{
			_logger.LogException(e);

			var error = (int)Errors.LOCALCRSDATAACCESS_GETSTDTEXT_GENERAL_ERROR;
			_logger.LogError(e, $"{nameof(GetStdText)} General Exception, error: {error}");
		}
		finally
		{
			if (_resetPool)
				SQLiteAsyncConnection.ResetPool();
		}

		return [];
	}

	/// <summary>
	/// Untranslated variant of GetModelSpecificTranslatedQualaraFuelTypes. translated_type is not
	/// selected, so it stays unset.
	/// </summary>
	public async Task<ResultSet<FuelType>> GetModelSpecificQualaraFuelTypes(uint model_id,
		uint region_id, string vehicle_file_nr)
	{
        if (_isUsingNorlaToView)
            return await _norlaTo.GetModelSpecificQualaraFuelTypes(model_id, region_id, vehicle_file_nr);

        ResultSet<FuelType>? results = null;

		for (var STATE = 1; STATE <= 1; STATE++)
		{
			int error = 0;

			try
			{
				SQLiteAsyncConnection db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

				var tableCheck = await db.QueryAsync<bool>($@"
            SELECT true
            FROM sqlite_master
            WHERE type = 'table'
            AND tbl_name = '{nameof(fuel_types)}'");

				if (tableCheck.Count > 0)
				{
					// This query has the same filters as the translated variant, including the
					// literal '?' check on model info text. The three bound values fill the other
					// placeholders in order: vehicle_file_nr, region_id and model_id.
					var queryResult = await db.QueryAsync<fuel_types>($@"
            SELECT DISTINCT ft.id,  ft.type
            FROM vehicles v JOIN graphics g ON v.graphic_id = g.id JOIN fuel_types ft ON v.fuel_type_id = ft.id JOIN model_info mi ON v.model_info_id = mi.id
            WHERE g.vehicle_file_nr= ?
            AND mi.info <> '?'
            AND v.region_id = ?
            AND v.model_id = ?",
						vehicle_file_nr, region_id, model_id);
					results = new ResultSet<FuelType>(queryResult.Select(ft => new FuelType(ft.id, ft.type, ft.translated_type)));
				}
			}
			catch (SQLiteException e)
			{
				_logger.LogException(e);

				error = (int)Errors.LOCALCRSDATAACCESS_GETMODELSPECCRSFUELTYPES_SQLITE_ERROR;
				_logger.LogError(e, $"GetModelSpecificQualaraFuelTypes SQLiteException, error: {error}");
			}
			catch (Exception e)
			{
				_logger.LogException(e);

				error = (int)Errors.LOCALCRSDATAACCESS_GETMODELSPECCRSFUELTYPES_GENERAL_ERROR;
				_logger.LogError(e, $"GetModelSpecificQualaraFuelTypes General Exception, error: {error}");
			}
			finally
			{
				if (_resetPool)
					SQLiteAsyncConnection.ResetPool();
			}
		}

		return results;
	}

	/// <summary>
	/// Untranslated variant of GetModelSpecificTranslatedQualaraFuelType. It selects only the id
	/// and the raw type.
	/// </summary>
	public async Task<FuelType?> GetModelSpecificQualaraFuelType(uint rec_id)
	{

        if (_isUsingNorlaToView)
            return await _norlaTo.GetModelSpecificQualaraFuelType(rec_id);

        FuelType? result = null;

		for (var STATE = 1; STATE <= 1; STATE++)
		{
			int error = 0;

			try
			{
				SQLiteAsyncConnection db = new SQLiteAsyncConnection(_dbPath, SQLiteOpenFlags.ReadOnly);

				var tableCheck = await db.QueryAsync<bool>($@"
            SELECT true
            FROM sqlite_master
            WHERE type = 'table'
            AND tbl_name = '{nameof(fuel_types)}'");

				if (tableCheck.Count > 0)
				{
					var queryResult = await db.QueryAsync<fuel_types>($@"
            SELECT ft.id, ft.type
            FROM vehicles v JOIN fuel_types ft ON v.fuel_type_id = ft.id
            WHERE v.rec_id = ?", rec_id);

					var fuelType = queryResult.FirstOrDefault()!;
					// translated_type was not selected, so it is passed on unset. A missing row
					// ends in the general catch and gives a null result.
					result = new FuelType(fuelType.id, fuelType.type, fuelType.translated_type);
				}
			}
			catch (SQLiteException e)
			{
				_logger.LogException(e);

				error = (int)Errors.LOCALCRSDATAACCESS_GETMODELSPECCRSFUELTYPES_SQLITE_ERROR;
				_logger.LogError(e, $"GetModelSpecificQualaraFuelTypes SQLiteException, error: {error}");
			}
			catch (Exception e)
			{
				_logger.LogException(e);

				error = (int)Errors.LOCALCRSDATAACCESS_GETMODELSPECCRSFUELTYPES_GENERAL_ERROR;
				_logger.LogError(e, $"GetModelSpecificQualaraFuelTypes General Exception, error: {error}");
			}
			finally
			{
				if (_resetPool)
					SQLiteAsyncConnection.ResetPool();
			}
		}

		return result;
	}

	/// <summary>
	/// Codes placed in log messages and returned as the first item of the table check tuples. They
	/// are not thrown and are not returned by the query methods.
	/// </summary>
	private enum Errors
	{
		LOCALCRSDATAACCESS_GETVERSIONHISTORY_SQLITE_ERROR = 30001,
		LOCALCRSDATAACCESS_GETVERSIONHISTORY_GENERAL_ERROR = 30002,
		LOCALCRSDATAACCESS_COUNTVEHICLES_SQLITE_ERROR = 30003,
		LOCALCRSDATAACCESS_COUNTVEHICLES_GENERAL_ERROR = 30004,
		LOCALCRSDATAACCESS_GETDBREGION_SQLITE_ERROR = 30005,
		LOCALCRSDATAACCESS_GETDBREGION_GENERAL_ERROR = 30006,
		LOCALCRSDATAACCESS_CHECKRECID_SQLITE_ERROR = 30007,
		LOCALCRSDATAACCESS_CHECKRECID_GENERAL_ERROR = 30008,
		LOCALCRSDATAACCESS_GETRECIDSFROMOEMID_SQLITE_ERROR = 30009,
		LOCALCRSDATAACCESS_GETRECIDSFROMOEMID_INVALIDOPERATION_ERROR = 30010,
		LOCALCRSDATAACCESS_GETRECIDSFROMOEMID_GENERAL_ERROR = 30011,
		LOCALCRSDATAACCESS_GETCURRENTDATABASEVERSION_SQLITE_ERROR = 30012,
		LOCALCRSDATAACCESS_GETCURRENTDATABASEVERSION_GENERAL_ERROR = 30013,
		LOCALCRSDATAACCESS_GETMAKES_GENERAL_ERROR = 30014,
		LOCALCRSDATAACCESS_GETMAKES_SQLITE_ERROR = 30015,
		LOCALCRSDATAACCESS_GETMODELS_SQLITE_ERROR = 30016,
		LOCALCRSDATAACCESS_GETMODELS_GENERAL_ERROR = 30017,
		LOCALCRSDATAACCESS_GETMODELINFOS_SQLITE_ERROR = 30018,
		LOCALCRSDATAACCESS_GETMODELINFOS_GENERAL_ERROR = 30019,
		LOCALCRSDATAACCESS_GETEXTRAMODELINFOS_SQLITE_ERROR = 30020,
		LOCALCRSDATAACCESS_GETEXTRAMODELINFOS_GENERAL_ERROR = 30021,
		LOCALCRSDATAACCESS_GETBODYSTYLES_SQLITE_ERROR = 30022,
		LOCALCRSDATAACCESS_GETBODYSTYLES_GENERAL_ERROR = 30023,
		LOCALCRSDATAACCESS_GETBODYSTYLEINFOS_SQLITE_ERROR = 30024,
		LOCALCRSDATAACCESS_GETMODELYEARS_SQLITE_ERROR = 30025,
		LOCALCRSDATAACCESS_GETVEHICLEGRAPHICS_SQLITE_ERROR = 30026,
		LOCALCRSDATAACCESS_GETVEHICLEFILELIST_SQLITE_ERROR = 30027,
		LOCALCRSDATAACCESS_GETVEHICLEFILELISTNONASYNC_SQLITE_ERROR = 30028,
		LOCALCRSDATAACCESS_GETCRSVEHICLEINFO_SQLITE_ERROR = 30029,
		LOCALCRSDATAACCESS_GETBODYSTYLEINFOS_GENERAL_ERROR = 30030,
		LOCALCRSDATAACCESS_GETMODELYEARS_GENERAL_ERROR = 30031,
		LOCALCRSDATAACCESS_GETVEHICLEGRAPHICS_GENERAL_ERROR = 30032,
		LOCALCRSDATAACCESS_GETVEHICLEFILELIST_GENERAL_ERROR = 30033,
		LOCALCRSDATAACCESS_GETVEHICLEFILELISTNONASYNC_GENERAL_ERROR = 30034,
		LOCALCRSDATAACCESS_GETCRSVEHICLEINFO_INVALID_RESULT_QTY = 30035,
		LOCALCRSDATAACCESS_GETCRSVEHICLEINFO_GENERAL_ERROR = 30036,
		LOCALCRSDATAACCESS_GETRELEASEVERSIONASYNC_GENERAL_ERROR = 30037,
		LOCALCRSDATAACCESS_GETRELEASEVERSIONASYNC_SQLITE_ERROR = 30038,
		LOCALCRSDATAACCESS_GETMODELSPECCRSFUELTYPES_SQLITE_ERROR = 30039,
		LOCALCRSDATAACCESS_GETMODELSPECCRSFUELTYPES_GENERAL_ERROR = 30040,
		LOCALCRSDATAACCESS_GETRECIDSFROMQRCODE_SQLITE_ERROR = 30041,
		LOCALCRSDATAACCESS_GETRECIDSFROMQRCODE_INVALIDOPERATION_ERROR = 30042,
		LOCALCRSDATAACCESS_GETRECIDSFROMQRCODE_GENERAL_ERROR = 30043,
		LOCALCRSDATAACCESS_GETROOFTOPTYPES_SQLITE_ERROR = 30044,
		LOCALCRSDATAACCESS_GETROOFTOPTYPES_GENERAL_ERROR = 30045,
		LOCALCRSDATAACCESS_HASDBTABLEROOFINFOTYPE_ERROR = 30046,
		LOCALCRSDATAACCESS_COUNTALLVEHICLES_SQLITE_ERROR = 30047,
		LOCALCRSDATAACCESS_COUNTALLVEHICLES_GENERAL_ERROR = 30048,
		LOCALCRSDATAACCESS_GETALLSEARCHITEMS_SQLITE_ERROR = 30049,
		LOCALCRSDATAACCESS_GETALLSEARCHITEMS_GENERAL_ERROR = 30050,
		LOCALCRSDATAACCESS_GETATTTEXT_SQLITE_ERROR = 30051,
		LOCALCRSDATAACCESS_GETATTTEXT_GENERAL_ERROR = 30052,
		LOCALCRSDATAACCESS_GETSTDTEXT_SQLITE_ERROR = 30053,
		LOCALCRSDATAACCESS_GETSTDTEXT_GENERAL_ERROR = 30054,
		LOCALCRSDATAACCESS_GETMODELSPECTRANSCRSFUELTYPES_SQLITE_ERROR = 30055,
		LOCALCRSDATAACCESS_GETMODELSPECTRANSCRSFUELTYPES_GENERAL_ERROR = 30056,
		LOCALCRSDATAACCESS_GETDBVEHICLETYPE_SQLITE_ERROR = 30057,
		LOCALCRSDATAACCESS_GETDBVEHICLETYPE_GENERAL_ERROR = 30058,
		LOCALCRSDATAACCESS_HASDBTABLECRSVEHICLESELECTION_ERROR = 30046,
	}
}
