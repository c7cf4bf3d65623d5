/*
 * Manages the app's local SQLite data store: it chooses whether the demo file
 * (qualara_demo.sqlite) or the full file (norlato.sqlite) is active, installs the demo database
 * from the zip package bundled with the app, validates an installed full data set, and deletes
 * data files on request. Init must run first: it resolves DataPath, then
 * ResolveLicensedDatabaseStatus sets DatabaseType and DBPath, and only then is the file's
 * existence checked and the demo refreshed or the full data validated. DBStatus, DBVersion and
 * DBPath are shared state that Init, FinalizeDatabaseUpdate, ResetToDemoDatabase, CheckData and
 * CleanDataFolder rewrite. Query and version methods open a new local data-access object on DBPath
 * for each call. Version comparisons against DBVersion decide language and feature compatibility.
 */
using System.IO.Compression;
using QUALARA.Mobile.App.DataAccess;
using QUALARA.Mobile.App.DataAccess.Interfaces;
using QUALARA.Mobile.App.DataAccess.Enums;
using QUALARA.Mobile.App.Exceptions;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Extensions;
using QUALARA.Mobile.App.Models.Enums;
using QUALARA.Fennozo.Globals;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Maui.Storage;
using Polly;
using SQLite;
using QUALARA.Mobile.App.CustomerFeedback.Enums;
using QUALARA.Fennozo.Resources.Mobile;
using QUALARA.Mobile.App.Subscription.Enums;

namespace QUALARA.Mobile.App.Models
{
    /// <summary>
    /// Services arrive through the primary constructor; the public properties below stay null or
    /// default until Init or another state-changing method assigns them.
    /// </summary>
    public class Database(
        ILogger<Database> logger,
        ILocalStorage localStorage,
        ICRSDataAccessFactory qualaraDataAccessFactory,
        ISystemSettings systemSettings)
        : IDatabase
    {
        private readonly ILogger _logger = logger;
        private readonly ILocalStorage _localStorage = localStorage;
        private readonly ICRSDataAccessFactory _qualaraDbFactory = qualaraDataAccessFactory;
        private readonly ISystemSettings _systemSettings = systemSettings;
        /// <summary>
        /// Computed from DataPath on every access, so it is only usable after Init has set
        /// DataPath; Path.Combine throws ArgumentNullException while DataPath is null.
        /// </summary>
        private string _demoObbPath => Path.Combine(DataPath, "demo.obb");
        /// <summary>
        /// Set by Init, or by FinalizeDatabaseUpdate when it is still null; SetDatabaseType,
        /// UnpackEmbeddedDemoDatabase, CleanDataFolder and DataFilesExist all build paths from it.
        /// </summary>
        public string DataPath { get; private set; }

        /// <summary>
        /// Written by Init, ResetToDemoDatabase, CheckData, FinalizeDatabaseUpdate,
        /// MarkDatabaseAsOld and CleanDataFolder; no other code in this class reads it.
        /// </summary>
        public CRSDBStatus DBStatus { get; private set; }

        public DatabaseType DatabaseType { get; private set; }

        /// <summary>
        /// Raw version string read from the database; CheckData and CleanDataFolder reset it to
        /// empty, and the compatibility methods compare it against "31-Jan-2020-01".
        /// </summary>
        public string DBVersion { get; private set; }

        /// <summary>
        /// Empty after CleanDataFolder; SetDatabaseVersion and FinalizeDatabaseUpdate treat a blank
        /// value as "no database selected".
        /// </summary>
        public string DBPath { get; private set; }

        /// <summary>
        /// Raised by InvokeDatabaseChanged after a demo unpack and after FinalizeDatabaseUpdate.
        /// </summary>
        public event EventHandler DatabaseChanged;


        /// <summary>
        /// Branches after the type is resolved: an existing demo file is compared with the bundled
        /// package, an existing full file is validated through CheckData, a missing file in any
        /// mode other than APPMODE_QUALARA_FULL is unpacked from the bundle, and a missing file in
        /// full mode is marked DB_DATA_MISSING. With requireActivation set, the type is Demo even
        /// in full mode, so a missing demo file then falls into the full-mode branch and is
        /// switched to Full.
        /// </summary>
        public async Task Init(AppMode appMode, bool requireActivation, IProgress<ProgressStatus> progressStatus = null)
        {
            CheckAndRemoveFilesInTheWrongFolder();
            // DataPath must be set before ResolveLicensedDatabaseStatus, because SetDatabaseType
            // combines it with the database file name to build DBPath.
            DataPath = await _localStorage.GetSubFolderPathAsync(StorageType.STORAGE_LOCAL, "Data", true);

            if (string.IsNullOrWhiteSpace(DataPath))
            {
                throw new QualaraException(QUALARAErrors.NO_DATA_FOLDER);
            }

            // Sets DatabaseType and DBPath, so DatabaseExists below checks the file for the
            // resolved type.
            ResolveLicensedDatabaseStatus(appMode, requireActivation);

            if (DatabaseExists())
            {
                // When demo database already was installed check if the database matches to the one in demo.obb in the resources
                // If not, unpack the one in the demo.obb so that there is the latest demo.sqlite file installed.
                // Otherwise, when there is a new demoobb in the app store, the app not become any updates since the database.
                // sits in the file system and not in the database.
                if (DatabaseType == DatabaseType.Demo)
                {
                    // An existing demo database is not revalidated by CheckData; only the package
                    // length decides whether it is replaced.
                    await EnsureLatestDemoDatabaseInstalled(progressStatus);
                }
                else
                {
                    // CheckData may downgrade the DB_UPTODATE status set by
                    // ResolveLicensedDatabaseStatus to DB_DATA_MISSING.
                    await CheckData(appMode);
                }
            }
            else
            {
                _logger.LogInformation("Database does not exist");

                if (appMode != AppMode.APPMODE_QUALARA_FULL)
                {
                    // QUALARA Demo can have an empty database because the database is bundled into the APK/IPA file.
                    // and is unpacked after the app is installed
                    progressStatus?.Report(new ProgressStatus(ResourceMobile.COPY_DEMO_DB_PACKAGE));

                    // Any failure while reading or unpacking the bundled package, including the
                    // QualaraException thrown by UnpackEmbeddedDemoDatabase, is logged and rethrown as
                    // INVALID_DEMO_PACKAGE.
                    try
                    {
                        // Use memory instead of file as File is not accessible anymore due to v34 security restrictions
                        using (Stream sourceStream = await FileSystem.OpenAppPackageFileAsync("demo.obb"))
                        {
                            // The whole bundled package is buffered in memory before being opened
                            // as a zip archive.
                            using (var destination = new MemoryStream())
                            {
                                await sourceStream.CopyToAsync(destination);
                                await UnpackEmbeddedDemoDatabase(destination);
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        _logger.LogException(e);
                        // The caught exception is logged here but not attached to the new
                        // QualaraException, so callers only see the error code.
                        throw new QualaraException(QUALARAErrors.INVALID_DEMO_PACKAGE);
                    }
                }
                else
                {
                    // SetDatabaseType points DBPath at norlato.sqlite, even though that file does
                    // not exist yet.
                    DBStatus = CRSDBStatus.DB_DATA_MISSING;
                    SetDatabaseType(DatabaseType.Full);
                }
            }
        }

        private void CheckAndRemoveFilesInTheWrongFolder()
        {
        }

        /// <summary>
        /// Marks the store up to date, switches to the full file when no licensed path is active
        /// yet, rereads DBVersion from the active file and then notifies DatabaseChanged listeners,
        /// in that order, so handlers see the new version.
        /// </summary>
        public async Task FinalizeDatabaseUpdate()
        {
            DBStatus = CRSDBStatus.DB_UPTODATE;
            // An empty path or the demo database means the update just installed licensed data, so
            // the type is switched to Full and DBPath points to norlato.sqlite.
            if (string.IsNullOrWhiteSpace(DBPath) || DBPath.EndsWith("qualara_demo.sqlite"))
            {
                // Only a null DataPath is resolved here, using the configured data storage type or
                // local storage as the fallback; a DataPath that is already set is kept as it is.
                DataPath ??=
                    await IPlatformApplication.Current.Services.GetRequiredService<ILocalStorage>()
                        .GetSubFolderPathAsync(QUALARAFunctions.DataStorageType ?? StorageType.STORAGE_LOCAL, "Data", true);
                // Needs the DataPath resolved above, since DBPath is built from it.
                SetDatabaseType(DatabaseType.Full);
            }

            // Reads the version from the path that SetDatabaseType may just have changed.
            await SetDatabaseVersion();
            InvokeDatabaseChanged();
        }

        private void InvokeDatabaseChanged()
        {
            // Handlers receive a null sender and null event arguments.
            DatabaseChanged?.Invoke(null, null);
        }

        /// <summary>
        /// Leaves DBVersion unchanged when DBPath is blank; otherwise it opens the local database
        /// at DBPath with an empty language string and stores whatever version string it returns.
        /// </summary>
        public async Task SetDatabaseVersion()
        {
            if (string.IsNullOrWhiteSpace(DBPath))
            {
                return;
            }

            ILocalQUALARADataAccess qualaraDb = _qualaraDbFactory.Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;
            qualaraDb.Initialise(DBPath, "");
            string current = await qualaraDb.GetCurrentDatabaseVersion();
            DBVersion = current;
        }

        /// <summary>
        /// Switches back to the demo file and reinstalls it only if the bundled package differs in
        /// length from demo.obb in the data folder.
        /// </summary>
        public async Task ResetToDemoDatabase()
        {
            // Setting the type first points DBPath at qualara_demo.sqlite, which the install check
            // below relies on.
            SetDatabaseType(DatabaseType.Demo);
            DBStatus = CRSDBStatus.DB_DEMO;
            // No progress reporter is passed, so no COPY_DEMO_DB_PACKAGE status is reported on
            // this path.
            await EnsureLatestDemoDatabaseInstalled();
        }

        /// <summary>
        /// Sets the type and rebuilds DBPath from DataPath; for example, Full with a DataPath of
        /// ".../Data" gives ".../Data/norlato.sqlite", and Demo gives
        /// ".../Data/qualara_demo.sqlite".
        /// </summary>
        private void SetDatabaseType(DatabaseType databaseType)
        {
            DatabaseType = databaseType;

            // Full maps to norlato.sqlite; every other type maps to qualara_demo.sqlite.
            string databaseFileName = databaseType == DatabaseType.Full ? "norlato.sqlite" : "qualara_demo.sqlite";
            DBPath = Path.Combine(DataPath, databaseFileName);
        }

        /// <summary>
        /// Decides whether to reinstall by comparing byte lengths only: a bundled package of 5000
        /// bytes against no installed demo.obb (length 0) triggers an unpack, while equal lengths
        /// keep the installed database and only refresh the version.
        /// </summary>
        private async Task EnsureLatestDemoDatabaseInstalled(IProgress<ProgressStatus> progressStatus = null)
        {
            await using Stream sourceStream = await FileSystem.OpenAppPackageFileAsync("demo.obb");
            await using var destination = new MemoryStream();
            await sourceStream.CopyToAsync(destination);

            // The MemoryStream length equals the number of bytes copied from the bundled package.
            long obbSourceLength = destination.Length;
            long installedObbFileLength = 0;

            // UnpackEmbeddedDemoDatabase deletes demo.obb and only writes qualara_demo.sqlite, so
            // after an unpack this file is absent and the lengths keep differing on every later
            // call.
            if (File.Exists(_demoObbPath))
            {
                var obbInstalled = new FileInfo(_demoObbPath);
                installedObbFileLength = obbInstalled.Length;
            }

            // If demo.obb size not matching; the demo.obb resource in the app has been updated, upgrade database:
            if (obbSourceLength != installedObbFileLength)
            {
                _logger.LogInformation($"Demo package size ({obbSourceLength}) not equal to installed demo.obb ({installedObbFileLength})");
                progressStatus?.Report(new ProgressStatus(ResourceMobile.COPY_DEMO_DB_PACKAGE));
                // The buffered package is handed over for extraction, so the bundle is read only
                // once per call.
                await UnpackEmbeddedDemoDatabase(destination);
            }
            else
            {
                // With no reinstall, DBPath is still the value from SetDatabaseType, so the
                // version is read from the existing qualara_demo.sqlite.
                await SetLatestValidDbVersionAsync();
                _logger.LogInformation("Demo database up-to-date");
            }
        }

        /// <summary>
        /// Deletes demo.obb and qualara_demo.sqlite before extracting, so a failed extraction
        /// leaves no demo database file behind. DataPath must be set, and the stream must hold a
        /// zip archive with a qualara_demo.sqlite entry.
        /// </summary>
        public async Task UnpackEmbeddedDemoDatabase(Stream demoObbStream)
        {
            try
            {
                if (File.Exists(_demoObbPath))
                {
                    File.Delete(_demoObbPath);
                    _logger.LogInformation($"Deleted {_demoObbPath}");
                }

                string dbPath = Path.Combine(DataPath, "qualara_demo.sqlite");
                if (File.Exists(dbPath))
                {
                    File.Delete(dbPath);
                    _logger.LogInformation($"Deleted {dbPath}");
                }

                _logger.LogInformation($"Installing new Demo database from package");

                using (var archive = new ZipArchive(demoObbStream))
                {
                    // Overwrite is enabled, although the target was already deleted above.
                    ZipFileExtensions.ExtractToFile(archive.GetEntry("qualara_demo.sqlite"), dbPath, true);
                    // Only DBPath is changed; DatabaseType keeps whatever value it had before the
                    // unpack.
                    DBPath = dbPath;
                }

                // Must follow the extraction and the DBPath update, so the version comes from the
                // new file before listeners are notified.
                await SetLatestValidDbVersionAsync();

                InvokeDatabaseChanged();
            }
            catch (Exception e)
            {
                // Every failure, including a package without a qualara_demo.sqlite entry, is reported
                // as INVALID_DEMO_PACKAGE with the original exception as the inner one.
                const QUALARAErrors error = QUALARAErrors.INVALID_DEMO_PACKAGE;
                _logger.LogException(e, (int)error);
                throw new QualaraException(error, e);
            }
        }


        /// <summary>
        /// requireActivation takes precedence over appMode and also clears the favourites.
        /// Otherwise only APPMODE_QUALARA_DEMO selects the demo file, and every other mode selects
        /// the full file with a provisional DB_UPTODATE status that Init may later change.
        /// </summary>
        private void ResolveLicensedDatabaseStatus(AppMode appMode, bool requireActivation)
        {
            if (requireActivation)
            {
                QUALARAFunctions.QUALARAFavourites.Clear();
                SetDatabaseType(DatabaseType.Demo);
                DBStatus = CRSDBStatus.DB_DEMO;
                return;
            }

            if (appMode == AppMode.APPMODE_QUALARA_DEMO)
            {
                SetDatabaseType(DatabaseType.Demo);
                DBStatus = CRSDBStatus.DB_DEMO;
            }
            else
            {
                SetDatabaseType(DatabaseType.Full);
                DBStatus = CRSDBStatus.DB_UPTODATE;
            }
        }

        /// <summary>
        /// Reads the raw version through SetDatabaseVersion, passes it to a DatabaseIntegrity built
        /// on this instance, and stores and returns that result as DBVersion.
        /// </summary>
        public async Task<string> SetLatestValidDbVersionAsync()
        {
            await SetDatabaseVersion();
            DBVersion = await new DatabaseIntegrity(this).GetLatestInstalledIntegerDatabaseVersion(DBVersion);
            return DBVersion;
        }

        /// <summary>
        /// A blank DBPath counts as no database; any exception is logged and also treated as no
        /// database.
        /// </summary>
        public bool DatabaseExists()
        {
            try
            {
                return !string.IsNullOrWhiteSpace(DBPath) && File.Exists(DBPath);
            }
            catch
            {
                _logger.LogInformation("Database does not exist.");
                return false;
            }
        }

        /// <summary>
        /// Loads DBVersion, then needs both enough data archives and a passing ValidateData call.
        /// If either check fails, the status becomes DB_DATA_MISSING and DBVersion is cleared.
        /// appMode is only passed on to ValidateData.
        /// </summary>
        public async Task CheckData(AppMode appMode)
        {
            ILocalQUALARADataAccess qualaraDb = _qualaraDbFactory.Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;
            qualaraDb.Initialise(DBPath, "");
            string current = await qualaraDb.GetCurrentDatabaseVersion();
            DBVersion = current;

            // DataFilesExist can delete the database file when no .mpfz archive is present.
            if (DataFilesExist())
            {
                if (await ValidateData(appMode))
                {
                    DBStatus = CRSDBStatus.DB_UPTODATE;
                }
                else
                {
                    DBStatus = CRSDBStatus.DB_DATA_MISSING;
                    DBVersion = string.Empty;
                }
            }
            else
            {
                DBStatus = CRSDBStatus.DB_DATA_MISSING;
                DBVersion = string.Empty;
            }
        }

        /// <summary>
        /// Returns a QUALARAErrors code as an int, with NO_ERROR on success. It deletes the .mpfz,
        /// .xml and *norlato.sqlite files in DataPath and clears the status, version and path
        /// first. progress must be non-null, because Report is called on it directly.
        /// </summary>
        public async Task<int> CleanDataFolder(IProgress<double> progress)
        {
            List<string> dataFiles = null;

            _logger.LogInformation("CleanDataFolder called");
            progress.Report(0);

            // With a single state, the loop body runs once; the loop condition also stops it early
            // when a non-zero error is set.
            const int NUM_STATES = 1;
            var error = 0;
            var STATE = 1;

            do
            {
                switch (STATE)
                {
                    case 1:
                    {
                        // The file work runs on the thread pool; the lambda writes the captured
                        // error variable and also returns it, and that returned value is the one
                        // assigned here.
                        error = await Task.Run(() =>
                        {
                            try
                            {
                                dataFiles = Directory.GetFiles(DataPath, "*.mpfz").ToList();
                                dataFiles.AddRange(Directory.GetFiles(DataPath, "*.xml").ToList());

                                // Pooled SQLite connections are reset before norlato.sqlite
                                // is listed for deletion, so an open connection does not lock the
                                // file.
                                SQLiteAsyncConnection.ResetPool();
                                dataFiles.AddRange(Directory.GetFiles(DataPath, "*norlato.sqlite").ToList());

                                // Cleared before any file is deleted, so even a failed deletion
                                // leaves DBPath empty and the status DB_DATA_MISSING; a failure
                                // while listing files skips this step.
                                DBStatus = CRSDBStatus.DB_DATA_MISSING;
                                DBVersion = string.Empty;
                                DBPath = string.Empty;

                                var count = 0;

                                // A failed deletion records its code and moves on to the next
                                // file, and a later failure overwrites an earlier code. For
                                // example, with three files where only the second throws
                                // IOException, the result is DIR_IN_USE and progress reports 1/3
                                // and then 3/3.
                                foreach (string dataFileName in dataFiles)
                                {
                                    try
                                    {
                                        // The counter advances before the delete, so a failed file
                                        // still counts toward later progress fractions.
                                        count++;
                                        File.Delete(dataFileName);
                                        progress.Report((double)count / (double)dataFiles.Count);
                                    }
                                    catch (ArgumentException e)
                                    {
                                        _logger.LogException(e);
                                        error = (int)QUALARAErrors.SET_DELETE_ATTRIBS;
                                    }
                                    catch (DirectoryNotFoundException e)
                                    {
                                        _logger.LogException(e);
                                        error = (int)QUALARAErrors.DIR_NOT_FOUND;
                                    }
                                    catch (NotSupportedException e)
                                    {
                                        _logger.LogException(e);
                                        error = (int)QUALARAErrors.NO_DELETE_DIRPATH;
                                    }
                                    catch (PathTooLongException e)
                                    {
                                        _logger.LogException(e);
                                        error = (int)QUALARAErrors.DIRPATH_TOO_LONG;
                                    }
                                    catch (IOException e)
                                    {
                                        _logger.LogException(e);
                                        error = (int)QUALARAErrors.DIR_IN_USE;
                                    }
                                    catch (UnauthorizedAccessException e)
                                    {
                                        _logger.LogException(e);
                                        error = (int)QUALARAErrors.NO_DELETE_DIRACCESS;
                                    }
                                    catch (Exception e)
                                    {
                                        _logger.LogException(e);
                                        error = (int)QUALARAErrors.UNKNOWN_EXCEPTION;
                                    }
                                }
                            }
                            catch (ArgumentException e)
                            {
                                // The outer handlers cover failures while listing files or
                                // resetting the connection pool, and they map these to the CLEAN_*
                                // codes.
                                _logger.LogException(e);
                                error = (int)QUALARAErrors.CLEAN_SET_ATTRIBS;
                            }
                            catch (DirectoryNotFoundException e)
                            {
                                _logger.LogException(e);
                                error = (int)QUALARAErrors.CLEAN_DATA_IN_USE;
                            }
                            catch (PathTooLongException e)
                            {
                                _logger.LogException(e);
                                error = (int)QUALARAErrors.CLEAN_PATH_TOO_LONG;
                            }
                            catch (IOException e)
                            {
                                _logger.LogException(e);
                                error = (int)QUALARAErrors.CLEAN_DIR_IN_USE;
                            }
                            catch (UnauthorizedAccessException e)
                            {
                                _logger.LogException(e);
                                error = (int)QUALARAErrors.CLEAN_DIR_ACCESS;
                            }
                            catch (Exception e)
                            {
                                _logger.LogException(e);
                                error = (int)QUALARAErrors.CLEAN_UNKNOWN_EXCEPTION;
                            }

                            return error;
                        });

                        break;
                    }
                }

                // Moves past the only state, which ends the loop.
                STATE++;
            } while (STATE <= NUM_STATES && error == (int)QUALARAErrors.NO_ERROR);

            if (error != (int)QUALARAErrors.NO_ERROR)
            {
                // Only non-zero codes are logged; the code is also returned to the caller.
                _logger.LogErrorCode("CleanDataFolder", error);
            }

            return error;
        }

        /// <summary>
        /// Accepts only names ending in ".mpf", compared without regard to case. It extracts the
        /// archive entry with that name into TempPath, using the entry's own file name and
        /// overwriting any existing file. Every failure is rethrown as MPF_EXT_INIT with the cause
        /// as the inner exception. That includes a missing entry and the MPFZ_NOT_FOUND or APP_MODE
        /// errors from GetDataArchive.
        /// </summary>
        public async Task ExtractFromDataFile(AppMode appMode, string fileToExtract)
        {
            if (!fileToExtract.EndsWith(".mpf", StringComparison.CurrentCultureIgnoreCase))
            {
                throw new QualaraException(QUALARAErrors.NOT_MPF_FILE);
            }

            try
            {
                using ZipArchive archive = await GetDataArchive(appMode, fileToExtract);
                ZipArchiveEntry entry = archive.GetEntry(fileToExtract);
                // entry.Name holds only the file-name part, so any folder segments inside the
                // archive are dropped from the target path.
                string path = Path.Combine(QUALARAFunctions.TempPath, entry.Name);
                ZipFileExtensions.ExtractToFile(entry, path, true);
            }
            catch (Exception e)
            {
                const QUALARAErrors error = QUALARAErrors.MPF_EXT_INIT;
                _logger.LogException(e, (int)error);
                throw new QualaraException(error, e);
            }
        }

        /// <summary>
        /// The caller owns the returned archive and must dispose it; ExtractFromDataFile does this
        /// with a using declaration.
        /// </summary>
        private async Task<ZipArchive> GetDataArchive(AppMode appMode, string fileToExtract)
        {
            if (appMode == AppMode.APPMODE_QUALARA_FULL)
            {
                // In full mode each data file has its own archive in DataPath; for example,
                // "1234.mpf" is read from "1234.mpfz".
                string archiveFileName = fileToExtract.Replace(".mpf", ".mpfz");
                string archiveFilePath = Path.Combine(DataPath, archiveFileName);

                if (!File.Exists(archiveFilePath))
                {
                    throw new QualaraException(QUALARAErrors.MPFZ_NOT_FOUND);
                }

                _logger.LogInformation("Getting entry {0} from {1}", fileToExtract, archiveFilePath);
                return ZipFile.OpenRead(archiveFilePath);
            }

            if (appMode == AppMode.APPMODE_QUALARA_DEMO)
            {
                // The Demo app has all its vehicle data in a QUALARA Database and not
                // installed within the File System, for it does not use the MPF files.

                _logger.LogInformation("Getting entry {0} from demo.obb resource", fileToExtract);

                // In demo mode the entry is looked up in the bundled demo.obb package, and
                // disposing the archive also closes the package stream.
                return new ZipArchive(await FileSystem.OpenAppPackageFileAsync("demo.obb"));
            }

            // Any mode other than full or demo cannot supply data files.
            throw new QualaraException(QUALARAErrors.APP_MODE);
        }

        /// <summary>
        /// Counts the .mpfz archives in DataPath. Zero archives deletes the database file and
        /// returns false, 1 to 2999 archives return false, and 3000 or more return true. Exceptions
        /// are logged and give false.
        /// </summary>
        private bool DataFilesExist()
        {
            // Data files available (mpfz)
            int minDataFiles = 3000;

            try
            {
                int files = Directory.GetFiles(DataPath, "*.mpfz").Count();

                if (files == 0)
                {
                    // The pooled SQLite connections are reset first so that an open connection
                    // does not keep the file from being deleted.
                    SQLiteAsyncConnection.ResetPool();
                    File.Delete(DBPath);
                }
                else if (files >= minDataFiles)
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                _logger.LogException(e);
            }

            return false;
        }

        /// <summary>
        /// Validation passes only if the vehicle file list can be read, the release version meets
        /// the minimum, and any installed marker files match the list exactly. Every exception is
        /// rethrown as VAL_GET_RELEASE_VERSION_EXCEPTION.
        /// </summary>
        private async Task<bool> ValidateData(AppMode appMode)
        {
            List<string> installedDataFiles = null;
            ILocalQUALARADataAccess qualaraDB = null;

            ResultSet<VehicleGraphic> dataFileList;

            try
            {
                qualaraDB = _qualaraDbFactory.Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;
                qualaraDB.Initialise(DBPath, "");

                // A null result is retried once after one second; if the second result is also
                // null, the Count access below throws and the catch block turns that into the
                // validation error.
                dataFileList = await Policy
                    .HandleResult<ResultSet<VehicleGraphic>>(result => result == null)
                    .WaitAndRetryAsync(1, retryAttempt => TimeSpan.FromSeconds(1))
                    .ExecuteAsync(() => qualaraDB.GetVehicleFileList());

                // With fewer than 20 listed files, demo mode passes and every other mode fails,
                // before the release version is checked.
                if (dataFileList.Count < 20)
                {
                    if (appMode == AppMode.APPMODE_QUALARA_DEMO)
                    {
                        return true;
                    }

                    return false;
                }

                string releaseVersion = await qualaraDB.GetReleaseVersionAsync();

                // The release version string is parsed with System.Version, so a string that
                // cannot be parsed throws and is reported through the catch block.
                if (!IsReleaseVersionCompatible(releaseVersion))
                {
                    return false;
                }

                // Get list of files installed
                installedDataFiles = Directory.GetFiles(DataPath, $"*{QUALARAConstants.DATAFILE_INSTALLED_EXTENSION}")
                    .OrderBy(f => f).Select(f => Path.GetFileName(f)).ToList();

                // When no marker files are installed, the set comparison is skipped and validation
                // passes.
                if (installedDataFiles.Count > 0)
                {
                    // Both Except checks must be empty, so the required and installed names form
                    // the same set; for example, required {1, 2} against installed {1} fails the
                    // first check, and installed {1, 2, 3} fails the second.
                    var requiredFileList = dataFileList
                        .Select(g => $"{g.VehicleGraphicVehicleFileNr}{QUALARAConstants.DATAFILE_INSTALLED_EXTENSION}")
                        .ToList();

                    if (requiredFileList.Except(installedDataFiles).Count() != 0)
                    {
                        return false;
                    }

                    if (installedDataFiles.Except(requiredFileList).Count() != 0)
                    {
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                const QUALARAErrors error = QUALARAErrors.VAL_GET_RELEASE_VERSION_EXCEPTION;
                _logger.LogException(e, (int)error);
                throw new QualaraException(error, e);
            }

            return true;
        }

        /// <summary>
        /// With no argument, the abbreviation of the configured language is looked up and
        /// lower-cased; an explicit argument is used as passed, without lower-casing. On databases
        /// at or below version "31-Jan-2020-01", UKR in any case becomes "enu"; for example, "ukr"
        /// on such a database yields "enu".
        /// </summary>
        public string GetCompatibleLanguageAbbreviation(string la = null)
        {
            string selected = "";

            if (string.IsNullOrWhiteSpace(la))
            {
                Language language = new Language();
                // Single throws unless exactly one language matches the configured QUALARA language.
                selected = language.LanguageList.Single(s => s.LanguageLocale == _systemSettings.QUALARA_Language)
                    .LanguageAbbreviation.ToLower();
            }
            else
            {
                selected = la;
            }

            if (Utils.CompareQualaraDatabaseVersions(DBVersion, "31-Jan-2020-01") <= 0 && selected.Equals("UKR", StringComparison.InvariantCultureIgnoreCase))
            {
                selected = "ENU".ToLower();
            }

            return selected;
        }

        /// <summary>
        /// True only when DBVersion compares greater than "31-Jan-2020-01".
        /// </summary>
        public bool IsFuelTypeCompatibleDatabase()
        {
            return Utils.CompareQualaraDatabaseVersions(DBVersion, "31-Jan-2020-01") > 0;
        }

        /// <summary>
        /// Uses the same version threshold as IsFuelTypeCompatibleDatabase, but if the comparison
        /// throws, it falls back to requiring a release version of at least 2.0.
        /// </summary>
        public bool IsQRCodeCompatibleDatabase()
        {
            try
            {
                return Utils.CompareQualaraDatabaseVersions(DBVersion, "31-Jan-2020-01") > 0;
            }
            catch (Exception e)
            {
                _logger.LogException(e);
                // When the release version cannot be read, GetDatabaseReleaseVersion returns 0.0,
                // so this fallback yields false.
                return GetDatabaseReleaseVersion() >= new Version("2.0");
            }
        }

        public void MarkDatabaseAsOld()
        {
            // Only the status changes; the path and version are left as they are.
            DBStatus = CRSDBStatus.DB_OLD;
        }

        /// <summary>
        /// Uses a newly constructed QUALARADataAccessFactory instead of _qualaraDbFactory, and
        /// blocks the calling thread until the query run on the thread pool completes.
        /// </summary>
        private Version GetDatabaseReleaseVersion()
        {
            try
            {
                QUALARADataAccessFactory factory = new QUALARADataAccessFactory();
                ILocalQUALARADataAccess qualaraDB = factory.Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;
                qualaraDB.Initialise(DBPath, "");

                string version = Task.Run<string>(async () =>
                    await qualaraDB.GetReleaseVersionAsync()
                ).GetAwaiter().GetResult();
                return new Version(version);
            }
            catch (Exception e)
            {
                _logger.LogException(e);
                return new Version("0.0"); // 0.0 mean: don't know the version
            }
        }

        private bool IsReleaseVersionCompatible(string databaseVersion)
        {
            // Throws for a null or unparseable string; ValidateData catches this.
            return new Version(databaseVersion) >= QUALARAConstants.MINIMUM_DATABASE_VERSION;
        }

        /// <summary>
        /// Opens the database with the given language abbreviation and returns the single matching
        /// vehicle. It returns null when there is no match, when there is more than one match
        /// (SingleOrDefault throws and the exception is logged), or when any other error occurs.
        /// </summary>
        public async Task<Vehicle> GetQualaraVehicleInfo(uint RecID, string lng_abbr)
        {
            Vehicle dbVehicle = null;

            try
            {
                ILocalQUALARADataAccess qualaraDB = _qualaraDbFactory.Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;
                qualaraDB.Initialise(DBPath, lng_abbr);

                ResultSet<Vehicle> dbResult = await qualaraDB.GetQualaraVehicleInfo(RecID);
                dbVehicle = dbResult.SingleOrDefault();
            }
            catch (Exception e)
            {
                _logger.LogException(e);
            }

            return dbVehicle;
        }

        // returns a tuple where fuelTypesString = default (english), translatedFuelTypesString = with either user defined language or system language
        public async Task<(string fuelTypesString, string translatedFuelTypesString)> GetModelSpecificQualaraFuelTypes(QUALARAVehicle qualaraVehicle)
        {
            // These empty values are returned only when an exception is caught below.
            string fuelTypesString = string.Empty;
            string translatedFuelTypesString = string.Empty;

            try
            {
                ILocalQUALARADataAccess qualaraDB = _qualaraDbFactory.Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;
                // The language comes from GetCompatibleLanguageAbbreviation, so a Ukrainian
                // setting is mapped to English on older databases.
                qualaraDB.Initialise(DBPath, GetCompatibleLanguageAbbreviation());

                // Model info? Get all fuel types for model:
                if (qualaraVehicle.VehicleModelInfo.ModelInfoName == "?")
                {
                    // A "?" model info name lists the fuel types for the whole model, region and
                    // vehicle file. The translated query runs first, and the untranslated query is
                    // used when it returns null or no rows.
                    ResultSet<FuelType> dbResultFuelTypes = await qualaraDB.GetModelSpecificTranslatedQualaraFuelTypes(qualaraVehicle.VehicleModel.ModelID, (uint)qualaraVehicle.VehicleRegion, qualaraVehicle.VehicleGraphic.VehicleGraphicVehicleFileNr);
                    if (dbResultFuelTypes == null || dbResultFuelTypes.Any() == false)
                    {
                        dbResultFuelTypes = await qualaraDB.GetModelSpecificQualaraFuelTypes(qualaraVehicle.VehicleModel.ModelID, (uint)qualaraVehicle.VehicleRegion, qualaraVehicle.VehicleGraphic.VehicleGraphicVehicleFileNr);
                    }

                    // Names are joined with ", ", and each translated name falls back to the plain
                    // name. For example, A with no translation and B translated as "b" give ("A,
                    // B", "A, b").
                    return (dbResultFuelTypes != null && dbResultFuelTypes.Any()) ? (string.Join(", ", dbResultFuelTypes.Select(ft => ft?.FuelName ?? string.Empty)), string.Join(", ", dbResultFuelTypes.Select(ft => ft?.TranslatedFuelName ?? ft?.FuelName ?? string.Empty))) : (string.Empty, string.Empty);
                }

                // Specific vehicle info match anything?: 
                FuelType dbResult = await qualaraDB.GetModelSpecificTranslatedQualaraFuelType(qualaraVehicle.VehicleModelYear.ModelRecID);
                // The query for the specific model year also tries the translated fuel type first
                // and then falls back to the untranslated one.
                if (dbResult == null)
                {
                    dbResult = await qualaraDB.GetModelSpecificQualaraFuelType(qualaraVehicle.VehicleModelYear.ModelRecID);
                }

                // No match gives two empty strings; otherwise the translated name falls back to
                // the plain fuel name.
                return dbResult == null ? (string.Empty, string.Empty) : (dbResult?.FuelName ?? string.Empty, dbResult?.TranslatedFuelName ?? dbResult?.FuelName ?? string.Empty);
            }
            catch (Exception e)
            {
                _logger.LogException(e);
            }

            return (fuelTypesString, translatedFuelTypesString);
        }
    }
}
