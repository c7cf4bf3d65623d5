/*
 * Runs a scheduled data update for the app against a remote update service. Callers first call
 * Initialise, which stores folders, credentials and the schedule. A check method then reads the
 * local SQLite database version, asks the service for the latest config, and keeps the filter and
 * result on the shared instance. RunUpdate or RunUpdateAsync reads that stored state to fetch
 * download links, checks the time window and free space, and hands the links to the abstract
 * Download. Every outcome is reported through OnUpdateFinished with the same reused
 * UpdateResultInfo.
 */
namespace QUALARA.Fennozo.Facade
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net;
    using System.Threading;
    using System.Threading.Tasks;

    using QUALARA.Mobile.App.Data;
    using QUALARA.Mobile.App.Data.Enums;
    using QUALARA.Mobile.App.Data.Interfaces;
    using QUALARA.Mobile.App.Essentials.Interfaces;
    using QUALARA.Mobile.Dependency;
    using QUALARA.Mobile.Dependency.Interfaces;
    using QUALARA.Fennozo.Business.UpdateEntities;
    using QUALARA.Fennozo.UpdateService.Api;
    using QUALARA.Fennozo.UpdateService.Api.Api.Exceptions;
    using QUALARA.Fennozo.UpdateService.Api.Http;

    using NLog;

    /// <summary>
    /// The self-referencing constraint lets the static Instance return the concrete subclass type,
    /// so subclass members are reachable without casts.
    /// </summary>
    public abstract class BackgroundUpdateFacade<T>
        where T : BackgroundUpdateFacade<T>
    {       
        /// <summary>
        /// Each thread gets its own instance, created on first access through a parameterless
        /// constructor, which may be non-public. State written through Instance is therefore only
        /// seen by code that reads Instance on that same thread.
        /// </summary>
        private static readonly ThreadLocal<T> Lazy = new ThreadLocal<T>(() => Activator.CreateInstance(typeof(T), nonPublic: true) as T);

        public static string NOTIFICATION_PUT_EXTRA_PAGE = "page";

        public static string NOTIFICATION_ID_DBUPDATED = "dbupdated";

        /// <summary>
        /// Download receives this value as the step of the initial fetch. DOWNLOAD_STEP_INSTALL is
        /// not passed anywhere in the code here.
        /// </summary>
        public static uint DOWNLOAD_STEP_DOWNLOAD = 1;

        public static uint DOWNLOAD_STEP_INSTALL = 3;

        private NLog.ILogger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Resolved once from the service locator in Initialise. Members that log through it, such
        /// as IsNewDatabaseUpdateAvailableAsync and RunUpdate, rely on Initialise having run first.
        /// </summary>
        private IAppCenterAnalytics _appCenterLogger;

        /// <summary>
        /// DoesCurrentTimeFitInToScheduleWindow reads this value instead of the clock. It is
        /// captured at construction and again in Initialise, so a schedule check compares against
        /// that moment unless a caller sets the property anew.
        /// </summary>
        public DateTime CurrentExecutionTime { get; set; } = DateTime.Now;

        public static T Instance
        {
            get
            {
                return Lazy.Value;
            }
        }

        public string UpdateServiceUri { get; private set; }

        public string UpdateServiceApiVersion { get; private set; }

        public string UpdateServiceUsername { get; private set; }

        public string UpdateServicePassword { get; private set; }

        public IWebProxy WebProxy { get; private set; }

        public bool AllowMobileData { get; private set; }

        public TimeSpan ScheduledStartTime { get; private set; }

        public TimeSpan ScheduledEndTime { get; private set; }

        public string TempFolderLocation { get; private set; }

        public string DatabaseFolderLocation { get; private set; }

        /// <summary>
        /// Built by Initialise from DataFolderLocation and a fixed file name. Every check and every
        /// filter build throws FileNotFoundException when this file is missing.
        /// </summary>
        public string CurrentDBPath { get; private set; }

        /// <summary>
        /// ToAzureUrl appends the container name directly to this value, so the value must end with
        /// a slash, as the default does.
        /// </summary>
        public string AzureBlobStorageEndpoint { get; set; } = "https://data-blobstorage.example/";

        public string DataFolderLocation { get; private set; }

        /// <summary>
        /// Written by the database-update checks and read by GatherUpdateLinks and
        /// GatherUpdateLinksAsync to build the request filter. A check must therefore run before
        /// the links are gathered.
        /// </summary>
        public ConfigFilter UpdateConfigFilter { get; set; }        

        /// <summary>
        /// Its DataConfig.LatestDatabase becomes the target version when links are gathered. When
        /// this is null, the filter is sent with a null target.
        /// </summary>
        public ConfigResultViewModel CheckUpdateConfigResult { get; set; }

        /// <summary>
        /// Set by link gathering, even to null, and then read by RunUpdate to reach
        /// UpdateInfo.TotalDownloadSize for the free-space check.
        /// </summary>
        public AvailableUpdateViewModel AvailableUpdateResult { get; set; }

        public IList<string> LocalDownloadedFiles { get; set; }

        /// <summary>
        /// Replaced by each ExtractArchive call with whatever the extractor returns for that
        /// archive.
        /// </summary>
        public IEnumerable<string> ExtractedFiles { get; set; }

        /// <summary>
        /// One object is reused across checks and runs. StartTime is reset at each start, but a
        /// status set by an earlier run stays until a later path overwrites it.
        /// </summary>
        protected UpdateResultInfo UpdateResultInfo { get; } = new UpdateResultInfo();

        /// <summary>
        /// Called by the run methods only after the schedule check passes, and before any links are
        /// gathered.
        /// </summary>
        protected abstract void OnUpdateStarted();

        /// <summary>
        /// Receives the shared UpdateResultInfo on every reported outcome: no update, outside the
        /// window, not enough space, or failure.
        /// </summary>
        protected abstract void OnUpdateFinished(UpdateResultInfo updateResultInfo);

        /// <summary>
        /// Receives the full link list in the order database files, info files, selection file,
        /// together with a step value.
        /// </summary>
        protected abstract void Download(string[] files, uint step);

        public abstract void SendNotification(string title, string message);

        public abstract bool ShouldSendFullDataReleaseNotification(FullDataReleaseCheckResult checkResult);

        /// <summary>
        /// Must be called before any check or run. Arguments are assigned in order, so a null that
        /// throws partway leaves the earlier properties already set. Only updateServiceApiVersion
        /// and webproxy may be null.
        /// </summary>
        public void Initialise(string databaseFolderLocation, string dataFolderLocation, string tempFolderLocation, string updateServiceUri, string updateServiceApiVersion, string userName, string password, IWebProxy webproxy, TimeSpan scheduledUpdateStartTime, TimeSpan scheduledUpdateEndTime, bool allowedMobileData)
        {
            ILocator locator = Bootstrap.GetLocator();
            // The analytics logger is resolved only once, so later calls to Initialise keep the
            // first instance.
            if (_appCenterLogger == null)
            {
                _appCenterLogger = locator.GetInstance<IAppCenterAnalytics>();
            }

            this._logger.Info("Executing Initialise");
            this.CurrentExecutionTime = DateTime.Now;

            this.DatabaseFolderLocation = databaseFolderLocation ?? throw new ArgumentNullException(nameof(databaseFolderLocation));
            this.DataFolderLocation = dataFolderLocation ?? throw new ArgumentNullException(nameof(dataFolderLocation));
            this.TempFolderLocation = tempFolderLocation ?? throw new ArgumentNullException(nameof(tempFolderLocation));
            this.UpdateServiceUri = updateServiceUri ?? throw new ArgumentNullException(nameof(updateServiceUri));
            this.UpdateServiceApiVersion = updateServiceApiVersion;
            this.UpdateServiceUsername = userName ?? throw new ArgumentNullException(nameof(userName));
            this.UpdateServicePassword = password ?? throw new ArgumentNullException(nameof(password));
            this.WebProxy = webproxy;
            this.ScheduledStartTime = scheduledUpdateStartTime;
            this.ScheduledEndTime = scheduledUpdateEndTime;
            this.AllowMobileData = allowedMobileData;

            // Fixes the local database path. For example, a data folder "d" gives
            // "d/norlato.sqlite", with the separator chosen by Path.Combine for the platform.
            this.CurrentDBPath = System.IO.Path.Combine(this.DataFolderLocation, "norlato.sqlite");

            // Each Initialise call starts with an empty list, dropping any names recorded before.
            this.LocalDownloadedFiles = new List<string>();
            this._logger.Info("Finished executing Initialise");
        }

        /// <summary>
        /// Decides whether a whole new data release should replace the local one. The first test
        /// compares release strings. If they match, a second query asks for database updates.
        /// Failures inside the try block are logged and give the default result with no release
        /// flagged. A missing database file, however, throws to the caller.
        /// </summary>
        public FullDataReleaseCheckResult IsNewFullDataReleaseAvailable()
        {
            this._logger.Info("Executing IsNewFullDataReleaseAvailable");

            FullDataReleaseCheckResult result = new FullDataReleaseCheckResult();

            ICRSDataAccessFactory qualaraDataFactory = null;
            ILocalQUALARADataAccess currentDBDataAccess = null;

            UpdateServiceClient serviceClient = null;
            ConfigFilter configFilter = null;
            ConfigResultViewModel checkUpdateConfigResult = null;
            VehicleFilterData filterData = null;
            AvailableUpdateViewModel availableUpdateResult = null;

            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

            string localReleaseVersion = string.Empty;
            bool isPdoUsed = true;

            // This check sits outside the try block, so FileNotFoundException reaches the caller
            // instead of being logged and swallowed.
            if (!System.IO.File.Exists(this.CurrentDBPath))
            {
                throw new System.IO.FileNotFoundException("File not found", this.CurrentDBPath);
            }

            try
            {
                qualaraDataFactory = new QUALARADataAccessFactory();
                // The factory returns a general data access object, which is cast to the local
                // interface. The release version is then read from the local database file.
                currentDBDataAccess = qualaraDataFactory.Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;
                currentDBDataAccess.Initialise(this.CurrentDBPath, string.Empty, isPdoUsed);

                // Runs the async read on the thread pool and blocks on Result, so this method
                // finishes synchronously.
                localReleaseVersion = System.Threading.Tasks.Task.Run(async () => await currentDBDataAccess.GetReleaseVersionAsync().ConfigureAwait(false)).Result;
                this._logger.Info("Current local release version: " + localReleaseVersion);

                // The same local database is opened a second time here to read its current
                // database version for the request filter.
                configFilter = System.Threading.Tasks.Task.Run(async () => await CreateUpdateConfigFilterAsync(checkDbCorruption:false)).Result;

                // Builds a client with basic authentication from the Initialise credentials and
                // the optional proxy. The service client is created anew on each check.
                serviceClient = new UpdateServiceClient(this.UpdateServiceUri, this.UpdateServiceApiVersion, new BasicUserAuthentication(this.UpdateServiceUsername, this.UpdateServicePassword), this.WebProxy);

                checkUpdateConfigResult = System.Threading.Tasks.Task.Run(async () => await serviceClient.QualaraUpdate.GetLatestAvailableQUALARAUpdateConfigAsync(configFilter, cancellationTokenSource.Token)).Result;

                if (checkUpdateConfigResult != null)
                {
                    /*
                     * - If the release file has a newer version, always start a release update. 
                     * - After a successfull release update, if the release update doesn't contain the latest database version,
                     *   potential database updates will be done the next time the app is started
                     */

                    string latestReleaseVersion = checkUpdateConfigResult.DataConfig?.DataRelease;
                    this._logger.Info("Current remote release version: " + latestReleaseVersion);

                    // Any difference counts as new, not only a higher version. Local "5" against
                    // remote "6" is flagged, and so is remote null against local "5", because a
                    // missing DataConfig yields null.
                    if(latestReleaseVersion != localReleaseVersion)
                    {
                        this._logger.Info("A new full data release is available");
                        result.IsNewFullDataReleaseAvailable = true;
                        result.FullDataReleaseVersion = latestReleaseVersion;

                        return result;
                    }

                    this._logger.Info("Check for available data updates");
                    // Requests updates from the local database version up to the latest one the
                    // config names.
                    filterData = new VehicleFilterData { CurrentDb = configFilter?.CurrentDb, LatestAvailableDb = checkUpdateConfigResult.DataConfig?.LatestDatabase };

                    availableUpdateResult = System.Threading.Tasks.Task.Run(async () => await serviceClient.QualaraUpdate.GetAvailableUpdatesAsync(filterData, cancellationTokenSource.Token)).Result;
                    if (availableUpdateResult != null)
                    {
                        // A response with no database files but with a release file is also
                        // treated as a full release. In that case the selection file name is
                        // reported as FullDataDatabaseVersion, and FullDataReleaseVersion stays
                        // unset.
                        if(availableUpdateResult.DatabaseFiles == null && availableUpdateResult.ReleaseFile != null)
                        {
                            this._logger.Info("No updated database files available, but a new data release file is found");
                            result.IsNewFullDataReleaseAvailable = true;
                            result.FullDataDatabaseVersion = availableUpdateResult.DatabaseSelectionFile.Name;

                            return result;
                        }
                    }
                }
            }
            catch (BadRequestException badRequestException)
            {
                this._logger.Error(badRequestException, badRequestException.Message);
            }
            catch (InternalServerException internalServerException)
            {
                this._logger.Error(internalServerException, internalServerException.Message);
            }
            catch (UnauthorizedException unauthorizedException)
            {
                this._logger.Error(unauthorizedException, unauthorizedException.Message);
            }
            catch (UnavailableException unavailableException)
            {
                this._logger.Error(unavailableException, unavailableException.Message);
            }
            catch (ServiceException serviceException)
            {
                this._logger.Error(serviceException, serviceException.Message);
            }            
            catch (Exception ex)
            {
                this._logger.Error(ex, ex.Message);
            }

            // Reached when both tests find nothing or when an exception was logged. The result
            // then keeps its default values.
            this._logger.Info("Finished executing IsNewFullDataReleaseAvailable");

            return result;
        }

        /// <summary>
        /// Performs the same two tests as IsNewFullDataReleaseAvailable, with awaits instead of
        /// blocking waits. The error handling, the early returns and the FileNotFoundException
        /// thrown before the try block behave the same.
        /// </summary>
        public async Task<FullDataReleaseCheckResult> IsNewFullDataReleaseAvailableAsync()
        {
            FullDataReleaseCheckResult result = new FullDataReleaseCheckResult();
            ConfigResultViewModel checkUpdateConfigResult = null;
            VehicleFilterData filterData = null;
            AvailableUpdateViewModel availableUpdateResult = null;

            CancellationTokenSource cancellationTokenSource = new CancellationTokenSource();

            string localReleaseVersion = string.Empty;
            bool isPdoUsed = true;

            if(!System.IO.File.Exists(this.CurrentDBPath))
            {
                throw new System.IO.FileNotFoundException("File not found", this.CurrentDBPath);
            }

            try
            {
                ICRSDataAccessFactory qualaraDataFactory = new QUALARADataAccessFactory();
                ILocalQUALARADataAccess currentDBDataAccess = qualaraDataFactory.Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;
                currentDBDataAccess.Initialise(this.CurrentDBPath, string.Empty, isPdoUsed);

                // ConfigureAwait(false) lets the rest of the method continue on any thread,
                // without returning to the caller's context.
                localReleaseVersion = await currentDBDataAccess.GetReleaseVersionAsync().ConfigureAwait(false);
                this._logger.Info("Current local release version: " + localReleaseVersion);

                ConfigFilter configFilter = await CreateUpdateConfigFilterAsync(checkDbCorruption:false);

                UpdateServiceClient serviceClient = new UpdateServiceClient(this.UpdateServiceUri, this.UpdateServiceApiVersion, new BasicUserAuthentication(this.UpdateServiceUsername, this.UpdateServicePassword), this.WebProxy);

                checkUpdateConfigResult = await serviceClient.QualaraUpdate.GetLatestAvailableQUALARAUpdateConfigAsync(configFilter, cancellationTokenSource.Token);

                if (checkUpdateConfigResult != null)
                {
                    /*
                     * - If the release file has a newer version, always start a release update. 
                     * - After a successfull release update, if the release update doesn't contain the latest database version,
                     *   potential database updates will be done the next time the app is started
                     */

                    string latestReleaseVersion = checkUpdateConfigResult.DataConfig?.DataRelease;
                    this._logger.Info("Current remote release version: " + latestReleaseVersion);

                    // This is a plain string inequality, as in the synchronous version, so a null
                    // remote release also triggers a full release.
                    if(latestReleaseVersion != localReleaseVersion)
                    {
                        this._logger.Info("A new full data release is available");
                        result.IsNewFullDataReleaseAvailable = true;
                        result.FullDataReleaseVersion = latestReleaseVersion;

                        return result;
                    }

                    this._logger.Info("Check for available data updates");
                    filterData = new VehicleFilterData { CurrentDb = configFilter?.CurrentDb, LatestAvailableDb = checkUpdateConfigResult.DataConfig?.LatestDatabase };

                    availableUpdateResult = await serviceClient.QualaraUpdate.GetAvailableUpdatesAsync(filterData, cancellationTokenSource.Token);
                    if (availableUpdateResult != null)
                    {
                        // Both conditions must hold. A response that has database files is left
                        // for the regular database update path.
                        if(availableUpdateResult.DatabaseFiles == null && availableUpdateResult.ReleaseFile != null)
                        {
                            this._logger.Info("No updated database files available, but a new data release file is found");
                            result.IsNewFullDataReleaseAvailable = true;
                            result.FullDataDatabaseVersion = availableUpdateResult.DatabaseSelectionFile.Name;

                            return result;
                        }
                    }
                }
            }
            catch (BadRequestException badRequestException)
            {
                this._logger.Error(badRequestException, badRequestException.Message);
            }
            catch (InternalServerException internalServerException)
            {
                this._logger.Error(internalServerException, internalServerException.Message);
            }
            catch (UnauthorizedException unauthorizedException)
            {
                this._logger.Error(unauthorizedException, unauthorizedException.Message);
            }
            catch (UnavailableException unavailableException)
            {
                this._logger.Error(unavailableException, unavailableException.Message);
            }
            catch (ServiceException serviceException)
            {
                this._logger.Error(serviceException, serviceException.Message);
            }            
            catch (Exception ex)
            {
                this._logger.Error(ex, ex.Message);
            }

            this._logger.Info("Finished executing IsNewFullDataReleaseAvailable");

            return result;
        }

        /// <summary>
        /// Asks the service whether a database update is available and stores the filter and config
        /// result on Instance for the later link gathering. When none is available, it reports
        /// NoUpdateAvailable through OnUpdateFinished right away. Any failure returns false without
        /// calling OnUpdateFinished.
        /// </summary>
        public bool IsNewDatabaseUpdateAvailable()
        {
            this._logger.Info("Executing IsNewDatabaseUpdateAvailable");

            ConfigFilter configFilter = null;
            var isDbUpdateAvailable = false;

            var cancellationTokenSource = new CancellationTokenSource();
            UpdateServiceClient serviceClient = null;
            // Marks the start of this update cycle on the shared result object.
            this.UpdateResultInfo.StartTime = DateTime.Now;

            try
            {
                // Always builds the filter with checkDbCorruption set to false.
                configFilter = Task.Run(async () => await CreateUpdateConfigFilterAsync(false)).Result;
                serviceClient = new UpdateServiceClient(this.UpdateServiceUri, this.UpdateServiceApiVersion, new BasicUserAuthentication(this.UpdateServiceUsername, this.UpdateServicePassword), this.WebProxy);

                // Stored on Instance rather than this, because GatherUpdateLinks reads the filter
                // and config back through Instance.
                Instance.CheckUpdateConfigResult = Task.Run(async () => await serviceClient.QualaraUpdate.GetLatestAvailableQUALARAUpdateConfigAsync(configFilter, cancellationTokenSource.Token)).Result;

                if (Instance.CheckUpdateConfigResult != null)
                {
                    // The filter is only kept when the service answered, so a null response leaves
                    // the previous filter in place.
                    Instance.UpdateConfigFilter = configFilter;
                    // The service decides availability. No local version comparison is made here.
                    isDbUpdateAvailable = Instance.CheckUpdateConfigResult.NewDatabaseUpdateAvailable;

                    if (!isDbUpdateAvailable)
                    {
                        this.UpdateResultInfo.UpdateResultStatus = UpdateResult.NoUpdateAvailable;
                        OnUpdateFinished(this.UpdateResultInfo);
                    }
                }
            }
            catch (BadRequestException badRequestException)
            {
                this._logger.Error(badRequestException, badRequestException.Message);
            }
            catch (InternalServerException internalServerException)
            {
                this._logger.Error(internalServerException, internalServerException.Message);
            }
            catch (UnauthorizedException unauthorizedException)
            {
                this._logger.Error(unauthorizedException, unauthorizedException.Message);
            }
            catch (UnavailableException unavailableException)
            {
                this._logger.Error(unavailableException, unavailableException.Message);
            }
            catch (ServiceException serviceException)
            {
                this._logger.Error(serviceException, serviceException.Message);
            }            
            catch (Exception ex)
            {
                this._logger.Error(ex, ex.Message);
            }

            this._logger.Info("Finished executing IsNewDatabaseUpdateAvailable");
            return isDbUpdateAvailable;
        }

        /// <summary>
        /// Works like IsNewDatabaseUpdateAvailable but awaits the calls and passes
        /// checkDbCorruption through to CreateUpdateConfigFilterAsync. The filter is stored on
        /// Instance before the service is called, so it is replaced even when the call fails.
        /// </summary>
        public async Task<bool> IsNewDatabaseUpdateAvailableAsync(bool checkDbCorruption = false)
        {
            this._logger.Info("Executing IsNewDatabaseUpdateAvailableAsync");
            var isDbUpdateAvailable = false;

            var cancellationTokenSource = new CancellationTokenSource();
            this.UpdateResultInfo.StartTime = DateTime.Now;

            try
            {
                Instance.UpdateConfigFilter = await CreateUpdateConfigFilterAsync(checkDbCorruption);
                UpdateServiceClient serviceClient = new UpdateServiceClient(this.UpdateServiceUri, this.UpdateServiceApiVersion, new BasicUserAuthentication(this.UpdateServiceUsername, this.UpdateServicePassword), this.WebProxy);

                // The request uses the filter just stored on Instance.
                Instance.CheckUpdateConfigResult = await serviceClient.QualaraUpdate.GetLatestAvailableQUALARAUpdateConfigAsync(Instance.UpdateConfigFilter, cancellationTokenSource.Token);

                // The null-conditional operators keep this log line from throwing when the service
                // returned nothing.
                _appCenterLogger.LogEvent("BackgroundUpdateFacade: DataRelease: " + Instance.CheckUpdateConfigResult?.DataConfig?.DataRelease + " AppRelease: " + Instance.CheckUpdateConfigResult?.DataConfig?.DataRelease);

                if (Instance.CheckUpdateConfigResult != null)
                {
                    // A null config leaves isDbUpdateAvailable false and reports nothing through
                    // OnUpdateFinished.
                    isDbUpdateAvailable = Instance.CheckUpdateConfigResult.NewDatabaseUpdateAvailable;

                    if (!isDbUpdateAvailable)
                    {
                        this.UpdateResultInfo.UpdateResultStatus = UpdateResult.NoUpdateAvailable;
                        OnUpdateFinished(this.UpdateResultInfo);
                    }
                }
            }
            catch (BadRequestException badRequestException)
            {
                this._logger.Error(badRequestException, badRequestException.Message);
            }
            catch (InternalServerException internalServerException)
            {
                this._logger.Error(internalServerException, internalServerException.Message);
            }
            catch (UnauthorizedException unauthorizedException)
            {
                this._logger.Error(unauthorizedException, unauthorizedException.Message);
            }
            catch (UnavailableException unavailableException)
            {
                this._logger.Error(unavailableException, unavailableException.Message);
            }
            catch (ServiceException serviceException)
            {
                this._logger.Error(serviceException, serviceException.Message);
            }            
            catch (Exception ex)
            {
                this._logger.Error(ex, ex.Message);
            }

            this._logger.Info("Finished executing IsNewDatabaseUpdateAvailableAsync");
            return isDbUpdateAvailable;
        }

        /// <summary>
        /// Runs the update synchronously. The order is: schedule check, start hook, link gathering,
        /// removal of stale files, space check, then Download. Failures are reported and then
        /// rethrown. An empty link list reports no outcome here, unlike RunUpdateAsync, which
        /// reports NoUpdateAvailable.
        /// </summary>
        public virtual void RunUpdate()
        {
            this._logger.Info("Executing RunUpdate");

            this.UpdateResultInfo.StartTime = DateTime.Now;

            string[] newUpdateLinks = null;
            try
            {
                // Uses CurrentExecutionTime with the window set in Initialise. Outside the window
                // nothing is fetched and NotFitIntoScheduleWindow is reported.
                if (this.DoesCurrentTimeFitInToScheduleWindow(this.ScheduledStartTime, this.ScheduledEndTime))
                {
                    this.OnUpdateStarted();

                    // Also sets AvailableUpdateResult, which the space check below reads. Next,
                    // the last path segment of each link is taken as a file name under
                    // TempFolderLocation and deleted, so "a/b/c.db" removes temp "c.db".
                    newUpdateLinks = this.GatherUpdateLinks();

                    // additional precaution to cleanup corrupted or incomplete downloaded files which could otherwise cause an infinite download loop
                    this.RemoveExistingDownloads(newUpdateLinks.Select(link => link.Split('/').Last()));

                    // GatherUpdateLinks returns an empty array rather than null on failure, so a
                    // failed query skips the download.
                    if (newUpdateLinks != null && newUpdateLinks.Count() > 0)
                    {
                        // Non-empty links from the base gathering imply a non-null
                        // AvailableUpdateResult. Without UpdateInfo, no size is known and the
                        // download starts without a space check.
                        if (AvailableUpdateResult.UpdateInfo != null)
                        {
                            // The space check requires twice the reported download size. See
                            // DoesUpdateFitOnDevice.
                            if (this.DoesUpdateFitOnDevice(this.AvailableUpdateResult.UpdateInfo.TotalDownloadSize))
                            {
                                _appCenterLogger.LogEvent($"Executing DoesUpdateFitOnDevice");
                                _appCenterLogger.LogEvent($"UpdateLinks Found: {newUpdateLinks.Length}");
                                this.Download(newUpdateLinks, DOWNLOAD_STEP_DOWNLOAD);
                            }
                            else
                            {
                                // Only the failure reason is set here. UpdateResultStatus keeps
                                // whatever value it already had.
                                this.UpdateResultInfo.UpdateFailedStatus = UpdateFailedReason.NotEnoughFreeSpace;
                                OnUpdateFinished(this.UpdateResultInfo);
                            }
                        }                        
                        else
                        {
                            this.Download(newUpdateLinks, DOWNLOAD_STEP_DOWNLOAD);
                        }
                    }

                    _appCenterLogger.LogEvent("Finished background update process");
                }
                else
                {
                    this._logger.Info("Current time does not fit in update scheduler");
                    this.UpdateResultInfo.UpdateResultStatus = UpdateResult.NotFitIntoScheduleWindow;
                    OnUpdateFinished(this.UpdateResultInfo);
                }
            }
            catch (Exception ex)
            {
                // Inner exceptions are logged separately because wrapped failures, for example
                // from blocking on a task, carry the real cause inside.
                this._logger.Error(ex, ex.Message);

                if (ex.InnerException != null)
                {
                    this._logger.Error(ex.InnerException, ex.InnerException.Message);
                }

                // The failure is reported through OnUpdateFinished before the rethrow, so the
                // subclass sees the outcome even though the caller also gets the exception.
                this.UpdateResultInfo.UpdateResultStatus = UpdateResult.UpdateFailed;

                OnUpdateFinished(this.UpdateResultInfo);

                // throw exception to test error shown in UWP in Foreground update scenario
                throw;
            }

            this._logger.Info("Finished executing RunUpdate");
        }

        /// <summary>
        /// Deletes each named file that already exists in TempFolderLocation. Names not found are
        /// ignored, and a failed delete is logged without stopping the others.
        /// </summary>
        public void RemoveExistingDownloads(IEnumerable<string> downloadFiles)
        {
            this._logger.Info("Executing RemoveExistingDownloads");

            // The list is built in full before any delete, so the count logged below matches the
            // files tried. Each name is joined to the temp folder, so a name containing separators
            // points into subfolders.
            var existingFiles = downloadFiles.Select(downloadFile => System.IO.Path.Combine(this.TempFolderLocation, downloadFile)).Where(downloadFile => System.IO.File.Exists(downloadFile)).ToList();
            if (existingFiles.Any())
            {
                this._logger.Info($"{existingFiles.Count()} existing download files found, start cleanup");

                existingFiles.ForEach(existingFile =>
                {
                    this._logger.Info($"Removing " + existingFile);

                    try
                    {
                        System.IO.File.Delete(existingFile);
                    }
                    catch (Exception ex)
                    {
                        this._logger.Error(ex, $"Failed to delete " + existingFile);
                    }
                });
            }

            this._logger.Info("Finished executing RemoveExistingDownloads");
        }

        /// <summary>
        /// The asynchronous run follows the same steps as RunUpdate but does not remove existing
        /// downloads. An empty link list reports NoUpdateAvailable with an Undefined reason.
        /// Exceptions are logged and reported as UpdateFailed, but not rethrown.
        /// </summary>
        public virtual async Task RunUpdateAsync()
        {
            this._logger.Info("Executing RunUpdateAsync");

            this.UpdateResultInfo.StartTime = DateTime.Now;

            string[] newUpdateLinks = null;
            try
            {
                if (this.DoesCurrentTimeFitInToScheduleWindow(this.ScheduledStartTime, this.ScheduledEndTime))
                {
                    this.OnUpdateStarted();

                    // Uses the Url fields returned by the service, not the blob storage addresses
                    // built by GetDownloadUrls.
                    newUpdateLinks = await this.GatherUpdateLinksAsync();

                    if(newUpdateLinks != null && newUpdateLinks.Count() > 0)
                    {
                        if (AvailableUpdateResult.UpdateInfo != null)
                        {
                            if (this.DoesUpdateFitOnDevice(this.AvailableUpdateResult.UpdateInfo.TotalDownloadSize))
                            {
                                this.Download(newUpdateLinks, DOWNLOAD_STEP_DOWNLOAD);
                            }
                            else
                            {
                                this.UpdateResultInfo.UpdateFailedStatus = UpdateFailedReason.NotEnoughFreeSpace;
                                OnUpdateFinished(this.UpdateResultInfo);
                            }
                        }                        
                        else
                        {
                            this.Download(newUpdateLinks, DOWNLOAD_STEP_DOWNLOAD);
                        }
                    }
                    else
                    {
                        // Both fields are reset here, so a reason left from an earlier failed run
                        // does not carry into this report.
                        this.UpdateResultInfo.UpdateResultStatus = UpdateResult.NoUpdateAvailable;
                        this.UpdateResultInfo.UpdateFailedStatus = UpdateFailedReason.Undefined;

                        OnUpdateFinished(this.UpdateResultInfo);
                    }
                }
                else
                {
                    this._logger.Info("Current time does not fit in update scheduler");
                    this.UpdateResultInfo.UpdateResultStatus = UpdateResult.NotFitIntoScheduleWindow;
                    OnUpdateFinished(this.UpdateResultInfo);
                }
            }
            catch (Exception ex)
            {
                this._logger.Error(ex, ex.Message);

                if (ex.InnerException != null)
                {
                    this._logger.Error(ex.InnerException, ex.InnerException.Message);
                }

                // The exception ends here. Callers awaiting this method see normal completion and
                // must read the outcome from OnUpdateFinished.
                this.UpdateResultInfo.UpdateResultStatus = UpdateResult.UpdateFailed;

                OnUpdateFinished(this.UpdateResultInfo);
            }

            this._logger.Info("Finished executing RunUpdateAsync");
        }                

        /// <summary>
        /// Has an empty body in this class, so calling it on the base class has no effect.
        /// </summary>
        public virtual void StopUpdate()
        {
        }

        /// <summary>
        /// Requires free space of at least twice the update size. Example: a size of 300 needs 600,
        /// so 500 free gives false and 600 free gives true. A size of zero or less needs 0 and
        /// always fits.
        /// </summary>
        protected bool DoesUpdateFitOnDevice(long updateSize)
        {
            ulong availableFreeSpace = 0;
            ulong totalSpaceRequired = 0;
            ulong actualDataUpdateSize = 0;

            availableFreeSpace = this.GetAvailableFreeSpace();

            // Negative sizes are mapped to 0 before the conversion, which would fail on a negative
            // value.
            if (updateSize > 0)
            {
                actualDataUpdateSize = System.Convert.ToUInt64(updateSize);
            }
            else
            {
                actualDataUpdateSize = 0;
            }

            // Doubling a size above half of ulong.MaxValue would wrap around. Sizes that come from
            // a long stay below that limit, so the product cannot wrap.
            totalSpaceRequired = actualDataUpdateSize * 2;

            this._logger.Info("Total bytes needed: {0:G}; available free space: {1:G}", totalSpaceRequired, availableFreeSpace);

            if (availableFreeSpace < totalSpaceRequired)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// The base returns 0, so with this implementation only updates of size zero or less pass
        /// DoesUpdateFitOnDevice.
        /// </summary>
        protected virtual ulong GetAvailableFreeSpace()
        {
            return 0;
        }

        /// <summary>
        /// Queries the service with the filter and target version stored by the last check on this
        /// thread's Instance. It returns the download URLs, or an empty array if the response is
        /// null or any step throws.
        /// </summary>
        protected virtual string[] GatherUpdateLinks()
        {
            this._logger.Info("Executing GatherUpdateLinks");

            var updateLinks = new List<string>();

            UpdateServiceClient serviceClient = null;
            var cancellationTokenSource = new CancellationTokenSource();
            VehicleFilterData filterData = null;            

            try
            {
                // If no check has run, both versions are null and the request goes out with empty
                // bounds.
                filterData = new VehicleFilterData { CurrentDb = Instance.UpdateConfigFilter?.CurrentDb, LatestAvailableDb = Instance.CheckUpdateConfigResult?.DataConfig?.LatestDatabase };
                serviceClient = new UpdateServiceClient(this.UpdateServiceUri, this.UpdateServiceApiVersion, new BasicUserAuthentication(string.IsNullOrWhiteSpace(this.UpdateServiceUsername) ? "configapi" : this.UpdateServiceUsername, string.IsNullOrWhiteSpace(this.UpdateServicePassword) ? "<update-service-password>" : this.UpdateServicePassword), this.WebProxy);

                // Blocks on the async call so the method keeps a synchronous signature.
                AvailableUpdateViewModel availableUpdateViewModel = Task.Run(async () => await serviceClient.QualaraUpdate.GetAvailableUpdatesAsync(filterData, cancellationTokenSource.Token)).Result;
                if (availableUpdateViewModel != null)
                {
                    this._logger.Info($"Valid availableUpdateViewModel found");
                    updateLinks = GetDownloadUrls(availableUpdateViewModel);
                }
                else
                {
                    this._logger.Warn($"Invalid availableUpdateViewModel found");
                }

                // The response, even null, is written to both Instance and this. These can be
                // different objects when this method runs on another thread's instance.
                Instance.AvailableUpdateResult = availableUpdateViewModel;
                this.AvailableUpdateResult = availableUpdateViewModel;
            }
            catch (BadRequestException badRequestException)
            {
                this._logger.Error(badRequestException, badRequestException.Message);
            }
            catch (InternalServerException internalServerException)
            {
                this._logger.Error(internalServerException, internalServerException.Message);
            }
            catch (UnauthorizedException unauthorizedException)
            {
                this._logger.Error(unauthorizedException, unauthorizedException.Message);
            }
            catch (UnavailableException unavailableException)
            {
                this._logger.Error(unavailableException, unavailableException.Message);
            }
            catch (ServiceException serviceException)
            {
                this._logger.Error(serviceException, serviceException.Message);
            }            
            catch (Exception ex)
            {
                this._logger.Error(ex, ex.Message);
            }

            this._logger.Info("Finished executing GatherUpdateLinks");

            // Partial results are never returned. An exception inside GetDownloadUrls leaves the
            // list empty and skips the assignments above.
            return updateLinks.ToArray();
        }

        /// <summary>
        /// Builds blob storage URLs in a fixed order: all database files, then all info files, then
        /// the one selection file last. A null DatabaseFiles, DatabaseInfoFiles or
        /// DatabaseSelectionFile throws, and the caller catches it.
        /// </summary>
        private List<string> GetDownloadUrls(AvailableUpdateViewModel availableUpdateViewModel)
        {
            this._logger.Info("Executing GetDownloadUrls");

            List<string> updateLinks = new List<string>();

            // Database files use their UpdatePackage as the folder segment, while info and
            // selection files use their Name.
            string[] urlOfDatabaseFiles = availableUpdateViewModel.DatabaseFiles.Select(df => this.ToAzureUrl(df.UpdatePackage, df.FileName)).ToArray();
            this._logger.Info($"{nameof(urlOfDatabaseFiles)}: {urlOfDatabaseFiles.Count()} items");

            string[] urlOfDatabaseInfoFiles = availableUpdateViewModel.DatabaseInfoFiles.Select(dif => this.ToAzureUrl(dif.Name, dif.FileName)).ToArray();
            this._logger.Info($"{nameof(urlOfDatabaseInfoFiles)}: {urlOfDatabaseInfoFiles.Count()} items");

            string urlOfDatabaseSelectionFile = this.ToAzureUrl(availableUpdateViewModel.DatabaseSelectionFile.Name, availableUpdateViewModel.DatabaseSelectionFile.FileName);
            this._logger.Info("urlOfDatabaseSelectionFile: " + urlOfDatabaseSelectionFile);

            updateLinks.AddRange(urlOfDatabaseFiles);
            updateLinks.AddRange(urlOfDatabaseInfoFiles);
            updateLinks.Add(urlOfDatabaseSelectionFile);

            this._logger.Info($"{nameof(updateLinks)}: {updateLinks.Count()} items");
            this._logger.Info("Finished executing GetDownloadUrls");

            return updateLinks;
        }

        /// <summary>
        /// Joins the endpoint, the fixed container name, the release segment and the file name. For
        /// release "R2" and file "x.db" the path ends in the container, then "/R2/x.db".
        /// </summary>
        private string ToAzureUrl(string release, string fileName)
        {
            const string DataUpdatesContainer = "qualara-ios-production-data-updates";
            return AzureBlobStorageEndpoint + DataUpdatesContainer + "/" + release + "/" + fileName;
        }

        /// <summary>
        /// Gathers links like GatherUpdateLinks, but takes the URLs straight from the response. It
        /// stores the response only on this, not on Instance, and assigns it before the null check,
        /// so a failed query leaves a null result.
        /// </summary>
        protected virtual async Task<string[]> GatherUpdateLinksAsync()
        {
            _logger.Info("Executing GatherUpdateLinksAsync");

            var updateLinks = new List<string>();
            var cancellationTokenSource = new CancellationTokenSource();
            VehicleFilterData filterData = null;
            string[] urlOfDatabaseFiles = new string[] { };
            string[] urlOfDatabaseInfoFiles = new string[] { };
            string urlOfDatabaseSelectionFile = string.Empty;

            try
            {
                filterData = new VehicleFilterData { CurrentDb = Instance.UpdateConfigFilter?.CurrentDb, LatestAvailableDb = Instance.CheckUpdateConfigResult?.DataConfig?.LatestDatabase };

                this.AvailableUpdateResult = await new UpdateServiceClient(this.UpdateServiceUri, this.UpdateServiceApiVersion, new BasicUserAuthentication(this.UpdateServiceUsername, this.UpdateServicePassword), this.WebProxy).QualaraUpdate.GetAvailableUpdatesAsync(filterData, cancellationTokenSource.Token);
                if (this.AvailableUpdateResult != null)
                {
                    // A null DatabaseFiles or DatabaseInfoFiles throws here. The exception is
                    // caught below and leaves updateLinks empty, because nothing is added until
                    // all three parts are read.
                    urlOfDatabaseFiles = this.AvailableUpdateResult.DatabaseFiles.Select(df => df.Url).ToArray();
                    urlOfDatabaseInfoFiles = this.AvailableUpdateResult.DatabaseInfoFiles.Select(dif => dif.Url).ToArray();
                    urlOfDatabaseSelectionFile = this.AvailableUpdateResult.DatabaseSelectionFile.Url;

                    updateLinks.AddRange(urlOfDatabaseFiles);
                    updateLinks.AddRange(urlOfDatabaseInfoFiles);
                    updateLinks.Add(urlOfDatabaseSelectionFile);
                }
            }
            catch (BadRequestException badRequestException)
            {
                this._logger.Error(badRequestException, badRequestException.Message);
            }
            catch (InternalServerException internalServerException)
            {
                this._logger.Error(internalServerException, internalServerException.Message);
            }
            catch (UnauthorizedException unauthorizedException)
            {
                this._logger.Error(unauthorizedException, unauthorizedException.Message);
            }
            catch (UnavailableException unavailableException)
            {
                this._logger.Error(unavailableException, unavailableException.Message);
            }
            catch (ServiceException serviceException)
            {
                this._logger.Error(serviceException, serviceException.Message);
            }            
            catch (Exception ex)
            {
                this._logger.Error(ex, ex.Message);
            }

            this._logger.Info("Finished executing GatherUpdateLinksAsync");

            return updateLinks.ToArray();
        }

        /// <summary>
        /// Opens the local database, reads its current database version and returns it with the
        /// build type. Throws FileNotFoundException when the database file is missing. The base
        /// implementation does not read checkDbCorruption.
        /// </summary>
        protected virtual async Task<ConfigFilter> CreateUpdateConfigFilterAsync(bool checkDbCorruption = false)
        {
            string currentPdoDatabaseVersion = string.Empty;
            bool isPdoUsed = true;

            if (!System.IO.File.Exists(this.CurrentDBPath))
            {
                throw new System.IO.FileNotFoundException("File not found", this.CurrentDBPath);
            }

            ICRSDataAccessFactory qualaraDataFactory = new QUALARADataAccessFactory();
            ILocalQUALARADataAccess currentDBDataAccess = qualaraDataFactory.Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;
            currentDBDataAccess.Initialise(this.CurrentDBPath, string.Empty, isPdoUsed);

            // The version string read here becomes CurrentDb, which the service treats as the
            // starting point for the update.
            currentPdoDatabaseVersion = await currentDBDataAccess.GetCurrentDatabaseVersion().ConfigureAwait(false);
           
            string type = string.Empty;
            type = "OEM";
            // BuildType is always the fixed value "OEM" in this implementation.
            return new ConfigFilter { BuildType = type, CurrentDb = currentPdoDatabaseVersion };
        }

        /// <summary>
        /// True when CurrentExecutionTime lies in the window, with both ends included. An end at or
        /// before the start is taken as the next day. For example, 22:00 to 06:00 on day D covers D
        /// 22:00 to D+1 06:00. A time up to the end belongs to the window of the day before, so
        /// 02:00 on D+1 falls inside the window that opened at 22:00 on D.
        /// </summary>
        public virtual bool DoesCurrentTimeFitInToScheduleWindow(TimeSpan scheduledUpdateStartTime, TimeSpan scheduledUpdateEndTime)
        {
            bool isDateInSchedule = false;

            // Only the date part of the captured execution time is used, so the window is built
            // around the day on which that time falls.
            var today = this.CurrentExecutionTime.Date;

            var start = today + scheduledUpdateStartTime;
            DateTime end;

            // Equal start and end fall into the else branch and form a full day. For example,
            // 08:00 to 08:00 on day D covers D 08:00 to D+1 08:00. A plain window such as 01:00 to
            // 05:00 accepts 03:00 and rejects 06:00.
            if (scheduledUpdateEndTime > scheduledUpdateStartTime)
            {
                end = today + scheduledUpdateEndTime;
            }
            else
            {
                end = today.AddDays(1) + scheduledUpdateEndTime; // end is next day

                // Up to the end time the window is the one that opened the day before.
                if (this.CurrentExecutionTime.TimeOfDay <= scheduledUpdateEndTime)
                {
                    start = start.AddDays(-1);
                    end = end.AddDays(-1);
                }
            }

            // Both bounds are inclusive, so a time exactly at the start or at the end counts as
            // inside.
            if (this.CurrentExecutionTime >= start && this.CurrentExecutionTime <= end)
            {
                isDateInSchedule = true;
            }
            else
            {
                isDateInSchedule = false;
            }

            return isDateInSchedule;
        }

        /// <summary>
        /// Creates the output folder if it is missing, then extracts the archive and records the
        /// resulting file list in ExtractedFiles.
        /// </summary>
        protected virtual void ExtractArchive(string pathToArchive, string outputFolder)
        {
            this._logger.Info("Executing ExtractArchive");

            // A failure to create the folder is only logged. The extraction below still runs and
            // surfaces any error of its own.
            if (!System.IO.Directory.Exists(outputFolder))
            {
                this._logger.Info("Outputfolder {0:G} does not exist, create it first", outputFolder);

                try
                {
                    System.IO.Directory.CreateDirectory(outputFolder);
                }
                catch (System.Exception ex)
                {
                    this._logger.Error(ex, ex.Message);

                    if (ex.InnerException != null)
                    {
                        this._logger.Error(ex.InnerException.Message);
                    }
                }
            }

            var extract = new Extract();

            // Replaces ExtractedFiles on each call, so only the most recent archive's files are
            // kept.
            this.ExtractedFiles = extract.ExtractFromDataFile(pathToArchive, outputFolder);

            this._logger.Info("Finished executing ExtractArchive");
        }

        /// <summary>
        /// Deletes download leftovers from the top level of the folder only. A missing folder makes
        /// the enumeration throw to the caller.
        /// </summary>
        protected virtual void CleanUp(string downloadLocation)
        {
            this._logger.Info("Executing CleanUp");

            // Tests are made on the full path, case-sensitively. Suffixes .xml, .mpfz, .zip and
            // .bak match, and so does "ReadyToInstall" anywhere in the path, so every file matches
            // when the folder path itself contains that text.
            var filesToRemove = System.IO.Directory.EnumerateFiles(downloadLocation, "*.*", System.IO.SearchOption.TopDirectoryOnly).Where(s => s.EndsWith(".xml") || s.EndsWith(".mpfz") || s.Contains("ReadyToInstall") || s.EndsWith(".zip") || s.EndsWith(".bak")).ToList();

            if (filesToRemove != null)
            {
                this._logger.Info($"Number of files to remove: {filesToRemove.Count()}");

                // Each delete is tried on its own. A failure is logged as a warning and the
                // remaining files are still removed.
                foreach (var file in filesToRemove)
                {
                    try
                    {
                        System.IO.File.Delete(file);
                    }
                    catch (Exception ex)
                    {
                        this._logger.Warn(ex, ex.Message);
                    }
                }
            }

            this._logger.Info("Finished executing CleanUp");
        }
    }
}
