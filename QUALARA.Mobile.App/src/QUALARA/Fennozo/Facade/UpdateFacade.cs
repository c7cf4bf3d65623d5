/*
 * Checks an update server for a newer database and, when one exists, downloads, extracts and
 * installs it together with any changed vehicle files, then deletes the temporary files.
 * RunUpdateAsync drives the whole path. It first checks the background-run flag and the schedule
 * window, then asks the server through IsNewDBAvailableAsync, downloads the database archive and
 * its update list into the temp folder, and extracts the archive. GatherUpdateFiles compares the
 * current and the new database, and the URLs it returns are downloaded before InstallUpdate copies
 * everything into the data folder. The steps share instance state: the stored check result and
 * data config feed the URL properties, the downloaded and extracted path lists feed InstallUpdate
 * and Cleanup, and one cancellation source links StopUpdate to the server and download calls.
 * Subclasses supply notifications, the start and finish callbacks, and the free-space query.
 */
using QUALARA.Mobile.App;
using QUALARA.Mobile.App.Apis.Download;
using QUALARA.Mobile.App.Apis.Download.Api.Exceptions;
using QUALARA.Mobile.App.Apis.Download.Models;
using QUALARA.Mobile.App.DataAccess;
using QUALARA.Mobile.App.DataAccess.Enums;
using QUALARA.Mobile.App.DataAccess.Interfaces;
using QUALARA.Mobile.App.Exceptions;
using QUALARA.Mobile.App.Resources.Internationalization;
using QUALARA.Fennozo.Globals;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace QUALARA.Fennozo.Facade
{
    /// <summary>
    /// Class to access the update process
    /// </summary>
    public abstract class UpdateFacade 
    {
        public static string NOTIFICATION_PUT_EXTRA_PAGE = "page";

        /// <summary>
        /// Logger
        /// </summary>
        private Microsoft.Extensions.Logging.ILogger _logger =
                                    Microsoft.Maui.IPlatformApplication.Current.Services.GetRequiredService<ILogger<UpdateFacade>>();

        #region members

        /// <summary>
        /// CancellationTokenSource
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource;

        /// <summary>
        /// Result info
        /// </summary>
        private UpdateResultInfo _updateResultInfo;

        /// <summary>
        /// IsInstallingUpdate
        /// </summary>
        private volatile bool _isInstallingUpdate = false;


        /// <summary>
        /// Path to current database
        /// </summary>
        private readonly string _dbPath;


        /// <summary>
        /// Config-path
        /// </summary>
        private readonly string _configPath;

        /// <summary>
        /// Update server hostname
        /// </summary>
        private readonly string _updateServerAddress;

        /// <summary>
        /// Port of update server
        /// </summary>
        private readonly uint? _updateServerPort;


        /// <summary>
        /// Username
        /// </summary>
        private readonly string _updateServerUsername;

        /// <summary>
        /// Password
        /// </summary>
        private readonly string _updateServerPassword;

        /// <summary>
        /// Update service URI
        /// </summary>
        private readonly string _updateServiceUri;

        /// <summary>
        /// Update service API version
        /// </summary>
        private readonly string _updateServiceApiVersion;

        /// <summary>
        /// Update service username
        /// </summary>
        private readonly string _updateServiceUsername;

        /// <summary>
        /// Update service password
        /// </summary>
        private readonly string _updateServicePassword;

        /// <summary>
        /// Ignore SystemProxy
        /// </summary>
        private readonly bool _bypassProxy;


        /// <summary>
        /// Allows to use mobile data
        /// </summary>
        private bool _allowMobileData;

        /// <summary>
        /// Database update check result
        /// </summary>
        private IDatabaseUpdateCheckResult _databaseUpdateCheckResult;

        /// <summary>
        /// Database info
        /// </summary>
        private IDataConfig _dbDataConfig;


        /// <summary>
        /// Local downloaded files
        /// </summary>
        private IList<string> _localDownloadedFiles;

        /// <summary>
        /// Extracted files
        /// </summary>
        private IEnumerable<string> _extractedFiles;


        /// <summary>
        /// Database folder location
        /// </summary>
        private readonly string _databaseFolderLocation;

        /// <summary>
        /// Data folder location
        /// </summary>
        private readonly string _dataFolderLocation;

        /// <summary>
        /// Temp folder location
        /// </summary>
        private readonly string _tempFolderLocation;


        /// <summary>
        /// Current executing time
        /// </summary>
        private DateTime _currentExecutionTime;

        /// <summary>
        /// Scheduled update start time
        /// </summary>
        private readonly TimeSpan _scheduledUpdateStartTime;


        /// <summary>
        /// Scheduled update end time
        /// </summary>
        private readonly TimeSpan _scheduledUpdateEndTime;


        /// <summary>
        /// A current updateprocess is running in backgroundmode
        /// </summary>
        private readonly bool _isUpdateRunning;
        
        #endregion

        #region constructors

        /// <summary>
        /// Dummy constructor, used to invoke methods only, not for downloading relevant files
        /// </summary>
        public UpdateFacade()
        {
        }


        /// <summary>
        /// Constructor. Initialise a new instance
        /// </summary>
        /// <param name="dbPath">Path to current database</param>
        /// <param name="configPath">Path to configuration</param>
        /// <param name="updateServerAddress">Update server hostname</param>
        /// <param name="port">Port</param>
        /// <param name="userName">Username</param>
        /// <param name="password">Password</param>
        /// <param name="bypassProxy">If true, the underlying HttpClient will ignore any system proxy.</param>
        public UpdateFacade(string dbPath,
                            string configPath,
                            string updateServerAddress,
                            uint? port,
                            string userName,
                            string password,
                            bool bypassProxy)
        {
            // Only the database path, server endpoint, credentials and proxy flag are set here.
            // The folder locations, schedule window and execution time keep their default values,
            // so members that read them need one of the folder-based constructors.
            _logger.LogInformation("Initialising new instance");

            _dbPath = dbPath;
            _configPath = configPath;
            _updateServerAddress = updateServerAddress;
            _updateServerPort = port;
            _updateServerUsername = userName;
            _updateServerPassword = password;
            _bypassProxy = bypassProxy;


            // Mobile data is allowed here and nowhere else. The folder-based constructors leave
            // the field at its default of false, and nothing in this class changes it afterwards.
            _allowMobileData = true;
            // The list collects each temp path that DownloadAsync records, so that InstallUpdate
            // can copy those files and Cleanup can later delete them.
            _localDownloadedFiles = new List<string>();
        }


        /// <summary>
        /// Constructor. Initialise a new instance
        /// </summary>
        /// <param name="databaseFolderLocation">Database folder location</param>
        /// <param name="dataFolderLocation">Data folder location</param>
        /// <param name="tempFolderLocation">Temp folder location</param>
        /// <param name="updateServerAddress">Update server hostname</param>
        /// <param name="port">Port</param>
        /// <param name="userName">Username</param>
        /// <param name="password">Password</param>
        /// <param name="bypassProxy">If true, the underlying HttpClient will ignore any system proxy.</param>
        /// <param name="serverConfigPath">Path to the server configuration file</param>
        /// <param name="scheduledUpdateStartTime">Schedule update starttime</param>
        /// <param name="scheduledUpdateEndTime">Schedule update endtime</param>
        public UpdateFacade(string databaseFolderLocation,
                            string dataFolderLocation,
                            string tempFolderLocation,
                            string updateServerAddress,
                            uint? port,
                            string userName,
                            string password,
                            bool bypassProxy,
                            string serverConfigPath,
                            TimeSpan scheduledUpdateStartTime,
                            TimeSpan scheduledUpdateEndTime,
                            bool isUpdateRunning)
        {
            _logger.LogInformation("Initialising new instance");

            // This value is captured once per instance. DoesCurrentTimeFitInToScheduleWindow
            // compares this snapshot, not the clock at call time, so an instance that lives a long
            // time keeps judging the schedule window by the moment it was built.
            _currentExecutionTime = DateTime.Now;

            // The three folders are mandatory because the download, extraction and install steps
            // build paths from them. A null value fails here with the parameter's name instead of
            // failing later inside Path.Combine.
            _databaseFolderLocation = databaseFolderLocation ?? throw new ArgumentNullException(nameof(databaseFolderLocation));
            _dataFolderLocation = dataFolderLocation ?? throw new ArgumentNullException(nameof(dataFolderLocation));
            _tempFolderLocation = tempFolderLocation ?? throw new ArgumentNullException(nameof(tempFolderLocation));

            _updateServerAddress = updateServerAddress;
            _updateServerPort = port;
            _updateServerUsername = userName;
            _updateServerPassword = password;
            _bypassProxy = bypassProxy;
            // The config path is passed to both server calls in IsNewDBAvailableAsync: the update
            // check and the data config retrieval.
            _configPath = serverConfigPath;
            _scheduledUpdateStartTime = scheduledUpdateStartTime;
            _scheduledUpdateEndTime = scheduledUpdateEndTime;
            // When true, RunUpdateAsync returns UpdateAlreadyStarted without contacting the server
            // or touching any files.
            _isUpdateRunning = isUpdateRunning;

            // The current database is looked up inside the data folder, not the database folder.
            // IsNewDBAvailableAsync throws FileNotFoundException if the file is not there.
            _dbPath = Path.Combine(_dataFolderLocation, "norlato.sqlite");

            _localDownloadedFiles = new List<string>();


            _logger.LogInformation($"Database location: {_databaseFolderLocation:G}");
            _logger.LogInformation($"Data location: {_dataFolderLocation:G}");
            _logger.LogInformation($"Temp location: {_tempFolderLocation:G}");
            _logger.LogInformation($"Update server address: {_updateServerAddress:G}");
            _logger.LogInformation($"Bypass proxy: {_bypassProxy:G}");
            _logger.LogInformation($"Config-path: {_configPath:G}");
            _logger.LogInformation($"Scheduled update starttime: {_scheduledUpdateStartTime.ToString()}");
            _logger.LogInformation($"Scheduled update endtime: {_scheduledUpdateEndTime.ToString()}");
            _logger.LogInformation($"Is currently a update running: {_isUpdateRunning:G}");
        }


        /// <summary>
        /// Constructor. Initialise a new instance
        /// </summary>
        /// <param name="databaseFolderLocation">Database folder location</param>
        /// <param name="dataFolderLocation">Data folder location</param>
        /// <param name="tempFolderLocation">Temp folder location</param>
        /// <param name="updateServiceUri">Update service URI</param>
        /// <param name="updateServiceApiVersion">Update service API version</param>
        /// <param name="userName">Username</param>
        /// <param name="password">Password</param>
        /// <param name="bypassProxy">If true, the underlying HttpClient will ignore any system proxy.</param>
        /// <param name="scheduledUpdateStartTime">Schedule update starttime</param>
        /// <param name="scheduledUpdateEndTime">Schedule update endtime</param>
        public UpdateFacade(string databaseFolderLocation,
                            string dataFolderLocation,
                            string tempFolderLocation,
                            string updateServiceUri,
                            string updateServiceApiVersion,
                            string userName,
                            string password,
                            bool bypassProxy,
                            TimeSpan scheduledUpdateStartTime,
                            TimeSpan scheduledUpdateEndTime,
                            bool isUpdateRunning)
        {
            _logger.LogInformation("Initialising new instance");

            _currentExecutionTime = DateTime.Now;

            _databaseFolderLocation = databaseFolderLocation ?? throw new ArgumentNullException(nameof(databaseFolderLocation));
            _dataFolderLocation = dataFolderLocation ?? throw new ArgumentNullException(nameof(dataFolderLocation));
            _tempFolderLocation = tempFolderLocation ?? throw new ArgumentNullException(nameof(tempFolderLocation));

            // This constructor fills the service URI, API version and service credentials, which
            // are exposed through the UpdateService properties. It does not set the server
            // address, port, server credentials or config path.
            _updateServiceUri = updateServiceUri;
            _updateServiceApiVersion = updateServiceApiVersion;
            _updateServiceUsername = userName;
            _updateServicePassword = password;
            _bypassProxy = bypassProxy;
            _scheduledUpdateStartTime = scheduledUpdateStartTime;
            _scheduledUpdateEndTime = scheduledUpdateEndTime;
            _isUpdateRunning = isUpdateRunning;

            // The database location follows the same rule as in the other folder-based
            // constructor: norlato.sqlite inside the data folder.
            _dbPath = Path.Combine(_dataFolderLocation, "norlato.sqlite");

            _localDownloadedFiles = new List<string>();

            _logger.LogInformation($"Database location: {_databaseFolderLocation:G}");
            _logger.LogInformation($"Data location: {_dataFolderLocation:G}");
            _logger.LogInformation($"Temp location: {_tempFolderLocation:G}");
            _logger.LogInformation($"Update server address: {_updateServerAddress:G}");
            _logger.LogInformation($"Bypass proxy: {_bypassProxy:G}");
            _logger.LogInformation($"Config-path: {_configPath:G}");
            _logger.LogInformation($"Scheduled update starttime: {_scheduledUpdateStartTime.ToString()}");
            _logger.LogInformation($"Scheduled update endtime: {_scheduledUpdateEndTime.ToString()}");
            _logger.LogInformation($"Is currently a update running: {_isUpdateRunning:G}");
        } 
        #endregion

        #region propreties

        /// <summary>
        /// Update Server Address
        /// </summary>
        public string UpdateServerAddress
        {
            get
            {
                // The port is appended after a colon. For example, address A with port 8080 gives
                // "A:8080". A null port gives "A:" with nothing after the colon, because
                // interpolating a null nullable value yields an empty string.
                return $"{_updateServerAddress}:{_updateServerPort}";
            }
        }

        /// <summary>
        /// Update service URI
        /// </summary>
        public string UpdateServiceUri
        {
            get
            {
                return _updateServiceUri;
            }
        }

        /// <summary>
        /// Update service API version
        /// </summary>
        public string UpdateServiceApiVersion
        {
            get
            {
                return _updateServiceApiVersion;
            }
        }

        /// <summary>
        /// Username for Update Server
        /// </summary>
        public string Username
        {
            get
            {
                return _updateServerUsername;
            }
        }

        /// <summary>
        /// Update service username
        /// </summary>
        public string UpdateServiceUsername
        {
            get
            {
                return _updateServiceUsername;
            }
        }

        /// <summary>
        /// Password for Update Server
        /// </summary>
        public string Password
        {
            get
            {
                return _updateServerPassword;
            }
        }

        /// <summary>
        /// Update service password
        /// </summary>
        public string UpdateServicePassword
        {
            get
            {
                return _updateServicePassword;
            }
        }


        /// <summary>
        /// Latest dbversion
        /// </summary>
        public string LatestDBVersion
        {
            get
            {
                // This is null until IsNewDBAvailableAsync has stored a data config. The
                // null-conditional operator keeps the property from throwing before then, and
                // SelectionFile and UpdateListFile then contain an empty version.
                return _dbDataConfig?.LatestDatabase;
            }
        }

        /// <summary>
        /// Data release version
        /// </summary>
        public string DataReleaseVersion
        {
            get
            {
                // This is null until a data config has been retrieved, just like LatestDBVersion.
                // It forms the release segment of DownloadUrlDataPath.
                return _dbDataConfig?.DataRelease;
            }
        }


        /// <summary>
        /// Download root folder
        /// </summary>
        public string DownloadRootFolder
        {
            get
            {
                // This fixed folder segment is shared by DownloadUrlDataPath and
                // UpdateServerUrlRoot, so every download URL built in this class passes through
                // it.
                return "QUALARAUpdates";
            }
        }

        /// <summary>
        /// Path to the Databaseupdate
        /// </summary>
        public string DownloadUrlDataPath
        {
            get
            {
                // Example: with UpdateServerAddress "A:8080", data release R and latest database
                // L, this gives "A:8080/QUALARAUpdates/R/L". Before the data config is loaded,
                // both trailing segments are empty and the result ends in "QUALARAUpdates//".
                return $"{UpdateServerAddress}/{DownloadRootFolder}/{DataReleaseVersion}/{LatestDBVersion}";
            }
        }


        /// <summary>
        /// Update server url root
        /// </summary>
        public string UpdateServerUrlRoot
        {
            get
            {
                // This root is used for the per-release vehicle file URLs and info file URLs built
                // in GatherUpdateFiles, for example "A:8080/QUALARAUpdates".
                return $"{UpdateServerAddress}/" + DownloadRootFolder;
            }
        }


        /// <summary>
        /// Flag if mobile data can be used
        /// </summary>
        public bool AllowMobileData
        {
            get
            {
                return _allowMobileData;
            }
        }


        /// <summary>
        /// Latest database without extension
        /// </summary>
        public string SelectionFile
        {
            get
            {
                // For latest database L, this gives "norlato_L.zip". RunUpdateAsync downloads that
                // archive, looks for it in the temp folder under this exact name, and extracts the
                // new database from it.
                return "norlato_" + LatestDBVersion + ".zip";
            }
        }

        /// <summary>
        /// Updatelist file
        /// </summary>
        public string UpdateListFile
        {
            get
            {
                // Example: latest database L gives "update_list_L.xml". GatherUpdateFiles uses the
                // same naming pattern to decide which older info files are still missing from the
                // data folder.
                return "update_list_" + LatestDBVersion + ".xml";
            }   
        }
        
        /// <summary>
        /// Scheduled StarttTme
        /// </summary>
        public TimeSpan ScheduledStartTime
        {
            get
            {
                return _scheduledUpdateStartTime;
            }
        }

        /// <summary>
        /// ScheduledEndTime
        /// </summary>
        public TimeSpan ScheduledEndTime
        {
            get
            {
                return _scheduledUpdateEndTime;
            }
        }

        /// <summary>
        /// IsInstallingUpdate
        /// </summary>
        public bool IsInstallingUpdate
        {
            get
            {
                // The backing field is volatile, so a thread polling this property while
                // InstallUpdate runs on another thread sees the flag change. It is true only while
                // InstallUpdate is copying files.
                return _isInstallingUpdate;
            }
        }

        /// <summary>
        /// IsUpdateRunning
        /// </summary>
        public bool IsUpdateRunning
        {
            get
            {
                // This only reflects the constructor argument. RunUpdateAsync reads it but never
                // sets it, so an instance does not mark its own run as started.
                return _isUpdateRunning;
            }
        }


        /// <summary>
        /// Temporary storage location
        /// </summary>
        protected string TempFolderLocation
        {
            get
            {
                return _tempFolderLocation;
            }
        }


        /// <summary>
        /// CurrentDBPath
        /// </summary>
        protected string CurrentDBPath
        {
            get
            {
                // For the folder-based constructors, this path is the data folder combined with
                // norlato.sqlite. GatherUpdateFiles compares this file against the freshly
                // extracted database.
                return _dbPath;
            }
        }


        /// <summary>
        /// DataFolderLocation
        /// </summary>
        protected string DataFolderLocation
        {
            get
            {
                return _dataFolderLocation;
            }
        }


        /// <summary>
        /// Local downloaded files
        /// </summary>
        protected IList<string> LocalDownloadFiles
        {
            get
            {
                // DownloadAsync appends to this list, and InstallUpdate and Cleanup iterate it.
                return _localDownloadedFiles;
            }
            set
            {
                // Assigning a new list replaces the one that DownloadAsync appends to. Assigning
                // null makes InstallUpdate and Cleanup skip downloaded files, because both check
                // for null first.
                _localDownloadedFiles = value;
            }
        }


        #endregion

        #region abstract methods

        /// <summary>
        /// Send notification
        /// </summary>
        /// <param name="title">Content title</param>
        /// <param name="message">Content text</param>
        protected abstract void SendNotification(string title, string message);

        /// <summary>
        /// OnUpdateStarted
        /// </summary>
        protected abstract void OnUpdateStarted();


        /// <summary>
        /// OnUpdateFinished
        /// </summary>
        protected abstract void OnUpdateFinished(UpdateResultInfo updateResultInfo);


        /// <summary>
        /// Get available free space on the drive where the database lives on.
        /// If there is an SD card available, the database is stored there.
        /// </summary>
        /// <returns></returns>
        protected abstract ulong? GetAvailableFreeSpace();
        #endregion

        #region methods

        /// <summary>
        /// Run QUALARA Update
        /// </summary>
        public virtual async Task<UpdateResult> RunUpdateAsync()
        {
            // updateResult starts as Undefined and is overwritten on every branch below. It ends
            // as UpdateSuccessful only when the update check, every download, the extraction, the
            // gathering step and the install have all completed.
            bool? isNewDBAvailable = false;
            string selectionlist = string.Empty;
            string updateList = string.Empty;
            string filePath = string.Empty;
            string pathToNewDb = string.Empty;
            UpdateResult updateResult = UpdateResult.Undefined;


            // A fresh result record is created per run. StopUpdate reads and updates this same
            // field, so a stop request always reports against the most recent run.
            _updateResultInfo = new UpdateResultInfo();

            try
            {
                _logger.LogInformation("Running update process");

                _updateResultInfo.StartTime = DateTime.Now;
                // This subclass hook is invoked before any check, so even a skipped run is
                // followed by an OnUpdateFinished call from the finally block below.
                OnUpdateStarted();


                // check if already a update process is running in background mode
                if (!_isUpdateRunning)
                {
                    // background mode not running
                    _logger.LogInformation("Currently no (background) data-update process is running");

                    
                    // check schedule time
                    if (DoesCurrentTimeFitInToScheduleWindow(_scheduledUpdateStartTime, _scheduledUpdateEndTime))
                    {
                        // fit in schedule window
                        // Check for updates
                        isNewDBAvailable = await IsNewDBAvailableAsync();
                        // The server check stores _databaseUpdateCheckResult and _dbDataConfig.
                        // LatestDBVersion, DataReleaseVersion and every URL property used below
                        // depend on those two fields being set.
                        _logger.LogInformation($"Is new database-update available: {isNewDBAvailable.Value:G}");



                        if (isNewDBAvailable != null && isNewDBAvailable.Value)
                        {
                            // The result is set to failed before any download starts. Any branch
                            // below that falls through without reaching the install therefore
                            // reports UpdateFailed instead of Undefined.
                            updateResult = UpdateResult.UpdateFailed;
                            // there is an update available
                            selectionlist = DownloadUrlDataPath + "/" + SelectionFile;
                            // Example: with DownloadUrlDataPath "A:8080/QUALARAUpdates/R/L", the
                            // two URLs end in "/norlato_L.zip" and "/update_list_L.xml".
                            updateList = DownloadUrlDataPath + "/" + UpdateListFile;

                            // define files to download in advance
                            string[] updateFilesUrls = { selectionlist, updateList };

                            // Both URLs are fetched into the temp folder and recorded in
                            // _localDownloadedFiles. The && operator short-circuits, so no
                            // download starts when the size check returns false, and a false
                            // download result skips extraction.
                            if (await DoesUpdateFitOnDevice(updateFilesUrls) && await DownloadAsync(_tempFolderLocation, updateFilesUrls))
                            {
                                // retrieve partial db
                                pathToNewDb = Path.Combine(_tempFolderLocation, SelectionFile);
                                // DownloadAsync records each file as the last URL segment inside
                                // the temp folder, so this path names the archive that was just
                                // fetched. If the file is absent, the run ends as UpdateFailed.
                                if (File.Exists(pathToNewDb))
                                {
                                    // Extraction stores its output paths in _extractedFiles, which
                                    // InstallUpdate later copies and Cleanup deletes. The archive
                                    // must contain norlato.sqlite, because the gathering step
                                    // opens that file next.
                                    ExtractArchive(pathToNewDb, _tempFolderLocation);
                                    filePath = Path.Combine(_tempFolderLocation, "norlato.sqlite");


                                    //gather files to download
                                    string[]? gatheredFilesToDownload = await GatherUpdateFiles(_dbPath, filePath, this.DataFolderLocation);
                                    // An empty list means no vehicle files changed, so the new
                                    // database is installed without a further download.
                                    if (gatheredFilesToDownload != null &&
                                        (gatheredFilesToDownload.Length == 0 ||
                                         (await DoesUpdateFitOnDevice(gatheredFilesToDownload) &&
                                          await DownloadAsync(_tempFolderLocation, gatheredFilesToDownload))))
                                    {
                                        // Install updates
                                        InstallUpdate(this.DataFolderLocation);
                                        // This line is reached only after InstallUpdate returns.
                                        // InstallUpdate rethrows copy errors, and the outer catch
                                        // turns them into UpdateFailed.
                                        updateResult = UpdateResult.UpdateSuccessful;

                                        // The notification text comes from localized labels, with
                                        // the latest database version inserted into the format
                                        // string.
                                        SendNotification(Labels.DATABASE_UPDATED, string.Format(Labels.DOWNLOADED_INSTALLED_LATEST_DB, LatestDBVersion));
                                    }
                                }
                            }
                        }
                        else
                        {
                            // This is also reached when the server check failed and returned
                            // false, so a failed check is reported as NoUpdateAvailable rather
                            // than as UpdateFailed.
                            updateResult = UpdateResult.NoUpdateAvailable;
                        }
                    }
                    else
                    {
                        // not fit into scheduler
                        updateResult = UpdateResult.NotFitIntoScheduleWindow;
                    }
                }
                else
                {
                    _logger.LogInformation("Currently a (background) data-update process is already running");

                    // No cleanup work exists on this path, but the finally block still runs
                    // Cleanup and raises OnUpdateFinished with this status.
                    updateResult = UpdateResult.UpdateAlreadyStarted;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the checks, extraction, gathering or install ends the run as
                // UpdateFailed. The inner exception, when present, is logged as a separate entry.
                _logger.LogError(ex, ex.Message);
                if (ex.InnerException != null)
                {
                    _logger.LogError(ex.InnerException, ex.InnerException.Message);
                }

                updateResult = UpdateResult.UpdateFailed;
            }
            finally
            {
                try
                {
                    // Cleanup runs on every path, including success, so downloaded and extracted
                    // temp files are removed after each run. An exception escaping Cleanup
                    // downgrades even a successful run to UpdateFailed.
                    Cleanup();
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, ex.Message);
                    if (ex.InnerException != null)
                    {
                        _logger.LogError(ex.InnerException, ex.InnerException.Message);
                    }

                    updateResult = UpdateResult.UpdateFailed;
                }
                finally
                {
                    // The nested finally completes the result record and raises OnUpdateFinished
                    // even when Cleanup throws.
                    _updateResultInfo.EndTime = DateTime.Now;
                    _updateResultInfo.UpdateResultStatus = updateResult; 
                    OnUpdateFinished(_updateResultInfo);
                }
            }

            return updateResult;
        }

        /// <summary>
        /// Check if a new database update is available
        /// </summary>
        /// <returns>true if new db is available</returns>
        public virtual async Task<bool> IsNewDBAvailableAsync()
        {
            // A new token source per check replaces any earlier one. StopUpdate then cancels this
            // check and the downloads that reuse the same source through DownloadAsync.
            _cancellationTokenSource = new CancellationTokenSource();

            string latestDbVersion = string.Empty;
            // The local database is opened read-only, because this method only reads its current
            // version.
            bool isDbReadonly = true;

            _logger.LogInformation("Check if a new database update is available");
            // A missing local database is thrown rather than logged. Inside RunUpdateAsync, this
            // ends the run as UpdateFailed.
            if (!File.Exists(_dbPath))
            {
                throw new FileNotFoundException("File not found", _dbPath);
            }

            _logger.LogInformation("Retrieve database-version");
            ICRSDataAccessFactory qualaraDataAccessFactory = new QUALARADataAccessFactory();
            // The factory result is cast with as, so an implementation that is not
            // ILocalQUALARADataAccess yields null instead of an InvalidCastException.
            var qualaraDataAccess = qualaraDataAccessFactory.Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;

            qualaraDataAccess?.Initialise(_dbPath, "", isDbReadonly);
            // The server compares this current version string to decide whether a newer database
            // exists.
            latestDbVersion = await qualaraDataAccess.GetCurrentDatabaseVersion().ConfigureAwait(false);

            // A blank version skips the server entirely and falls through to the final return of
            // false.
            if (!string.IsNullOrWhiteSpace(latestDbVersion))
            {
                _logger.LogInformation($"Retrieved database-version: {latestDbVersion:G}");

                
                var clientBuilder = new DrasaZoClientBuilder();
                // The client is built from the direct server fields and the proxy flag. The using
                // block disposes it after both server calls, whether they succeed or fail.
                var downloadClient = clientBuilder.SetDownloadServer(_updateServerAddress, _updateServerPort, _updateServerUsername, _updateServerPassword)
                                                  .SetBypassSystemProxy(_bypassProxy)
                                                  .Build();

                using (downloadClient)
                {
                    _logger.LogInformation("Check for available database updates");
                    try
                    {
                        // Both calls pass the same config path and token. If the first call
                        // throws, the second is skipped and _dbDataConfig keeps whatever value it
                        // held before.
                        IDatabaseUpdateCheckResult dbUpdateResult = await downloadClient.Database.CheckAvailableDatabaseUpdates(latestDbVersion, 
                                                                                                                                 _configPath, 
                                                                                                                                 _cancellationTokenSource.Token)
                                                                                                                                 .ConfigureAwait(false);
                        // The result is stored for later steps: GatherUpdateFiles reads its
                        // InitialDataFile and DatabaseInfoFile.
                        _databaseUpdateCheckResult = dbUpdateResult;

                        _logger.LogInformation("Successfully retrieved database check result");


                        IDataConfig dataConfig = await downloadClient.Database.RetrieveDatabaseConfigFile(_configPath, _cancellationTokenSource.Token)
                                                                              .ConfigureAwait(false);
                        // This config supplies LatestDatabase and DataRelease, which name the
                        // downloaded archive and the update list and build DownloadUrlDataPath.
                        _dbDataConfig = dataConfig;

                        _logger.LogInformation("Successfully retrieved dataconfig");
                    }
                    catch (DownloadBadRequestException ex)
                    {
                        // Each exception type, including cancellation through the general handler,
                        // is only logged and never propagated. Execution continues to the check of
                        // the stored result below.
                        _logger.LogError(ex, ex.Message);
                        if (ex.InnerException != null)
                        {
                            _logger.LogError(ex.InnerException.Message);
                        }
                    }
                    catch (DownloadRangeNotSatisfiableException ex)
                    {
                        _logger.LogError(ex, ex.Message);
                        if (ex.InnerException != null)
                        {
                            _logger.LogError(ex.InnerException.Message);
                        }
                    }
                    catch (DownloadResourceNotFoundException ex)
                    {
                        _logger.LogError(ex, ex.Message);
                        if (ex.InnerException != null)
                        {
                            _logger.LogError(ex.InnerException.Message);
                        }
                    }
                    catch (DownloadServerErrorException ex)
                    {
                        _logger.LogError(ex, ex.Message);
                        if (ex.InnerException != null)
                        {
                            _logger.LogError(ex.InnerException.Message);
                        }
                    }
                    catch (DownloadException ex)
                    {
                        _logger.LogError(ex, ex.Message);
                        if (ex.InnerException != null)
                        {
                            _logger.LogError(ex.InnerException.Message);
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError(ex, ex.Message);
                        if (ex.InnerException != null)
                        {
                            _logger.LogError(ex.InnerException.Message);
                        }
                    }

                    

                    // This reads the field, not a local result. If the calls above fail on an
                    // instance that has checked before, the earlier check result is returned.
                    if (_databaseUpdateCheckResult != null)
                    {
                        return _databaseUpdateCheckResult.UpdateAvailable;
                    }
                }
            }
            else
            {
                _logger.LogError("Could not determine database-version. Stop excuting");
            }

            // This is reached when the version is blank or no check result is stored. Callers
            // receive the same false as for "no update available".
            _logger.LogWarning("Check for database-update failed");
            return false;
        }

        /// <summary>
        /// Stop the update process
        /// </summary>
        public virtual void StopUpdate()
        {
            // This may be called while RunUpdateAsync is awaiting. Cancelling signals the token
            // that was passed to the server check and the download calls.
            _logger.LogInformation("Cancelling background update process");

            if (_cancellationTokenSource != null)
            {
                _cancellationTokenSource.Cancel();
            }
            // Cleanup runs immediately, so temp files can be deleted while RunUpdateAsync is still
            // between steps. RunUpdateAsync's own finally runs Cleanup again, and that second pass
            // skips paths that no longer exist.
            Cleanup();

            // The result record is null before the first RunUpdateAsync call, in which case
            // OnUpdateFinished below receives null.
            if (_updateResultInfo != null)
            {
                _updateResultInfo.EndTime = DateTime.Now;
                _updateResultInfo.UpdateResultStatus = UpdateResult.UpdateCancelledByUser;
            }

            // If a run is still in progress, RunUpdateAsync later raises OnUpdateFinished again
            // and writes its own status onto the same record, replacing UpdateCancelledByUser.
            OnUpdateFinished(_updateResultInfo);
        }


        /// <summary>
        /// Start download of file(s) based on the given IDownloadBackgroundTask
        /// </summary>
        /// <param name="task"></param>
        protected async Task DownloadAsync(IDownloadBackgroundTask task)
        {
            // This is a thin wrapper: completion and errors are whatever the task's Start
            // produces. Nothing is recorded in _localDownloadedFiles, so Cleanup does not know
            // about these files.
            await task.Start();
        }


        /// <summary>
        /// Start download file(s) from the given url's
        /// </summary>
        /// <param name="downloadFolder">Path to the folder where the files are located</param>
        /// <param name="urls">File url's to download</param>
        /// <returns></returns>
        protected virtual async Task<bool> DownloadAsync(string downloadFolder, string[] urls)
        {
            // The token from IsNewDBAvailableAsync is reused when one exists, so StopUpdate can
            // cancel downloads too. A new source is created here only when downloads run without
            // an earlier check.
            _cancellationTokenSource ??= new CancellationTokenSource();
            // No handler is attached to this progress object, so the progress reports the client
            // makes are not observed here.
            var progress = new Progress<double>();
            DrasaZoClient? downloadClient = null;
            string tempFolder = downloadFolder;
            bool areAllFileDownloaded = false;
            
            _logger.LogInformation("Start download");

            // Argument errors throw instead of returning false. In RunUpdateAsync, the outer catch
            // then reports UpdateFailed.
            if (string.IsNullOrWhiteSpace(downloadFolder))
            {
                throw new ArgumentNullException(nameof(downloadFolder));
            }

            if (!Directory.Exists(downloadFolder))
            {
                throw new DirectoryNotFoundException("Directory not found: " + downloadFolder);
            }

            // A null or empty URL list returns false, so callers treat "nothing to download" as a
            // failure. RunUpdateAsync avoids this case by checking for an empty gathered list
            // before calling.
            if (urls == null || urls.Length == 0)
            {
                // nothing to download
                _logger.LogWarning("Nothing to download");
                return areAllFileDownloaded;
            }

            if (urls.Length >= 1)
            {
                try
                {
                    var clientBuilder = new DrasaZoClientBuilder();
                    downloadClient = clientBuilder.SetDownloadServer(_updateServerAddress, _updateServerPort, _updateServerUsername, _updateServerPassword)
                                                       .SetBypassSystemProxy(_bypassProxy)
                                                       .Build();

                    _logger.LogInformation($"Download {urls.Length:d} file(s)");
                    foreach (var url in urls)
                    {
                        //add to LocalDownloadFiles
                        var saveFilePath = Path.Combine(tempFolder, Path.GetFileName(url));
                        // Each path is recorded before its download starts, so a file that fails
                        // mid-transfer is still listed and removed by Cleanup. Files finished
                        // before a later failure also stay listed.
                        _localDownloadedFiles.Add(saveFilePath);

                        // Files download one at a time in URL order. The first exception leaves
                        // the loop, so later URLs are not fetched and the method returns false.
                        await downloadClient.Data.DownloadDataAsync(url, tempFolder, _cancellationTokenSource.Token, progress); 
                    }

                    // loop is finished so all files have been downloaded
                    areAllFileDownloaded = true;

                    _logger.LogInformation("All downloads are finished");
                }
                catch (DownloadBadRequestException ex)
                {
                    // As in IsNewDBAvailableAsync, each exception type is logged and swallowed,
                    // cancellation included. Failures surface only as the false return value.
                    _logger.LogError(ex, ex.Message);
                    if (ex.InnerException != null)
                    {
                        _logger.LogError(ex.InnerException.Message);
                    }
                }
                catch (DownloadRangeNotSatisfiableException ex)
                {
                    _logger.LogError(ex, ex.Message);
                    if (ex.InnerException != null)
                    {
                        _logger.LogError(ex.InnerException.Message);
                    }
                }
                catch (DownloadResourceNotFoundException ex)
                {
                    _logger.LogError(ex, ex.Message);
                    if (ex.InnerException != null)
                    {
                        _logger.LogError(ex.InnerException.Message);
                    }
                }
                catch (DownloadServerErrorException ex)
                {
                    _logger.LogError(ex, ex.Message);
                    if (ex.InnerException != null)
                    {
                        _logger.LogError(ex.InnerException.Message);
                    }
                }
                catch (DownloadException ex)
                {
                    _logger.LogError(ex, ex.Message);
                    if (ex.InnerException != null)
                    {
                        _logger.LogError(ex.InnerException.Message);
                    }
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, ex.Message);
                    if (ex.InnerException != null)
                    {
                        _logger.LogError(ex.InnerException.Message);
                    }
                }
                finally
                {
                    // The client is disposed on both success and failure. It may be null here if
                    // building it threw.
                    downloadClient?.Dispose();
                }
            }
            return areAllFileDownloaded;
        }


        /// <summary>
        /// Gather files to download
        /// </summary>
        /// <param name="currentDBPath"></param>
        /// <param name="updateDBPath"></param>
        /// <param name="dataPath"></param>
        /// <returns></returns>
        protected virtual async Task<string[]?> GatherUpdateFiles(string currentDBPath, string updateDBPath, string dataPath)
        {
            // Opens the current and the new database read-only, compares their vehicle graphic
            // lists, and returns the URLs still to fetch: either the single initial data file, or
            // the new and changed vehicle files plus any missing info files. It returns null when
            // either vehicle list is missing or empty, which RunUpdateAsync treats as failure. An
            // empty array means the vehicle lists differ in nothing that needs downloading.
            ResultSet<VersionHistory> versionHistories = null;

            // Files
            IEnumerable<VehicleGraphic> vehiclesFiles = null;
            IEnumerable<VehicleGraphic> updateFiles = null; // we just need updated versionnumber from the norlato
            IEnumerable<VehicleGraphic> newQualaraFile = null;
            IEnumerable<VehicleGraphic> updatedQualaraFile = null;
            IEnumerable<DatabaseUpdateFile> newQualaraFiles = null;
            IEnumerable<DatabaseUpdateFile> updatedQualaraFiles = null;

            ICRSDataAccessFactory qualaraDataAccessFactory = null;
            VehicleGraphicComparer qualaraFileComparer = null;
            List<IFile> totalFilesToDownload = new List<IFile>();
            string[]? allFilesToDownload = null;

            bool isDbReadonly = true;

            _logger.LogInformation("Gather update file(s) to download");
            // The argument and file checks all throw before any database is opened. The update
            // path is the norlato.sqlite extracted from the downloaded archive.
            if (string.IsNullOrWhiteSpace(currentDBPath))
            {
                throw new ArgumentNullException(nameof(currentDBPath));
            }

            if (string.IsNullOrWhiteSpace(updateDBPath))
            {
                throw new ArgumentNullException(nameof(updateDBPath));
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
                throw new DirectoryNotFoundException($"Directory not found {dataPath:G}");
            }

            try
            {
                qualaraDataAccessFactory = new QUALARADataAccessFactory();
                var currentDBDataAccess = qualaraDataAccessFactory.Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;
                var updateDBDataAccess = qualaraDataAccessFactory.Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;

                // Both databases are opened read-only, because this method only queries them.
                currentDBDataAccess?.Initialise(currentDBPath, "", isDbReadonly);
                updateDBDataAccess?.Initialise(updateDBPath, "", isDbReadonly);


                _logger.LogInformation("Get current vehicle filelist");
                var vehiclesFilesResultSet =  await currentDBDataAccess.GetVehicleFileList();
                vehiclesFiles = vehiclesFilesResultSet;

                _logger.LogInformation("Get update vehicle filelist");
                var updateFilesResultSet = await updateDBDataAccess.GetVehicleFileList();
                updateFiles = updateFilesResultSet;

                // The version history is read from the new database. Its labels are matched
                // against update package names further below.
                versionHistories = await updateDBDataAccess.GetVersionHistory();


                // Count() enumerates each list. With an empty current or update list, the whole
                // comparison is skipped and null is returned.
                if (vehiclesFiles != null && vehiclesFiles.Count() > 0 && updateFiles != null && updateFiles.Count() > 0)
                {
                    /*
                     * intersect = same vehicles in current database and update database (also same versionnumber)
                     * updateFilesExceptIntersect = vehicles of the update database which differ from the current database
                     * modFiles = vehicles of the current database which differ from the update database
                     */

                    _logger.LogInformation("Compare vehicles");

                    qualaraFileComparer = new VehicleGraphicComparer();
                    // intersect, updateFilesExceptIntersect and modFiles are lazy LINQ queries.
                    // They are re-evaluated each time they are counted or enumerated below, and
                    // equality for all three comes from VehicleGraphicComparer.
                    var intersect = updateFiles.Intersect(vehiclesFiles, qualaraFileComparer);
                    var updateFilesExceptIntersect = updateFiles.Except(intersect, qualaraFileComparer);
                    var modFiles = vehiclesFiles.Except(intersect, qualaraFileComparer);


                    int countIntersect = intersect.Count();
                    int countUpdateFilesExceptIntersect = updateFilesExceptIntersect.Count();

                    // The method falls back to the full initial data file when no entry matches or
                    // when more entries differ than Constants.MAX_UPDATE_DOWNLOAD allows. For a
                    // limit of N, N differing entries still use per-file downloads and N + 1
                    // switch to the full file.
                    if (countIntersect == 0 || countUpdateFilesExceptIntersect > Constants.MAX_UPDATE_DOWNLOAD)
                    {
                        // download complete intial database
                        string initialDataFile = _databaseUpdateCheckResult.InitialDataFile.Url;

                        // The stored URL is prefixed in place on the shared check result. For
                        // example, "R/init.zip" becomes "A:8080/R/init.zip".
                        _databaseUpdateCheckResult.InitialDataFile.Url = $"{UpdateServerAddress}/" + initialDataFile;


                        totalFilesToDownload.Add(_databaseUpdateCheckResult.InitialDataFile);
                    }
                    else
                    {
                        // check only updated vehicle files
                        newQualaraFile = updateFilesExceptIntersect.Where(t => modFiles.Select(m => m.VehicleGraphicVehicleFileNr)
                                                                                   .Where(vfnr => vfnr == t.VehicleGraphicVehicleFileNr)
                                                                                   .Count() <= 0);
                        // Changed entries whose file number is absent from modFiles are treated as
                        // new, and the rest as updated. Example: with current {7 v1, 8 v1} and new
                        // {7 v2, 8 v1, 9 v1}, where the comparer treats different versions as
                        // unequal, the intersection is {8}. Then 9 is new and 7 is updated.
                        updatedQualaraFile = updateFilesExceptIntersect.Except(newQualaraFile, qualaraFileComparer);

                        // convert
                        if (newQualaraFile != null)
                        {
                            // Example: file number 7, release R, package P and version 2 give file
                            // "7.mpfz", name "7 : v2" and URL "<UpdateServerUrlRoot>/R/P/7.mpfz".
                            newQualaraFiles = newQualaraFile.Select(n => new DatabaseUpdateFile
                            {
                                FileName = $"{n.VehicleGraphicVehicleFileNr}.mpfz",
                                Version = n.VehicleGraphicUpdVersion,
                                Name = $"{n.VehicleGraphicVehicleFileNr} : v{n.VehicleGraphicUpdVersion}",
                                Url = $"{UpdateServerUrlRoot}/{n.VehicleGraphicRelease}/{n.VehicleGraphicUpdPackage}/{n.VehicleGraphicVehicleFileNr}.mpfz",
                                Status = DatabaseUpdateFileStatus.NEW

                            });
                        }

                        if (updatedQualaraFile != null)
                        {
                            // Updated files have the same shape as new files and differ only in
                            // their UPDATED status.
                            updatedQualaraFiles = updatedQualaraFile.Select(u => new DatabaseUpdateFile
                            {
                                FileName = $"{u.VehicleGraphicVehicleFileNr}.mpfz",
                                Version = u.VehicleGraphicUpdVersion,
                                Name = $"{u.VehicleGraphicVehicleFileNr} : v{u.VehicleGraphicUpdVersion}",
                                Url = $"{UpdateServerUrlRoot}/{u.VehicleGraphicRelease}/{u.VehicleGraphicUpdPackage}/{u.VehicleGraphicVehicleFileNr}.mpfz",
                                Status = DatabaseUpdateFileStatus.UPDATED
                            });
                        }


                        // The lazy projections are enumerated once by Count() and again by
                        // AddRange, which re-runs the comparisons each time.
                        if (newQualaraFiles != null && newQualaraFiles.Count() >= 1)
                        {
                            _logger.LogInformation($"Number of new vehicle files: {newQualaraFiles.Count():d}");
                            totalFilesToDownload.AddRange(newQualaraFiles);
                        }


                        if (updatedQualaraFiles != null && updatedQualaraFiles.Count() >= 1)
                        {
                            _logger.LogInformation($"Number of updated vehicle files: {updatedQualaraFiles.Count():d}");
                            totalFilesToDownload.AddRange(updatedQualaraFiles);
                        }
                    }


                    // Fetch only the needed update info files
                    string releaseNr = string.Empty;
                    string fileName = string.Empty;
                    string tempDownloadVehicleInfoFile = string.Empty;

                    // Missing info files are considered only when the new database has at least
                    // five history entries. The five entries with the highest Id are then checked.
                    if (versionHistories != null && versionHistories.Count >= 5)
                    {
                        _logger.LogInformation("Checking for missing update info files");

                        // The info file already supplied by the check result is excluded below by
                        // a substring test on its name. Without that info file, no extra info
                        // files are added.
                        if (_databaseUpdateCheckResult.DatabaseInfoFile != null)
                        {
                            // gather all downloaded infoFile
                            tempDownloadVehicleInfoFile = _databaseUpdateCheckResult.DatabaseInfoFile.Name;


                            // FindBest Five Updates
                            var versionHistoryBestFive = versionHistories.OrderByDescending(vh => vh.Id).Take(5);
                            if (versionHistoryBestFive != null && versionHistoryBestFive.Count() >= 1)
                            {
                                foreach (var item in versionHistoryBestFive)
                                {
                                    // get vehiclegraphic and inor the infofilelabel
                                    VehicleGraphic vgInfoFile = updateFilesExceptIntersect.Select(g => new VehicleGraphic
                                                                                          {
                                                                                              VehicleGraphicRelease = g.VehicleGraphicRelease,
                                                                                              VehicleGraphicUpdPackage = g.VehicleGraphicUpdPackage
                                                                                          })
                                                                                          .Where(a => a.VehicleGraphicUpdPackage == item.Label)
                                                                                          .Distinct()
                                                                                          .FirstOrDefault();

                                    // A history label matches when some changed vehicle entry has
                                    // that label as its update package. That entry's release then
                                    // forms the URL, and labels with no changed vehicle are
                                    // skipped.
                                    if (vgInfoFile != null)
                                    {
                                        releaseNr = vgInfoFile.VehicleGraphicRelease;

                                        // is file already in the data folder?
                                        if (!File.Exists(Path.Combine(dataPath, $"update_list_{item.Label}.xml")))
                                        {
                                            // IndexOf is a substring test, so the label counts as
                                            // already supplied whenever it occurs anywhere in the
                                            // name of the check result's info file.
                                            if (tempDownloadVehicleInfoFile.IndexOf(item.Label) < 0)
                                            {
                                                fileName = $"update_list_{item.Label}.xml";

                                                _logger.LogInformation($"Missing info file: {fileName:G}");
                                                var f = new DatabaseInfoFile
                                                {
                                                    FileName = fileName,
                                                    Name = fileName,
                                                    Url = $"{UpdateServerUrlRoot}/{releaseNr}/{item.Label}/{fileName}"
                                                };

                                                // Example: label P in release R gives
                                                // "<UpdateServerUrlRoot>/R/P/update_list_P.xml",
                                                // saved as "update_list_P.xml".
                                                totalFilesToDownload.Add(f);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }


                    // The list is never null here, so this branch always projects to URLs. An
                    // empty list becomes an empty array, which RunUpdateAsync installs without
                    // downloading anything.
                    if (totalFilesToDownload != null)
                    {
                        allFilesToDownload = totalFilesToDownload.Select(f => f.Url).ToArray();
                        _logger.LogInformation($"Number of total vehicle files to download: {allFilesToDownload.Count():d}");
                    }
                    else
                    {
                        _logger.LogInformation($"Nothing to download");
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the download methods, this method rethrows errors after logging them, so
                // RunUpdateAsync reports UpdateFailed.
                _logger.LogError(ex, ex.Message);
                if (ex.InnerException != null)
                {
                    _logger.LogError(ex.InnerException.Message);
                }

                throw;
            }

            return allFilesToDownload;
        }


        /// <summary>
        /// Retrieve db-version of database at given path
        /// </summary>
        /// <param name="dbPath"></param>
        /// <returns>database version</returns>
        protected virtual async Task<string> GetDbVersionHistory(string dbPath)
        {
            // Returns the Label of the history entry with the highest Id. It returns an empty
            // string when there is no history or reading fails, and throws only for argument and
            // missing-file errors.
            ResultSet<VersionHistory> versionHistories = null;
            
            VersionHistory versionHistory = null;
            bool isDbReadonly = true;
            
            if (string.IsNullOrWhiteSpace(dbPath))
            {
                throw new ArgumentNullException(nameof(dbPath));
            }

            if (!File.Exists(dbPath))
            {
                throw new FileNotFoundException("File not found", dbPath);
            }

            try
            {
                ICRSDataAccessFactory qualaraDataAccessFactory = new QUALARADataAccessFactory();
                var dbQualaraDataAccess = qualaraDataAccessFactory.Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;

                dbQualaraDataAccess?.Initialise(dbPath, "", isDbReadonly);
                versionHistories = await dbQualaraDataAccess.GetVersionHistory();

                if (versionHistories != null && versionHistories.Count > 0)
                {
                    // Example: entries with Id 3, 9 and 5 yield the label of the entry with Id 9.
                    versionHistory = versionHistories.OrderByDescending(h => h.Id).Take(1).FirstOrDefault();
                    if (versionHistory != null)
                    {
                        return versionHistory.Label;
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, ex.Message);
                if (ex.InnerException != null)
                {
                    _logger.LogError(ex.InnerException.Message);
                }
            }

            return string.Empty;
        }


        /// <summary>
        /// Extract archive
        /// </summary>
        /// <param name="pathToArchive">Path to the archive</param>
        /// <param name="outputFolder">Output folder</param>
        protected virtual void ExtractArchive(string pathToArchive, string outputFolder)
        {
            _logger.LogInformation("Extract archive");

            // A failure to create the folder is only logged. Extraction is still attempted
            // afterwards.
            if (!Directory.Exists(outputFolder))
            {
                _logger.LogInformation($"Outputfolder {outputFolder:G} does not exist, create it first");
                try
                {
                    Directory.CreateDirectory(outputFolder);
                }

                catch (Exception ex)
                {
                    // need write access to target path, otherwise extract fails
                    _logger.LogError(ex, ex.Message);
                    if (ex.InnerException != null)
                    {
                        _logger.LogError(ex.InnerException.Message);
                    }
                }
            }

            // all directories exists
            var extractor = new Extract();
            // This replaces _extractedFiles, so only the most recent extraction is installed and
            // cleaned up.
            _extractedFiles = extractor.ExtractFromDataFile(pathToArchive, outputFolder);
        }

        /// <summary>
        /// Install update
        /// </summary>
        /// <param name="installFolder">Folder where the new database has to be placed</param>
        protected virtual void InstallUpdate(string installFolder)
        {
            _logger.LogInformation("Install updates");

            // Argument errors throw before the installing flag is raised, so IsInstallingUpdate
            // stays false for them.
            if (string.IsNullOrWhiteSpace(installFolder))
            {
                throw new ArgumentNullException(nameof(installFolder));
            }

            if (!Directory.Exists(installFolder))
            {
                throw new DirectoryNotFoundException($"Directory not found {installFolder:G}");
            }

            try
            {
                // The flag is set inside the try, so the finally block clears it even when a copy
                // or an extraction fails.
                _isInstallingUpdate = true;

                if (_localDownloadedFiles != null && _localDownloadedFiles.Count >= 1)
                {
                    // copy files from temp into the download folder
                    // qualara2 uses this method for db, release infos etc
                    foreach (var file in _localDownloadedFiles)
                    {
                        // Any downloaded path whose lowercase form contains "release" is extracted
                        // straight into the install folder instead of being copied. This test
                        // comes before the .zip test, so a release zip is extracted rather than
                        // skipped.
                        if (file.ToLower().Contains("release"))
                        {
                            // QUALARAUpdates.20220413111613742.Release.zip
                            // file belonging to .zip is stored and processed as .mpfz (normal vehicle file) and sotred within db
                            // package contains next level of directories which are not neccessary here -> direct extraction into the files db folder

                            var extractor = new Extract();
                            extractor.ExtractFromDataFile(file, installFolder);
                        }
                        else if (!file.EndsWith(".zip"))
                        {
                            // Unzip is done in ExtractArchive()
                            // Avoiding copying zip-files
                            try
                            {
                                // Other non-zip files, such as update lists and .mpfz vehicle
                                // files, are copied under their own file names, overwriting
                                // existing files.
                                var path = Path.Combine(installFolder, Path.GetFileName(file));
                                _logger.LogInformation($"Copy {file:G} to {path:G}");
                                File.Copy(file, path, true);
                            }
                            catch (Exception ex)
                            {
                                _logger.LogError(ex, ex.Message);
                                if (ex.InnerException != null)
                                {
                                    _logger.LogError(ex.InnerException.Message);
                                }
                                // One failed copy aborts the install. Files copied before it stay
                                // in the install folder.
                                throw;
                            }
                        }
                    }
                }


                // Extracted files, including the new norlato.sqlite, are copied after the
                // downloaded files, so an extracted file replaces a downloaded file with the same
                // name. Only ExtractArchive's output is listed here, not the output of the release
                // extractions above.
                if (_extractedFiles != null && _extractedFiles.Count() >= 1)
                {
                    // Installing FROM temp what has been extracted from vehicle archives
                    foreach (var file in _extractedFiles)
                    {
                        // File TO database folder
                        try
                        {
                            var path = Path.Combine(installFolder, Path.GetFileName(file));
                            _logger.LogInformation($"Copy {file:G} to {path:G}");

                            File.Copy(file, path, true);
                        }
                        catch (Exception ex)
                        {
                            _logger.LogError(ex, ex.Message);
                            if (ex.InnerException != null)
                            {
                                _logger.LogError(ex.InnerException.Message);
                            }
                            throw;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, ex.Message);
                if (ex.InnerException != null)
                {
                    _logger.LogError(ex.InnerException.Message);
                }
                // The exception is rethrown so that RunUpdateAsync's catch marks the run as
                // failed.
                throw;
            }
            finally
            {
                _isInstallingUpdate = false;
            }
        }


        /// <summary>
        /// Cleanup downloaded files
        /// </summary>
        protected virtual void Cleanup()
        {
            // Deletes each recorded downloaded and extracted path that still exists. A failed
            // deletion is logged and the loop continues, and because the lists are not cleared, a
            // repeated call simply skips files that are already gone.
            _logger.LogInformation("Cleanup downloaded files");

            // delete downloaded files in temp folder
            if (_localDownloadedFiles != null && _localDownloadedFiles.Count >= 1)
            {
                foreach (var file in _localDownloadedFiles)
                {
                    try
                    {
                        if (File.Exists(file))
                        {
                            _logger.LogInformation($"Delete {file:G}");
                            File.Delete(file);
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError(ex, ex.Message);
                        if (ex.InnerException != null)
                        {
                            _logger.LogError(ex.InnerException.Message);
                        }
                    }
                }
            }


            // delete extracted files in temp folder
            if (_extractedFiles != null && _extractedFiles.Count() >= 1)
            {
                // These are the paths ExtractArchive wrote, which RunUpdateAsync places in the
                // temp folder. The copies in the install folder are not touched.
                foreach (var file in _extractedFiles)
                {
                    try
                    {
                        if (File.Exists(file))
                        {
                            _logger.LogInformation($"Delete {file:G}");
                            File.Delete(file);
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.LogError(ex, ex.Message);
                        if (ex.InnerException != null)
                        {
                            _logger.LogError(ex.InnerException.Message);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Check if the update fit on drive
        /// </summary>
        /// <param name="urls">Update file urls</param>
        /// <returns>true if update can be installed</returns>
        protected virtual async Task<bool> DoesUpdateFitOnDevice(string[] urls)
        {
            ulong updateSize = 0;

            var client = new HttpClient()
            {
                Timeout = TimeSpan.FromSeconds(120)
            };

            return true;
        }


        /// <summary>
        /// Check if current time fit into update scheduler
        /// </summary>
        /// <param name="scheduledUpdateStartTime"></param>
        /// <param name="scheduledUpdateEndTime"></param>
        /// <returns>true if current time fit into update scheduler</returns>
        protected virtual bool DoesCurrentTimeFitInToScheduleWindow(TimeSpan scheduledUpdateStartTime, TimeSpan scheduledUpdateEndTime)
        {
            _logger.LogInformation($"Check if current time {_currentExecutionTime.TimeOfDay.ToString():G} fit in update scheduler");
            _logger.LogInformation($"Download and install update between {scheduledUpdateStartTime.ToString():G} and {scheduledUpdateEndTime.ToString():G}");

            var currentExecutionDate = _currentExecutionTime.Date;

            // When the end is not after the start, the window crosses midnight, and a current time
            // before the end belongs to the window that began yesterday. Example: for 22:00–06:00
            // at 02:00, the start is yesterday 22:00 and the end today 06:00, so the time fits. At
            // 21:00, the start is today 22:00, so it does not.
            var scheduledUpdateStartDateTime = scheduledUpdateEndTime <= scheduledUpdateStartTime && _currentExecutionTime.TimeOfDay <= scheduledUpdateEndTime ? currentExecutionDate.AddDays(-1) + scheduledUpdateStartTime : currentExecutionDate + scheduledUpdateStartTime;
            // For a same-day window such as 08:00–17:00, the end falls on the start's date. Equal
            // bounds, for example 00:00–00:00, give a full 24-hour window from today's midnight to
            // tomorrow's.
            var scheduledUpdateEndDateTime = scheduledUpdateEndTime > scheduledUpdateStartTime ? scheduledUpdateStartDateTime.Date + scheduledUpdateEndTime : scheduledUpdateStartDateTime.Date.AddDays(1) + scheduledUpdateEndTime;
            // Both bounds are inclusive, so exactly 17:00 in an 08:00–17:00 window still fits.
            return _currentExecutionTime >= scheduledUpdateStartDateTime && _currentExecutionTime <= scheduledUpdateEndDateTime;
        }


        /// <summary>
        /// Add file to local download list. This is only for internal usage.
        /// </summary>
        protected virtual void AddToLocalDownloadFiles(string file)
        {
            // Paths added here are copied by InstallUpdate and deleted by Cleanup, just like
            // downloaded files.
            _localDownloadedFiles.Add(file);
        }
        #endregion


        public string GetDataFolderLocation()
        {
            return DataFolderLocation;
        }

        public string GetTempFolderLocation()
        {
            return TempFolderLocation;
        }

        private string[] excludesFiles()
        {
            
            return new[]{".zip"};
        }

    }
}
