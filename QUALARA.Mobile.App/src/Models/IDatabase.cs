using QUALARA.Mobile.App.Models.Enums;
using QUALARA.Mobile.App.Subscription.Enums;
using QUALARA.Fennozo.Globals;

namespace QUALARA.Mobile.App.Models;

/// <summary>
/// QUALARA Database
/// </summary>
public interface IDatabase
{
    /// <summary>
    /// Gets the data path.
    /// </summary>
    string DataPath { get; }

    /// <summary>
    /// Gets the database path.
    /// </summary>
    string DBPath { get; }

    /// <summary>
    /// Gets the current database version.
    /// </summary>
    string? DBVersion { get; }

    /// <summary>
    /// Gets the current database type
    /// </summary>
    DatabaseType DatabaseType { get; }

    /// <summary>
    /// Gets the database status
    /// </summary>
    CRSDBStatus DBStatus { get; }

    /// <summary>
    /// Occurs when database changed.
    /// </summary>
    event EventHandler DatabaseChanged;

    /// <summary>
    /// Checks the data.
    /// </summary>
    /// <exception cref="DatasourceUnkonwException">when datasource can not be determine</exception>
    /// <exception cref="NoDatasourceFoundException">when no OBB file or intial DB file can be found</exception>
    Task CheckData(AppMode appMode);

    /// <summary>
    /// clean local data folder
    /// </summary>
    /// <param name="progress">process progress</param>
    /// <returns>number of deleted files (1 includes <c>MainDatabase</c> and <c>StorageDatabase</c>)</returns>
    Task<int> CleanDataFolder(IProgress<double>? progress);

    /// <summary>
    /// Determines whether [is database file exist].
    /// </summary>
    /// <returns>
    ///   <c>true</c> if its exist, else <c>false</c>.
    /// </returns>
    bool DatabaseExists();

    /// <summary>
    /// Extracts from data file.
    /// </summary>
    /// <param name="appMode">The application mode.</param>
    /// <param name="fileToExtract">The file to extract.</param>
    Task ExtractFromDataFile(AppMode appMode, string fileToExtract);

    /// <summary>
    /// Finalizes the database update (for example db after pre config phase).
    /// </summary>
    Task FinalizeDatabaseUpdate();

    /// <summary>
    /// Gets the compatible language abbreviation.
    /// </summary>
    /// <param name="la">The la.</param>
    string? GetCompatibleLanguageAbbreviation(string? la = null);

    /// <summary>
    /// Gets the QUALARA vehicle info.
    /// </summary>
    /// <param name="RecID">The rec identifier.</param>
    /// <param name="lng_abbr">The language abbreviation.</param>
    /// <returns>null if vehicle does not exist, else <see cref="Vehicle"/> info</returns>
    Task<Vehicle?> GetQualaraVehicleInfo(uint RecID, string? lng_abbr);

    /// <summary>
    /// Gets the model specific QUALARA fuel type.
    /// </summary>
    /// <param name="qualaraVehicle">The QUALARA vehicle.</param>
    /// <returns>tuple (<c>fuel_type and fuel_type_2</c>) string from qualara database (can be empty string)</returns>
    Task<(string, string)> GetModelSpecificQualaraFuelTypes(QUALARAVehicle qualaraVehicle);

    /// <summary>
    /// Initializes the specified application mode.
    /// </summary>
    /// <param name="appMode">The application mode.</param>
    /// <param name="requireActivation">if set to <c>true</c> activation is required.</param>
    /// <exception cref="ArgumentOutOfRangeException">if unknown mode is passed</exception>
    Task Init(AppMode appMode, bool requireActivation, IProgress<ProgressStatus>? progressStatus = null);

    /// <summary>
    /// Determines whether the database is compatible with QUALARA fuel type identification.
    /// </summary>
    /// <returns>
    ///     <c>true</c> if is supported; otherwise, <c>false</c>.
    /// </returns>
    bool IsFuelTypeCompatibleDatabase();

    /// <summary>
    /// Determines whether database file is compatible with QUALARA ID QR code.
    /// </summary>
    /// <returns>
    ///   <c>true</c> if is supported; otherwise, <c>false</c>.
    /// </returns>
    bool IsQRCodeCompatibleDatabase();

    /// <summary>
    /// Remove 'configured date' to ensure db is up-to-date (in models.IDatabase)
    /// </summary>
    void MarkDatabaseAsOld();

    /// <summary>
    /// Resets to demo database.
    /// </summary>
    Task ResetToDemoDatabase();

    /// <summary>
    /// Determines the newest database version that is considered valid, records it, and returns it.
    /// The result is nullable, so callers must handle the case where no valid version is found
    /// instead of assuming a value. The method is asynchronous, so callers that read DBVersion or
    /// compare versions right after it should await it first.
    /// </summary>
    Task<string?> SetLatestValidDbVersionAsync();

    /// <summary>
    /// Unpacks the embedded demo database.
    /// </summary>
    /// <param name="demoObbStream">The demo obb stream.</param>
    Task UnpackEmbeddedDemoDatabase(Stream demoObbStream);
}
