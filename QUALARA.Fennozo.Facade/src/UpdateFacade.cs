/*
 * Checks a download server for a newer local SQLite database, then downloads and installs it with
 * the vehicle files that changed, reporting to a platform subclass through abstract hooks.
 * RunUpdateAsync runs the phases in order: schedule window, IsNewDBAvailableAsync, free-space
 * check, download of the selection archive and update list, extraction, GatherUpdateFiles
 * comparing both databases, a second download, InstallUpdate and Cleanup. Phases share state
 * through fields. The check result and data config feed later file names and URLs, and every
 * downloaded or extracted path is recorded for installing and deleting. One token source spans a
 * whole run, so StopUpdate can cancel it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using QUALARA.Mobile.App.Data;
using QUALARA.Mobile.App.Data.Enums;
using QUALARA.Mobile.App.Data.Interfaces;
using QUALARA.Fennozo.Facade.Properties;
using QUALARA.Fennozo.Globals;
using com.fennozo.DrasaZo;
using com.fennozo.DrasaZo.Api.Exceptions;
using com.fennozo.DrasaZo.Models;
using NLog;

namespace QUALARA.Fennozo.Facade
{
    /// <summary>
    /// Subclasses supply notifications, progress and free-space lookup. The token source, result
    /// info and file lists live in instance fields, so overlapping calls on the same instance
    /// overwrite each other's state.
    /// </summary>
    public abstract class UpdateFacade
    {
        /// <summary>
        /// Replaced at the start of each run. Outside a run, each phase (availability check,
        /// download, size check) replaces it with its own, so StopUpdate cancels whichever source
        /// was created last.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;
        /// <summary>
        /// Created fresh by each RunUpdateAsync. StopUpdate fills in its end time and cancellation
        /// status only once a run has created it.
        /// </summary>
        private UpdateResultInfo _updateResultInfo;

        public static string NOTIFICATION_PUT_EXTRA_PAGE = "page";

        /// <summary>
        /// Called once, after a successful install, with a resource title and a message formatted
        /// with the latest database version.
        /// </summary>
        protected abstract void SendNotification(string title, string message);

        /// <summary>
        /// Called at the start of every RunUpdateAsync, before the already-running and schedule
        /// checks, so it fires even when the run then does nothing.
        /// </summary>
        protected abstract void OnUpdateStarted();

        /// <summary>
        /// Receives the result info from the final block of RunUpdateAsync. StopUpdate also calls
        /// it when no run is active, and then passes null if this instance has never run.
        /// </summary>
        protected abstract void OnUpdateFinished(UpdateResultInfo updateResultInfo);

        /// <summary>
        /// Null means the free space is unknown, and DoesUpdateFitOnDevice then reports that the
        /// update fits.
        /// </summary>
        protected abstract ulong? GetAvailableFreeSpace();

        /// <summary>
        /// True only while InstallUpdate runs; volatile so reads through IsInstallingUpdate on
        /// other threads see the latest value.
        /// </summary>
        private volatile bool _isInstallingUpdate;
        /// <summary>
        /// True from the start of RunUpdateAsync until its final block. While set, phases reuse the
        /// run's token source instead of making their own, and StopUpdate leaves cleanup to the
        /// run.
        /// </summary>
        private volatile bool _isRunActive;
        /// <summary>
        /// Installed database: read for the current version and compared against the downloaded
        /// one. The folder-based constructors place it at norlato.sqlite in the data folder.
        /// </summary>
        private readonly string _dbPath;
        private readonly string _configPath;
        /// <summary>
        /// Used both to build the download client and as the host part of every download URL built
        /// here.
        /// </summary>
        private readonly string _updateServerAddress;
        private readonly uint? _updateServerPort;
        private readonly string _updateServerUsername;
        private readonly string _updateServerPassword;
        private readonly string _updateServiceUri;
        private readonly string _updateServiceApiVersion;
        private readonly string _updateServiceUsername;
        private readonly string _updateServicePassword;
        private readonly bool _bypassProxy;
        private bool _allowMobileData;
        /// <summary>
        /// Stored by IsNewDBAvailableAsync and read by GatherUpdateFiles for the initial data file
        /// and the database info file, so the availability check must run first on the same
        /// instance.
        /// </summary>
        private IDatabaseUpdateCheckResult _databaseUpdateCheckResult;
        /// <summary>
        /// Supplies LatestDatabase and DataRelease, from which SelectionFile, UpdateListFile and
        /// DownloadUrlDataPath are built.
        /// </summary>
        private IDataConfig _dbDataConfig;
        /// <summary>
        /// Each local path a download writes to is added before that download starts. InstallUpdate
        /// copies or extracts from this list and Cleanup deletes from it. Nothing in this class
        /// clears it.
        /// </summary>
        private IList<string> _localDownloadedFiles;
        /// <summary>
        /// Replaced by each ExtractArchive call, so only the latest extraction is installed and
        /// deleted.
        /// </summary>
        private IEnumerable<string> _extractedFiles;
        private readonly string _databaseFolderLocation;
        private readonly string _dataFolderLocation;
        private readonly string _tempFolderLocation;
        /// <summary>
        /// Captured once at construction. The schedule check uses this time, not the time of the
        /// call.
        /// </summary>
        private DateTime _currentExecutionTime;
        private readonly TimeSpan _scheduledUpdateStartTime;
        private readonly TimeSpan _scheduledUpdateEndTime;
        /// <summary>
        /// Fixed at construction. When true, RunUpdateAsync returns UpdateAlreadyStarted without
        /// any check or download.
        /// </summary>
        private readonly bool _isUpdateRunning;

        /// <summary>
        /// Leaves all paths and settings null and the downloaded-file list unset. DownloadAsync and
        /// AddToLocalDownloadFiles need LocalDownloadFiles assigned first.
        /// </summary>
        public UpdateFacade()
        {
        }

        /// <summary>
        /// Takes the database path as given and allows mobile data. The folder fields, schedule
        /// window and execution time stay at their defaults.
        /// </summary>
        public UpdateFacade(string dbPath, string configPath, string updateServerAddress, uint? port,
            string userName, string password, bool bypassProxy)
        {
            _logger.Info("Initialising new instance");

            _dbPath = dbPath;
            _configPath = configPath;
            _updateServerAddress = updateServerAddress;
            _updateServerPort = port;
            _updateServerUsername = userName;
            _updateServerPassword = password;
            _bypassProxy = bypassProxy;
            _allowMobileData = true;
            _localDownloadedFiles = new List<string>();
        }

        /// <summary>
        /// Rejects null folder paths with ArgumentNullException. The database path is always
        /// norlato.sqlite inside the data folder, and the execution time used by the schedule check
        /// is taken here.
        /// </summary>
        public UpdateFacade(string databaseFolderLocation, string dataFolderLocation, string tempFolderLocation,
            string updateServerAddress, uint? port, string userName, string password, bool bypassProxy,
            string serverConfigPath, TimeSpan scheduledUpdateStartTime, TimeSpan scheduledUpdateEndTime,
            bool isUpdateRunning)
        {
            _logger.Info("Initialising new instance");

            _currentExecutionTime = DateTime.Now;
            _databaseFolderLocation = databaseFolderLocation ?? throw new ArgumentNullException("databaseFolderLocation");
            _dataFolderLocation = dataFolderLocation ?? throw new ArgumentNullException("dataFolderLocation");
            _tempFolderLocation = tempFolderLocation ?? throw new ArgumentNullException("tempFolderLocation");
            _updateServerAddress = updateServerAddress;
            _updateServerPort = port;
            _updateServerUsername = userName;
            _updateServerPassword = password;
            _bypassProxy = bypassProxy;
            _configPath = serverConfigPath;
            _scheduledUpdateStartTime = scheduledUpdateStartTime;
            _scheduledUpdateEndTime = scheduledUpdateEndTime;
            _isUpdateRunning = isUpdateRunning;

            _dbPath = Path.Combine(_dataFolderLocation, "norlato.sqlite");
            _localDownloadedFiles = new List<string>();

            _logger.Info("Database location: {0:G}", _databaseFolderLocation);
            _logger.Info("Data location: {0:G}", _dataFolderLocation);
            _logger.Info("Temp location: {0:G}", _tempFolderLocation);
            _logger.Info("Update server address: {0:G}", _updateServerAddress);
            _logger.Info("Bypass proxy: {0:G}", _bypassProxy);
            _logger.Info("Config-path: {0:G}", _configPath);
            _logger.Info("Scheduled update starttime: {0:G}", _scheduledUpdateStartTime.ToString());
            _logger.Info("Scheduled update endtime: {0:G}", _scheduledUpdateEndTime.ToString());
            _logger.Info("Is currently a update running: {0:G}", _isUpdateRunning);
        }

        /// <summary>
        /// Fills the update-service fields instead of the download-server ones, so the server
        /// address, port, credentials and config path stay null. The availability check and the
        /// downloads build their client from those download-server fields.
        /// </summary>
        public UpdateFacade(string databaseFolderLocation, string dataFolderLocation, string tempFolderLocation,
            string updateServiceUri, string updateServiceApiVersion, string userName, string password,
            bool bypassProxy, TimeSpan scheduledUpdateStartTime, TimeSpan scheduledUpdateEndTime,
            bool isUpdateRunning)
        {
            _logger.Info("Initialising new instance");

            _currentExecutionTime = DateTime.Now;
            _databaseFolderLocation = databaseFolderLocation ?? throw new ArgumentNullException("databaseFolderLocation");
            _dataFolderLocation = dataFolderLocation ?? throw new ArgumentNullException("dataFolderLocation");
            _tempFolderLocation = tempFolderLocation ?? throw new ArgumentNullException("tempFolderLocation");
            _updateServiceUri = updateServiceUri;
            _updateServiceApiVersion = updateServiceApiVersion;
            _updateServiceUsername = userName;
            _updateServicePassword = password;
            _bypassProxy = bypassProxy;
            _scheduledUpdateStartTime = scheduledUpdateStartTime;
            _scheduledUpdateEndTime = scheduledUpdateEndTime;
            _isUpdateRunning = isUpdateRunning;

            _dbPath = Path.Combine(_dataFolderLocation, "norlato.sqlite");
            _localDownloadedFiles = new List<string>();

            _logger.Info("Database location: {0:G}", _databaseFolderLocation);
            _logger.Info("Data location: {0:G}", _dataFolderLocation);
            _logger.Info("Temp location: {0:G}", _tempFolderLocation);
            _logger.Info("Update server address: {0:G}", _updateServerAddress);
            _logger.Info("Bypass proxy: {0:G}", _bypassProxy);
            _logger.Info("Config-path: {0:G}", _configPath);
            _logger.Info("Scheduled update starttime: {0:G}", _scheduledUpdateStartTime.ToString());
            _logger.Info("Scheduled update endtime: {0:G}", _scheduledUpdateEndTime.ToString());
            _logger.Info("Is currently a update running: {0:G}", _isUpdateRunning);
        }

        /// <summary>
        /// Example: address server with port 8080 gives server:8080. A null port gives server: with
        /// nothing after the colon, since string.Format writes null as empty.
        /// </summary>
        public string UpdateServerAddress => string.Format("{0}:{1}", _updateServerAddress, _updateServerPort);

        public string UpdateServiceUri => _updateServiceUri;

        public string UpdateServiceApiVersion => _updateServiceApiVersion;

        public string Username => _updateServerUsername;

        public string UpdateServiceUsername => _updateServiceUsername;

        public string Password => _updateServerPassword;

        public string UpdateServicePassword => _updateServicePassword;

        /// <summary>
        /// Null until IsNewDBAvailableAsync has stored a data config.
        /// </summary>
        public string LatestDBVersion => _dbDataConfig?.LatestDatabase;

        public string DataReleaseVersion => _dbDataConfig?.DataRelease;

        /// <summary>
        /// Fixed first path segment on the server for all data, vehicle and info file URLs built
        /// here.
        /// </summary>
        public string DownloadRootFolder => @"QUALARAUpdates";

        /// <summary>
        /// Example: server:port/QUALARAUpdates/&lt;data release&gt;/&lt;latest database&gt;. Both parts
        /// come from the data config and are empty until IsNewDBAvailableAsync has succeeded.
        /// </summary>
        public string DownloadUrlDataPath => UpdateServerAddress + @"/" + DownloadRootFolder + @"/" + DataReleaseVersion + @"/"
                                            + LatestDBVersion;

        /// <summary>
        /// Base for the vehicle file and info file URLs built in GatherUpdateFiles. Unlike
        /// DownloadUrlDataPath, it has no release or database part.
        /// </summary>
        public string UpdateServerUrlRoot => UpdateServerAddress + @"/" + DownloadRootFolder;

        public bool AllowMobileData => _allowMobileData;

        /// <summary>
        /// Example: latest database "X" gives norlato_X.zip, which must match the file name
        /// on the server because the download is looked up locally by this name.
        /// </summary>
        public string SelectionFile => @"norlato_" + LatestDBVersion + @".zip";

        /// <summary>
        /// Example: latest database X gives update_list_X.xml. It is downloaded with the selection
        /// archive and copied into the data folder on install.
        /// </summary>
        public string UpdateListFile => @"update_list_" + LatestDBVersion + @".xml";

        public TimeSpan ScheduledStartTime => _scheduledUpdateStartTime;

        public TimeSpan ScheduledEndTime => _scheduledUpdateEndTime;

        public bool IsInstallingUpdate => _isInstallingUpdate;

        public bool IsUpdateRunning => _isUpdateRunning;

        protected string TempFolderLocation => _tempFolderLocation;

        protected string CurrentDBPath => _dbPath;

        protected string DataFolderLocation => _dataFolderLocation;

        /// <summary>
        /// Lets subclasses swap the shared list. The replacement is what DownloadAsync adds to and
        /// what InstallUpdate and Cleanup read.
        /// </summary>
        protected IList<string> LocalDownloadFiles
        {
            set => _localDownloadedFiles = value;
            get => _localDownloadedFiles;
        }

        /// <summary>
        /// Field initialisers run before any constructor body, so the constructors can log even
        /// though this is declared after them.
        /// </summary>
        private ILogger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Returns one UpdateResult and calls OnUpdateFinished from its final block. Any exception
        /// in the phases becomes UpdateFailed, and a failing cleanup also forces UpdateFailed. A
        /// requested cancellation overrides every other status.
        /// </summary>
        public virtual async Task<UpdateResult> RunUpdateAsync()
        {
            bool? isNewDataAvailable = false;
            var selectionDownload = string.Empty;
            var updateListDownload = string.Empty;
            var downloadedSelectionPath = string.Empty;
            var vehicleFilesDbPath = string.Empty;
            UpdateResult updateResult = UpdateResult.Undefined;
            _updateResultInfo = new UpdateResultInfo();
            // Each run gets a fresh token source and result info. Setting _isRunActive before the
            // first await makes every later phase share this source.
            _cancellationTokenSource = new CancellationTokenSource();
            _isRunActive = true;

            try
            {
                _logger.Info("Running update process");
                _updateResultInfo.StartTime = DateTime.Now;
                OnUpdateStarted();

                if (!_isUpdateRunning)
                {
                    _logger.Info("Currently no (background) data-update process is running");

                    // Compares the time recorded at construction, so an instance created outside
                    // the window never updates, whatever the time of this call.
                    if (DoesCurrentTimeFitInToScheduleWindow(this._scheduledUpdateStartTime,
                        this._scheduledUpdateEndTime))
                    {
                        // Throws FileNotFoundException if the installed database is missing, which
                        // the catch below turns into UpdateFailed.
                        var isNewDbAvailable = await IsNewDBAvailableAsync();
                        isNewDataAvailable = isNewDbAvailable;
                        _logger.Info("Is new database-update available: {0:G}", isNewDataAvailable.Value);

                        if (isNewDataAvailable.HasValue && isNewDataAvailable.Value)
                        {
                            // Set before the downloads, so any step below that returns false, or a
                            // missing selection archive, leaves the run failed without an
                            // exception.
                            updateResult = UpdateResult.UpdateFailed;
                            // Example: with DownloadUrlDataPath server:8080/QUALARAUpdates/R/X,
                            // the archive URL ends in /norlato_X.zip and the list URL in
                            // /update_list_X.xml.
                            selectionDownload = this.DownloadUrlDataPath + @"/" + SelectionFile;
                            updateListDownload = this.DownloadUrlDataPath + @"/" + UpdateListFile;

                            var updateFilesUrls = new string[] {selectionDownload, updateListDownload};

                            // Both files are sized together and must fit twice over. DownloadAsync
                            // stores them in the temp folder under their URL file names, so the
                            // archive lands at the path built next.
                            if (await DoesUpdateFitOnDevice(updateFilesUrls) &&
                                await DownloadAsync(_tempFolderLocation, updateFilesUrls))
                            {
                                downloadedSelectionPath =
                                    Path.Combine(_tempFolderLocation, SelectionFile);

                                if (File.Exists(downloadedSelectionPath))
                                {
                                    // Writes the archive contents into the temp folder and records
                                    // them for install and cleanup. The downloaded database is
                                    // then read from norlato.sqlite in that folder.
                                    ExtractArchive(downloadedSelectionPath, _tempFolderLocation);

                                    vehicleFilesDbPath = Path.Combine(_tempFolderLocation,
                                        "norlato.sqlite");

                                    // Compares the installed and downloaded databases. Null means
                                    // one of them listed no vehicle files; then nothing is
                                    // installed and the run ends as UpdateFailed.
                                    var gatheredFilesToDownload = await GatherUpdateFiles(
                                        _dbPath,
                                        vehicleFilesDbPath, _dataFolderLocation);

                                    // An empty list means no vehicle files changed, so the new
                                    // database is installed without a further download.
                                    if (gatheredFilesToDownload != null &&
                                        (gatheredFilesToDownload.Length == 0 ||
                                         (await DoesUpdateFitOnDevice(gatheredFilesToDownload) &&
                                          await DownloadAsync(_tempFolderLocation, gatheredFilesToDownload))))
                                    {
                                        // Copies or extracts everything recorded so far into the
                                        // data folder. An exception here leaves the status
                                        // UpdateFailed.
                                        InstallUpdate(this._dataFolderLocation);

                                        updateResult = UpdateResult.UpdateSuccessful;

                                        SendNotification(Properties.Resources.DATABASE_UPDATED,
                                            string.Format(Properties.Resources.DOWNLOADED_INSTALLED_LATEST_DB, LatestDBVersion));
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A failed server check also lands here, since IsNewDBAvailableAsync
                            // returns false for server errors instead of throwing.
                            updateResult = UpdateResult.NoUpdateAvailable;
                        }
                    }
                    else
                    {
                        updateResult = UpdateResult.NotFitIntoScheduleWindow;
                    }
                }
                else
                {
                    _logger.Info("Currently a (background) data-update process is already running");
                    updateResult = UpdateResult.UpdateAlreadyStarted;
                }
            }
            catch (Exception e)
            {
                // Only logs the outer and inner messages. Cleanup and the finish hook still run in
                // the final block.
                updateResult = UpdateResult.UpdateFailed;
                _logger.Error(e, e.Message);

                if (e.InnerException != null)
                {
                    this._logger.Error(e.InnerException, e.InnerException.Message);
                }
            }
            finally
            {
                try
                {
                    // Deletes downloaded and extracted temp files on every outcome, including
                    // success. Per-file delete errors are logged inside Cleanup, so this catch
                    // sees only failures outside those loops.
                    Cleanup();
                }
                catch (Exception e)
                {
                    updateResult = UpdateResult.UpdateFailed;
                    _logger.Error(e, e.Message);

                    if (e.InnerException != null)
                    {
                        this._logger.Error(e.InnerException, e.InnerException.Message);
                    }
                }
                finally
                {
                    // Checked last, so a cancellation from StopUpdate wins even when the cancelled
                    // phase only logged the error and returned false.
                    if (_cancellationTokenSource.IsCancellationRequested)
                    {
                        updateResult = UpdateResult.UpdateCancelledByUser;
                    }

                    // Cleared before OnUpdateFinished, so later standalone phase calls create
                    // their own token sources again.
                    _isRunActive = false;
                    _updateResultInfo.EndTime = DateTime.Now;
                    _updateResultInfo.UpdateResultStatus = updateResult;
                    OnUpdateFinished(_updateResultInfo);
                }
            }

            return updateResult;
        }

        /// <summary>
        /// Reads the installed database version, asks the download server whether a newer one
        /// exists and fetches the data config, storing both results for later phases. Server
        /// failures of any kind are logged and yield false; a missing database file throws instead.
        /// </summary>
        public virtual async Task<bool> IsNewDBAvailableAsync()
        {
            // Called alone, the method gets a new token source. Inside a run it uses the run's
            // source, so StopUpdate reaches it.
            if (!_isRunActive)
            {
                _cancellationTokenSource = new CancellationTokenSource();
            }

            var currentDbVersion = string.Empty;
            var withTransactions = true;

            _logger.Info("Check if a new database update is available");

            if (!File.Exists(_dbPath))
            {
                throw new FileNotFoundException("File not found", _dbPath);
            }

            _logger.Info("Retrieve database-version");

            var localDataAccess =
                new QUALARADataAccessFactory().Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;

            localDataAccess.Initialise(_dbPath, string.Empty, withTransactions);

            currentDbVersion = await localDataAccess.GetCurrentDatabaseVersion().ConfigureAwait(false);
            // A blank version skips the server entirely and falls through to return false.
            if (!string.IsNullOrWhiteSpace(currentDbVersion))
            {
                _logger.Info("Retrieved database-version: {0:G}", currentDbVersion);

                // The using block below disposes the client after both server calls.
                var downloadClient = new DrasaZoClientBuilder()
                    .SetDownloadServer(_updateServerAddress, _updateServerPort, _updateServerUsername,
                        _updateServerPassword)
                    .SetBypassSystemProxy(_bypassProxy)
                    .Build();

                using (downloadClient)
                {
                    _logger.Info("Check for available database updates");

                    try
                    {
                        // Sends the installed version and the config path. The result is kept for
                        // GatherUpdateFiles, which reads its initial data file and database info
                        // file.
                        var result = await downloadClient.Database
                            .CheckAvailableDatabaseUpdates(currentDbVersion, _configPath,
                                _cancellationTokenSource.Token)
                            .ConfigureAwait(false);

                        _databaseUpdateCheckResult = result;
                        _logger.Info("Successfully retrieved database check result");

                        // Reached only after the check succeeded, because an exception in the
                        // check jumps past this call.
                        var dbDataConfig = await downloadClient.Database
                            .RetrieveDatabaseConfigFile(_configPath, _cancellationTokenSource.Token)
                            .ConfigureAwait(false);

                        _dbDataConfig = dbDataConfig;
                        _logger.Info("Successfully retrieved dataconfig");
                    }
                    catch (DownloadBadRequestException e)
                    {
                        // Each download exception type, then any other exception, is logged and
                        // swallowed, so the method falls through to the result check below.
                        this._logger.Error(e, e.Message);

                        if (e.InnerException != null)
                        {
                            this._logger.Error(e.InnerException.Message);
                        }
                    }
                    catch (DownloadRangeNotSatisfiableException e)
                    {
                        this._logger.Error(e, e.Message);

                        if (e.InnerException != null)
                        {
                            this._logger.Error(e.InnerException.Message);
                        }
                    }
                    catch (DownloadResourceNotFoundException e)
                    {
                        this._logger.Error(e, e.Message);

                        if (e.InnerException != null)
                        {
                            this._logger.Error(e.InnerException.Message);
                        }
                    }
                    catch (DownloadServerErrorException e)
                    {
                        this._logger.Error(e, e.Message);

                        if (e.InnerException != null)
                        {
                            this._logger.Error(e.InnerException.Message);
                        }
                    }
                    catch (DownloadException e)
                    {
                        this._logger.Error(e, e.Message);

                        if (e.InnerException != null)
                        {
                            this._logger.Error(e.InnerException.Message);
                        }
                    }
                    catch (Exception e)
                    {
                        this._logger.Error(e, e.Message);

                        if (e.InnerException != null)
                        {
                            this._logger.Error(e.InnerException.Message);
                        }
                    }

                    // The field is not reset when the method starts, so if both calls throw, a
                    // result stored by an earlier call on this instance decides the return value.
                    if (this._databaseUpdateCheckResult != null)
                    {
                        return this._databaseUpdateCheckResult.UpdateAvailable;
                    }
                }
            }
            else
            {
                _logger.Error("Could not determine database-version. Stop excuting");
            }

            _logger.Warn("Check for database-update failed");
            return false;
        }

        /// <summary>
        /// Requests cancellation. When no run is active, it also deletes recorded temp files and
        /// reports UpdateCancelledByUser through OnUpdateFinished itself.
        /// </summary>
        public virtual void StopUpdate()
        {
            _logger.Info("Cancelling background update process");

            if (_cancellationTokenSource != null)
            {
                // This cancels the token shared by all phases of a running update, or the token
                // of the last phase otherwise.
                _cancellationTokenSource.Cancel();
            }

            // A running update cleans up and reports the cancellation itself when it ends.
            if (_isRunActive)
            {
                return;
            }

            Cleanup();

            if (_updateResultInfo != null)
            {
                _updateResultInfo.EndTime = DateTime.Now;
                _updateResultInfo.UpdateResultStatus = UpdateResult.UpdateCancelledByUser;
            }

            OnUpdateFinished(_updateResultInfo);
        }

        /// <summary>
        /// Awaits a task built by the caller. This overload records no file and uses no token
        /// source of this class.
        /// </summary>
        protected async Task DownloadAsync(IDownloadBackgroundTask task)
        {
            await task.Start();
        }

        /// <summary>
        /// A file's download progress, from 0 to 1, as the download reports it.
        /// </summary>
        protected virtual void OnDownloadProgress(string fileName, double progress)
        {
        }

        /// <summary>
        /// Downloads each URL in turn into the folder under the URL's last path segment. Returns
        /// true only when all of them finished without an exception. A bad folder throws, an empty
        /// or null list returns false, and any download error is logged and returns false.
        /// </summary>
        protected virtual async Task<bool> DownloadAsync(string downloadFolder, string[] urls)
        {
            if (!_isRunActive)
            {
                _cancellationTokenSource = new CancellationTokenSource();
            }
            DrasaZoClient downloadClient = null;
            var tempFolder = downloadFolder;
            var areFilesDownloaded = false;

            _logger.Info("Start download");

            if (string.IsNullOrWhiteSpace(downloadFolder))
            {
                throw new ArgumentNullException("downloadFolder");
            }

            if (!Directory.Exists(downloadFolder))
            {
                throw new DirectoryNotFoundException("Directory not found: " + downloadFolder);
            }

            // An empty list counts as not downloaded, which is why RunUpdateAsync skips this call
            // for an empty gathered list.
            if ((urls != null && urls.Length == 0) || (urls == null))
            {
                _logger.Warn("Nothing to download");
                return areFilesDownloaded;
            }

            if (urls != null && urls.Length >= 1)
            {
                try
                {
                    downloadClient = new DrasaZoClientBuilder()
                        .SetDownloadServer(_updateServerAddress, _updateServerPort, _updateServerUsername,
                            _updateServerPassword)
                        .SetBypassSystemProxy(_bypassProxy)
                        .Build();

                    _logger.Info("Download {0:d} file(s)", urls.Length);

                    foreach (var url in urls)
                    {
                        // Example: a URL ending in /R/X/norlato_X.zip is stored as norlato_X.zip
                        // in the folder, the name RunUpdateAsync looks for after the download.
                        var fileName = Path.GetFileName(url);
                        // Recorded before the download starts, so Cleanup also covers a file left
                        // behind by a failed or cancelled download.
                        _localDownloadedFiles.Add(Path.Combine(tempFolder, fileName));
                        // Each file's progress goes to OnDownloadProgress with that file's name.
                        // Progress<double> posts reports to the synchronization context captured
                        // at its creation, if there is one.
                        await downloadClient.Data
                            .DownloadDataAsync(url, tempFolder, _cancellationTokenSource.Token, new Progress<double>(p => OnDownloadProgress(fileName, p)));
                    }

                    areFilesDownloaded = true;
                    _logger.Info("All downloads are finished");
                }
                catch (DownloadBadRequestException e)
                {
                    // After any exception the remaining URLs are not attempted and false is
                    // returned. Files that already finished stay recorded.
                    this._logger.Error(e, e.Message);

                    if (e.InnerException != null)
                    {
                        this._logger.Error(e.InnerException.Message);
                    }
                }
                catch (DownloadRangeNotSatisfiableException e)
                {
                    this._logger.Error(e, e.Message);

                    if (e.InnerException != null)
                    {
                        this._logger.Error(e.InnerException.Message);
                    }
                }
                catch (DownloadResourceNotFoundException e)
                {
                    this._logger.Error(e, e.Message);

                    if (e.InnerException != null)
                    {
                        this._logger.Error(e.InnerException.Message);
                    }
                }
                catch (DownloadServerErrorException e)
                {
                    this._logger.Error(e, e.Message);

                    if (e.InnerException != null)
                    {
                        this._logger.Error(e.InnerException.Message);
                    }
                }
                catch (DownloadException e)
                {
                    this._logger.Error(e, e.Message);

                    if (e.InnerException != null)
                    {
                        this._logger.Error(e.InnerException.Message);
                    }
                }
                catch (Exception e)
                {
                    this._logger.Error(e, e.Message);

                    if (e.InnerException != null)
                    {
                        this._logger.Error(e.InnerException.Message);
                    }
                }
                finally
                {
                    // The client is disposed whether the loop finished or threw.
                    if (downloadClient != null)
                    {
                        downloadClient.Dispose();
                    }
                }
            }

            return areFilesDownloaded;
        }

        /// <summary>
        /// Compares the vehicle file lists of the installed and downloaded databases and returns
        /// the URLs to fetch. The result is either the full initial data file or one .mpfz file per
        /// new or changed vehicle, plus any missing update list files for recent versions. Returns
        /// null when either database lists no vehicles. Argument and file checks throw before any
        /// database is opened; later exceptions are logged and rethrown.
        /// </summary>
        protected virtual async Task<string[]> GatherUpdateFiles(string currentDBPath, string updateDBPath,
            string dataPath)
        {
            ResultSet<VersionHistory> currentVersionHistory = null;
            IEnumerable<VehicleGraphic> differentVehicles = null;
            IEnumerable<VehicleGraphic> sameVehicles = null;
            IEnumerable<DatabaseUpdateFile> newQualaraFiles = null;
            IEnumerable<DatabaseUpdateFile> updatedQualaraFiles = null;
            ICRSDataAccessFactory qualaraDataAccessFactory = null;
            VehicleGraphicComparer comparer = null;
            List<IFile> totalFilesToDownload = new List<IFile>();
            string[] allFilesToDownload = null;
            var withTransactions = true;

            _logger.Info("Gather update file(s) to download");

            if (string.IsNullOrWhiteSpace(currentDBPath))
            {
                throw new ArgumentNullException("currentDBPath");
            }

            if (string.IsNullOrWhiteSpace(updateDBPath))
            {
                throw new ArgumentNullException("updateDBPath");
            }

            if (!File.Exists(currentDBPath))
            {
                throw new FileNotFoundException("File not found", currentDBPath);
            }

            if (!File.Exists(updateDBPath))
            {
                throw new FileNotFoundException("File not found", updateDBPath);
            }

            if (!Directory.Exists(dataPath))
            {
                throw new DirectoryNotFoundException(string.Format("Directory not found {0:G}", dataPath));
            }

            try
            {
                qualaraDataAccessFactory = new QUALARADataAccessFactory();
                var vehicleDBDataAccess =
                    qualaraDataAccessFactory.Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;
                var updateDBDataAccess =
                    qualaraDataAccessFactory.Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;

                vehicleDBDataAccess?.Initialise(currentDBPath, String.Empty, withTransactions);
                updateDBDataAccess?.Initialise(updateDBPath, String.Empty, withTransactions);
                
                _logger.Info("Get current vehicle filelist");
                ResultSet<VehicleGraphic> currentVehiclesFiles = await vehicleDBDataAccess.GetVehicleFileList();

                _logger.Info("Get update vehicle filelist");
                ResultSet<VehicleGraphic> updateFiles = await updateDBDataAccess.GetVehicleFileList();

                // Version history is read from the downloaded database, despite the variable name,
                // and drives the missing info-file check below.
                currentVersionHistory = await updateDBDataAccess.GetVersionHistory();

                // If either list is null or empty, no URLs are built and null is returned, which
                // RunUpdateAsync treats as nothing to install.
                if (currentVehiclesFiles != null && currentVehiclesFiles.Count > 0 &&
                    updateFiles != null && updateFiles.Count > 0)
                {
                    _logger.Info("Compare vehicles");

                    comparer = new VehicleGraphicComparer();
                    // sameVehicles holds the downloaded entries the comparer matches in the
                    // installed list. differentVehicles holds the other downloaded entries, and
                    // modFiles the installed entries with no match, the old side of each change.
                    sameVehicles = updateFiles.Intersect(currentVehiclesFiles, comparer);
                    differentVehicles = updateFiles.Except(sameVehicles, comparer);
                    
                    IEnumerable<VehicleGraphic> modFiles = currentVehiclesFiles.Except(sameVehicles, comparer);
                    
                    // These are lazy LINQ queries, evaluated again on every Count() and
                    // enumeration.
                    var sameVehiclesCount = sameVehicles.Count();
                    var differentVehiclesCount = differentVehicles.Count();

                    // With no vehicle in common, or more than MAX_UPDATE_DOWNLOAD changed vehicles, the full
                    // initial data file is fetched instead of single vehicle files.
                    if (sameVehiclesCount == 0 || 
                        differentVehiclesCount > Constants.MAX_UPDATE_DOWNLOAD)
                    {
                        // The relative URL from the check result is prefixed with the server
                        // address and written back into that result, so the object
                        // IsNewDBAvailableAsync stored is changed in place.
                        string uri = this._databaseUpdateCheckResult.InitialDataFile.Url;
                        this._databaseUpdateCheckResult.InitialDataFile.Url =
                            this.UpdateServerAddress + @"/" + uri;
                        totalFilesToDownload.Add(this._databaseUpdateCheckResult.InitialDataFile);
                    }
                    else
                    {
                        // Gather new vehicle-info
                        var newVehicles = differentVehicles.Where(t =>
                        {
                            // Is a new file if current' vehicle-db doens't contains an vehicle-file number.
                            return modFiles.Select(m => m.VehicleGraphicVehicleFileNr)
                                       .Where(vfnr => vfnr == t.VehicleGraphicVehicleFileNr)
                                       .Count() <= 0;
                        });

                        // Gather only the updated vehicle-info
                        var updatedVehicles = differentVehicles.Except(newVehicles, comparer);

                        // Example: installed {A, B}, downloaded {A, B2, C}, where the comparer
                        // matches only the two A entries and B2 has B's file number. Then
                        // differentVehicles is {B2, C} and modFiles is {B}. C's number is absent
                        // from modFiles, so C is new and B2 is updated.
                        if (newVehicles != null)
                        {
                            // Example URL for new vehicle N in release R and package P:
                            // server:port/QUALARAUpdates/R/P/N.mpfz. The local file name is
                            // N.mpfz.
                            newQualaraFiles = newVehicles.Select(n => new DatabaseUpdateFile()
                            {
                                FileName = n.VehicleGraphicVehicleFileNr + ".mpfz",
                                Version = n.VehicleGraphicUpdVersion,
                                Name = n.VehicleGraphicVehicleFileNr + " : v" + n.VehicleGraphicUpdVersion,
                                Url = UpdateServerUrlRoot + @"/" + n.VehicleGraphicRelease + @"/" 
                                      + n.VehicleGraphicUpdPackage + @"/"
                                      + n.VehicleGraphicVehicleFileNr + ".mpfz",
                                Status = DatabaseUpdateFileStatus.NEW
                            });
                        } 

                        if (updatedVehicles != null)
                        {
                            // Same URL shape as for new files; only Status differs, and only the
                            // URL reaches the returned array.
                            updatedQualaraFiles = updatedVehicles.Select(u => new DatabaseUpdateFile()
                            {
                                FileName = u.VehicleGraphicVehicleFileNr + ".mpfz",
                                Version = u.VehicleGraphicUpdVersion,
                                Name = u.VehicleGraphicVehicleFileNr + " : v" + u.VehicleGraphicUpdVersion,
                                Url = UpdateServerUrlRoot + @"/" + u.VehicleGraphicRelease + @"/" 
                                      + u.VehicleGraphicUpdPackage + @"/"
                                      + u.VehicleGraphicVehicleFileNr + ".mpfz",
                                Status = DatabaseUpdateFileStatus.UPDATED
                            });
                        }

                        // Each Count() runs the lazy comparison again.
                        if (newQualaraFiles != null && newQualaraFiles.Count() >= 1)
                        {
                            _logger.Info("Number of new vehicle files: {0:d}", newQualaraFiles.Count());
                            totalFilesToDownload.AddRange(newQualaraFiles);
                        }

                        if (updatedQualaraFiles != null && updatedQualaraFiles.Count() >= 1)
                        {
                            _logger.Info("Number of updated vehicle files: {0:d}", updatedQualaraFiles.Count());
                            totalFilesToDownload.AddRange(updatedQualaraFiles);
                        }
                    }

                    // Needs at least five history entries in the downloaded database; with fewer,
                    // no update list file is added.
                    if (currentVersionHistory != null && currentVersionHistory.Count >= 5)
                    {
                        _logger.Info("Checking for missing update info files");

                        string vehicleGraphicRelease = string.Empty;
                        string dataFileUpdateDate = string.Empty;
                        var checkFilePath = string.Empty;
                        var filename = string.Empty;

                        // Without a database info file in the check result, no update list file is
                        // added.
                        if (this._databaseUpdateCheckResult.DatabaseInfoFile != null)
                        {
                            // Each version label is searched for in this name, and a label found
                            // there counts as already covered.
                            dataFileUpdateDate = this._databaseUpdateCheckResult.DatabaseInfoFile.Name;

                            // The five entries with the highest Id, newest first.
                            IEnumerable<VersionHistory> versionHistories = currentVersionHistory.OrderByDescending(vh => vh.Id).Take(5);
                            
                            if (versionHistories != null && versionHistories.Count() >= 1)
                            {
                                // Latest version
                                foreach (var latestVersion in versionHistories)
                                {
                                    // Takes the release of the first changed vehicle whose package
                                    // equals this version's label. A version that no changed
                                    // vehicle belongs to adds no file.
                                    var currentDiff = differentVehicles.Select(g => new VehicleGraphic
                                    {
                                        VehicleGraphicRelease = g.VehicleGraphicRelease,
                                        VehicleGraphicUpdPackage = g.VehicleGraphicUpdPackage
                                    }).Where(a => a.VehicleGraphicUpdPackage == latestVersion.Label).Distinct().FirstOrDefault();
                                    
                                    if (currentDiff != null)
                                    {
                                        vehicleGraphicRelease = currentDiff.VehicleGraphicRelease;
                                        // Example: label L is looked for as update_list_L.xml in
                                        // the data folder. If it is missing, it is fetched from
                                        // QUALARAUpdates/<release>/L/update_list_L.xml on the
                                        // server.
                                        checkFilePath = Path.Combine(dataPath, 
                                            @"update_list_" + latestVersion.Label + @".xml");
                                        
                                        // Only attach this info file if not found locally or in data-folder
                                        if (!File.Exists(checkFilePath)
                                            && dataFileUpdateDate.IndexOf(latestVersion.Label) < 0)
                                        {
                                            filename = @"update_list_" +
                                                         latestVersion.Label +
                                                         @".xml";
                                            this._logger.Info(String.Format("Missing info file: {0:G}", filename));

                                            DatabaseInfoFile file = new DatabaseInfoFile()
                                            {
                                                FileName = filename,
                                                Name = filename,
                                                Url = UpdateServerUrlRoot + @"/" + vehicleGraphicRelease + @"/" + 
                                                      latestVersion.Label + @"/" +
                                                      filename
                                            };
                                            // Info files join the same list as vehicle files, so
                                            // RunUpdateAsync sizes and downloads them together.
                                            totalFilesToDownload.Add(file);
                                        }
                                        
                                    }
                                }
                            }
                        }
                    }

                    // An array, possibly empty, is returned whenever both vehicle lists had
                    // entries. An empty array makes RunUpdateAsync install without a further
                    // download.
                    if (totalFilesToDownload != null)
                    {
                        allFilesToDownload = totalFilesToDownload.Select(f => f.Url).ToArray();
                        _logger.Info("Number of total vehicle files to download: {0:d}", allFilesToDownload.Count());
                    }
                    else
                    {
                        _logger.Info("Nothing to download");
                    }
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, e.Message);

                if (e.InnerException != null)
                {
                    this._logger.Error(e.InnerException.Message);
                }

                // Rethrown so RunUpdateAsync reports UpdateFailed.
                throw;
            }
            return allFilesToDownload;
        }

        /// <summary>
        /// Returns the label of the history entry with the highest Id, or an empty string when
        /// there is no history or reading fails. A blank path or a missing file throws before the
        /// database is opened.
        /// </summary>
        protected virtual async Task<string> GetDbVersionHistory(string dbPath)
        {
            ResultSet<VersionHistory> currentVersionHistory = null;
            VersionHistory versionHistory = null;
            var withTransactions = true;

            if (string.IsNullOrWhiteSpace(dbPath))
            {
                throw new ArgumentNullException("dbPath");
            }
            
            if (!File.Exists(dbPath))
            {
                throw new FileNotFoundException("File not found", dbPath);
            }

            try
            {
                var accessSingleton =
                    new QUALARADataAccessFactory().Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;

                accessSingleton.Initialise(dbPath, String.Empty, withTransactions);
                currentVersionHistory = await accessSingleton.GetVersionHistory();

                if (currentVersionHistory != null && currentVersionHistory.Count > 0)
                {
                    // Example: entries with Id 3, 7 and 5 give the label of Id 7.
                    versionHistory =
                        currentVersionHistory.OrderByDescending(h => h.Id)
                            .Take(1).FirstOrDefault();
                    if (versionHistory != null)
                    {
                        return versionHistory.Label;
                    }
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, e.Message);

                if (e.InnerException != null)
                {
                    this._logger.Error(e.InnerException.Message);
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Extracts a data archive into the folder, creating the folder first. Replaces the
        /// recorded extracted-file list with the paths the extractor returns. A failure to create
        /// the folder is logged and extraction still runs.
        /// </summary>
        protected virtual void ExtractArchive(string pathToArchive, string outputFolder)
        {
            _logger.Info("Extract archive");

            // Create output-folder if it doesn't exist first
            if (!Directory.Exists(outputFolder))
            {
                _logger.Info("Outputfolder {0:G} does not exist, create it first", outputFolder);

                try
                {
                    Directory.CreateDirectory(outputFolder);
                }
                catch (Exception e)
                {
                    _logger.Error(e, e.Message);
                    if (e.InnerException != null)
                    {
                        _logger.Error(e.InnerException.Message);
                    }
                }
            }

            var extract = new Extract();
            _extractedFiles = extract.ExtractFromDataFile(pathToArchive, outputFolder);
        }

        /// <summary>
        /// Puts downloaded files into the install folder. Paths containing release, in any case,
        /// are extracted there, .zip files are skipped and other files are copied with overwrite;
        /// then each extracted path is copied. Copy failures are logged and rethrown, and the
        /// installing flag is cleared on every exit.
        /// </summary>
        protected virtual void InstallUpdate(string installFolder)
        {
            _logger.Info("Install updates");

            if (string.IsNullOrWhiteSpace(installFolder))
            {
                throw new ArgumentNullException("installFolder");
            }

            if (!Directory.Exists(installFolder))
            {
                throw new DirectoryNotFoundException(string.Format("Directory not found {0:G}", installFolder));
            }

            try
            {
                _isInstallingUpdate = true;

                if (_localDownloadedFiles != null && _localDownloadedFiles.Count >= 1)
                {
                    foreach (var file in _localDownloadedFiles)
                    {
                        // Checked before the .zip test, so an archive whose path contains release
                        // is extracted even if it ends in .zip. The test covers the whole path,
                        // folders included.
                        if (file.ToLower().Contains("release"))
                        {
                            var extract = new Extract();
                            extract.ExtractFromDataFile(file, installFolder);
                        }
                        else if (!file.EndsWith(".zip"))
                        {
                            try
                            {
                                var destinationFile = Path.Combine(installFolder,
                                    Path.GetFileName(file));

                                _logger.Info(string.Format("Copy {0:G} to {1:G}", file, destinationFile));
                                // Overwrites any file of the same name in the install folder.
                                File.Copy(file, destinationFile, true);
                            }
                            catch (Exception e)
                            {
                                _logger.Error(e, e.Message);
                                if (e.InnerException != null)
                                {
                                    _logger.Error(e.InnerException.Message);
                                }

                                throw;
                            }
                        }
                    }
                }

                // Copied after the downloaded files, so an extracted file replaces a downloaded
                // file with the same name.
                if (_extractedFiles != null && _extractedFiles.Count() >= 1)
                {
                    foreach (var file in _extractedFiles)
                    {
                        try
                        {
                            var destinationFile = Path.Combine(installFolder, Path.GetFileName(file));
                            _logger.Info(string.Format("Copy {0:G} to {1:G}", file, destinationFile));
                            File.Copy(file, destinationFile, true);
                        }
                        catch (Exception e)
                        {
                            _logger.Error(e, e.Message);
                            if (e.InnerException != null)
                            {
                                _logger.Error(e.InnerException.Message);
                            }

                            throw;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, e.Message);
                if (e.InnerException != null)
                {
                    _logger.Error(e.InnerException.Message);
                }

                throw;
            }
            finally
            {
                _isInstallingUpdate = false;
            }
        }

        /// <summary>
        /// Deletes each recorded downloaded and extracted file that still exists. A failed delete
        /// is logged and the loop goes on. The recorded lists themselves are left as they are.
        /// </summary>
        protected virtual void Cleanup()
        {
            _logger.Info("Cleanup downloaded files");

            if (_localDownloadedFiles != null && _localDownloadedFiles.Count >= 1)
            {
                foreach (var file in _localDownloadedFiles)
                {
                    try
                    {
                        if (File.Exists(file))
                        {
                            _logger.Info(string.Format("Delete {0:G}", file));
                            File.Delete(file);
                        }
                    }
                    catch (Exception e)
                    {
                        _logger.Error(e, e.Message);
                        if (e.InnerException != null)
                        {
                            _logger.Error(e.InnerException.Message);
                        }
                    }
                }
            }

            // Only the temp copies are deleted; the copies InstallUpdate placed in the install
            // folder are separate files and stay.
            if (_extractedFiles != null && _extractedFiles.Count() >= 1)
            {
                foreach (var file in _extractedFiles)
                {
                    try
                    {
                        if (File.Exists(file))
                        {
                            _logger.Info(string.Format("Delete {0:G}", file));
                            File.Delete(file);
                        }
                    }
                    catch (Exception e)
                    {
                        _logger.Error(e, e.Message);
                        if (e.InnerException != null)
                        {
                            _logger.Error(e.InnerException.Message);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Estimates the total size of the URLs from their response headers and reports whether
        /// twice that total is below the free space. Unknown free space, or no size learned from
        /// any URL, counts as fitting.
        /// </summary>
        protected virtual async Task<bool> DoesUpdateFitOnDevice(string[] urls)
        {
            _logger.Info("Check if update fits on device");

            // Outside a run each phase makes its own token source; during a run all phases share
            // the run's source, so StopUpdate cancels the whole run.
            if (!_isRunActive)
            {
                _cancellationTokenSource = new CancellationTokenSource();
            }

            // Null or empty URL lists report "does not fit"; RunUpdateAsync does not call this for
            // an empty gathered list.
            if (urls == null || (urls != null && urls.Length == 0))
            {
                return false;
            } 
            
            ulong totalBytes = 0;
            var availableFreeSpace = GetAvailableFreeSpace();

            if (availableFreeSpace != null)
            {
                // Follows the bypass setting like the download client. The HttpClient disposes
                // this handler together with itself.
                var handler = new HttpClientHandler();

                if (_bypassProxy)
                {
                    handler.UseProxy = false;
                }
                else
                {
                    handler.UseProxy = true;
                }

                using (var client = new HttpClient(handler))
                {
                    foreach (var url in urls)
                    {
                        try
                        {
                            // ResponseHeadersRead returns once the headers arrive, without reading
                            // the body. Only Content-Length is used; a failed status or a missing
                            // length adds nothing.
                            using (var response = await client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead,
                                _cancellationTokenSource.Token))
                            {
                                if (response != null && response.IsSuccessStatusCode)
                                {
                                    if (response.Content.Headers.ContentLength.HasValue)
                                    {
                                        totalBytes += Convert.ToUInt64(response.Content.Headers.ContentLength.Value);
                                    }
                                }
                            }
                        }
                        catch
                        {
                            // A failed or cancelled request adds nothing and the next URL is
                            // tried, so cancellation does not stop this loop.
                            totalBytes = totalBytes;
                        }
                    }
                }

                // A total of zero, because no URL reported a size, falls through and returns true.
                if (totalBytes > 0)
                {
                    _logger.Info("Total bytes needed: {0:G}; available free space: {1:G}",
                        totalBytes,
                        availableFreeSpace);
                    
                    // Example: 300 MB to download needs more than 600 MB free. 700 MB free returns
                    // true; exactly 600 MB returns false.
                    return totalBytes * 2 < availableFreeSpace;
                }
            }
            else
            {
                return true;
            }
            
            return true;
        }

        /// <summary>
        /// Decides whether the construction time falls inside a daily window given as start and end
        /// times of day, both inclusive. An end that is not after the start means the window
        /// crosses midnight.
        /// </summary>
        protected virtual bool DoesCurrentTimeFitInToScheduleWindow(TimeSpan scheduledUpdateStartTime,
            TimeSpan scheduledUpdateEndTime)
        {
            _logger.Info("Check if current time {0:G} fit in update scheduler",
                _currentExecutionTime.TimeOfDay.ToString());

            _logger.Info("Download and install update between {0:G} and {1:G}",
                scheduledUpdateStartTime.ToString(),
                scheduledUpdateEndTime.ToString());

            DateTime currentDate = _currentExecutionTime.Date;
            // Example: window 08:00 to 18:00 at 19:00 gives start today 08:00 and end today 18:00,
            // so the result is false.
            DateTime startDateTime = currentDate + scheduledUpdateStartTime;
            DateTime endDateTime;

            // i.e.: scheduledUpdateEndTime = 00:00:00 and scheduledUpdateStartTime 
            // = 10:00:00 in this case the start date = 10-10-2018 and enddate 11-10-2018
            if (scheduledUpdateEndTime > scheduledUpdateStartTime)
            {
                // End date will be on the same day
                endDateTime = currentDate + scheduledUpdateEndTime;
            }
            else
            {
                // Example: window 22:00 to 02:00 at 23:00 gives end tomorrow 02:00. 23:00 is after
                // 02:00, so nothing shifts and start stays today 22:00, giving true. Equal start
                // and end, such as 10:00 to 10:00, make the window a whole day.
                endDateTime = currentDate.AddDays(1) + scheduledUpdateEndTime;

                // Times up to the end time belong to the window that opened the day before, so
                // both bounds move back one day.
                if (_currentExecutionTime.TimeOfDay <= scheduledUpdateEndTime)
                {
                    startDateTime = startDateTime.AddDays(-1);
                    endDateTime = endDateTime.AddDays(-1);
                }
            }

            // Both bounds are inclusive. A time after midnight but before the end of a window that
            // opened yesterday is compared against yesterday's start, so it matches; 01:00 with
            // a 22:00–02:00 window returns true.
            return _currentExecutionTime >= startDateTime && _currentExecutionTime <= endDateTime;
        }

        /// <summary>
        /// Adds a path to the shared list, so InstallUpdate handles it and Cleanup deletes it.
        /// </summary>
        protected virtual void AddToLocalDownloadFiles(string file)
        {
            _localDownloadedFiles.Add(file);
        }

        /// <summary>
        /// Public read access to the protected data folder; GetTempFolderLocation does the same for
        /// the temp folder.
        /// </summary>
        public string GetDataFolderLocation()
        {
            return this.DataFolderLocation;
        }

        public string GetTempFolderLocation()
        {
            return TempFolderLocation;
        }

        private string[] excludesFiles()
        {
            return new[]
            {
                ".zip"
            };
        }
    }
}
