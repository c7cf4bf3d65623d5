/*
 * Runs one background update check as an Android AsyncTask. RunInBackground loads settings, makes
 * sure a temp path exists, and initialises the shared background update facade. It then checks
 * whether an update may run now and attempts a license renewal. A new full data release ends the
 * run with an optional notification; otherwise any available incremental database update is
 * installed. The finally block always finishes the job and clears the in-progress flag.
 * OnPostExecute broadcasts the bool result and OnCancelled broadcasts false. Stop lets
 * CheckUpdateJobManager halt the facade mid-run.
 */
using System;
using Android.App.Job;
using Android.OS;
using QUALARA.Mobile.App.Helpers;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.Models.Enums;
using QUALARA.Mobile.App.Services;
using QUALARA.Fennozo.Facade;
using QUALARA.Fennozo.Facade.Exceptions;
using QUALARA.Mobile.App.Essentials.Implementations;
using System.Threading.Tasks;
using Xamarin.Forms;
using Java.Lang;
using System.Globalization;
using Application = Android.App.Application;
using Context = Android.Content.Context;
using Exception = System.Exception;
using NotificationCompat = AndroidX.Core.App.NotificationCompat;
using Object = Java.Lang.Object;
using String = System.String;

namespace QUALARA.Mobile.App.Droid
{
    public class CheckUpdateTask : AsyncTask<bool, Java.Lang.Void, bool>
    {
        private readonly CheckUpdateJob _updateJobService;
        private readonly IQualaraLogger _logger = new NLogManager().GetLog();
        private readonly SystemSettings _systemSettings;
        /// <summary>
        /// Incremented on each notification, so every notification gets its own ID and none
        /// replaces an earlier one.
        /// </summary>
        private int _notificationId = 0;
        /// <summary>
        /// Assigned only in RunInBackground, after facade initialisation.
        /// </summary>
        private AndroidBackgroundUpdateFacade _androidBackground;

        public CheckUpdateTask(CheckUpdateJob jobService)
        {
            _updateJobService = jobService ?? throw new ArgumentNullException("jobService");
            _systemSettings = SystemSettings.Instance;
        }

        protected override bool RunInBackground(params bool[] @params)
        {
            // Settings are loaded first because every value read below, including the gating
            // flags, comes from them.
            _systemSettings.LoadSettings();
            // If no temp path is set yet, the local "Temp" subfolder is resolved and stored in the
            // shared QUALARAFunctions.TempPath. GetResult blocks this worker thread until that
            // finishes.
            if (String.IsNullOrWhiteSpace(QUALARAFunctions.TempPath))
            {
                ILocalStorage storageService = DependencyService.Get<ILocalStorage>();
                Task.Run(async () =>
                {
                    string dataFolder = await storageService.GetSubFolderPathAsync(StorageType.STORAGE_LOCAL, "Temp", false);
                    QUALARAFunctions.TempPath = dataFolder;
                    return dataFolder;
                }).GetAwaiter().GetResult();
            }
            
            _logger.Info("Run CheckUpdateJob in background");
            DeviceInfo device = new DeviceInfo();

            bool result = false;
            string softwareVersion = device.GetSoftwareVersion();
            String userAgent = "android/" + softwareVersion;
            try
            {
                string server_URL = _systemSettings.UpdateServerAddress;
                int server_Port = _systemSettings.UpdateServerPort;
                string upd_service_Username = _systemSettings.UpdateServerUsername;
                string upd_service_Password = _systemSettings.UpdateServerPassword;
                bool externalProxyInUse = _systemSettings.BypassSystemProxy;
                TimeSpan scheduleStartTime = _systemSettings.ScheduledUpdateStartTime;
                TimeSpan scheduleEndTime = _systemSettings.ScheduledUpdateEndTime;
                BackgroundUpdateFacade<AndroidBackgroundUpdateFacade>.Instance.Initialise(
                    LocalStorage.GetDataFolder(), LocalStorage.GetDataFolder(), LocalStorage.GetTempFolder(), 
                    server_URL + ":" + server_Port + "/UpdateService/api/", "v1","configapi", "<config-api-password>", 
                    new ProxyInfoProvider().GetProxySettings(), scheduleStartTime, scheduleEndTime, true);
                _androidBackground = BackgroundUpdateFacade<AndroidBackgroundUpdateFacade>.Instance;
                _androidBackground.AzureBlobStorageEndpoint = _systemSettings.DataBlobStorageEndpoint;
                // The early return still passes through finally, which calls JobFinished again and
                // clears and saves the in-progress flag.
                if (!BackgroundUpdateIsAllowed())
                {
                    _updateJobService.JobFinished(_updateJobService.Parameters, true);
                    return false;
                }
                // License renewal runs before any update query, and its result is not used here.
                Task.Run(async () =>
                {
                    return await QUALARAFunctions.TryAutoLicenseRenewalAsync();
                }).GetAwaiter().GetResult();
                FullDataReleaseCheckResult isNewFullDataReleaseAvailable = _androidBackground.IsNewFullDataReleaseAvailable();
                // A full data release takes precedence over incremental updates. Returning false
                // means the receiver sends no "UpdateDB" message. Whether a notification is shown
                // is left to the facade.
                if (isNewFullDataReleaseAvailable != null
                    && isNewFullDataReleaseAvailable.IsNewFullDataReleaseAvailable)
                {
                    _logger.Info($"New full data release available: {isNewFullDataReleaseAvailable.IsNewFullDataReleaseAvailable}");
                    if (BackgroundUpdateFacade<AndroidBackgroundUpdateFacade>.Instance.ShouldSendFullDataReleaseNotification(isNewFullDataReleaseAvailable))
                    {
                        _androidBackground.SendNotification(Fennozo.Facade.Properties.Resources.MSG_TITLE_NEW_FULL_DATABASE, QUALARA.Fennozo.Resources.Windows.Resource.MESSAGE_NEW_FULL_DATABASE);
                    }
                    result = false;
                    return result;
                }
                bool updateAvailable = _androidBackground.IsNewDatabaseUpdateAvailable();
                _logger.Info($"New db-update available: {updateAvailable}");
                // The result reflects availability, not installation. If RunUpdate throws, the
                // error is logged as a BackgroundUpdateException and result stays true.
                result = updateAvailable;
                if (updateAvailable)
                {
                    new AppCenterAnalytics().LogEvent("Background scheduler: New update found and all conditions met. Start update installation");
                    try
                    {
                        _androidBackground.RunUpdate();
                    } catch (Exception ex)
                    {
                        _logger.Error(new BackgroundUpdateException(ex.Message, ex));
                    }
                }
            } catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
                // Inner exceptions are logged separately, because the outer message alone may hide
                // the underlying failure.
                if (ex.InnerException != null)
                {
                    _logger.Error(ex.InnerException, ex.InnerException.Message);
                }
            }
            finally
            {
                // Runs on every path, including early returns and exceptions, so the job is always
                // finished and the in-progress flag always ends false.
                _updateJobService.JobFinished(_updateJobService.Parameters, true);
                _logger.Info("Run CheckUpdateJob is finished");
                _systemSettings.SyncIsBackgroundUpdateInProgress();
                _systemSettings.IsBackgroundUpdateInProgress = false;
                _systemSettings.SaveSystemSettings();
                _systemSettings.SyncIsBackgroundUpdateInProgress();
            }
            return result;
        }

        /// <summary>
        /// Allows a run on either of two paths. The normal path needs the app out of use, the
        /// current time inside the schedule window, no run already in progress, and download status
        /// empty or cancelled. The reset path needs only the app out of use, the time in the
        /// window, and the last check more than three days old. For example, a status left in
        /// another state with a stale check time passes through the reset path, which clears the
        /// temp folder and the flags first.
        /// </summary>
        private bool BackgroundUpdateIsAllowed()
        {
            var isInUse = IsAppInUse();
            var timeFitsInToScheduleWindow = _androidBackground.DoesCurrentTimeFitInToScheduleWindow(_systemSettings.ScheduledUpdateStartTime, _systemSettings.ScheduledUpdateEndTime);
            var currentDownloadStatus = _systemSettings.DownloadStatus;
            var isBackgroundAlreadyRunning = _systemSettings.IsBackgroundUpdateInProgress;
            var updateIsPossible = !isInUse && timeFitsInToScheduleWindow && !isBackgroundAlreadyRunning &&
                                   (currentDownloadStatus == QUALARADownloadStatus.DOWNLOAD_EMPTY ||
                                    currentDownloadStatus == QUALARADownloadStatus.DOWNLOAD_CANCELED);
            var updateIsAllowedButResetIsRequired = !isInUse && timeFitsInToScheduleWindow &&
                                                    IsLastUpdateCheckMoreThenXDaysAgo(3);
            _logger.Info($"{nameof(BackgroundUpdateIsAllowed)}:: currentDownloadStatus: {currentDownloadStatus}, isBackgroundAlreadyRunning: {isBackgroundAlreadyRunning}, isWithinScheduledTime: {timeFitsInToScheduleWindow}");
            if (updateIsPossible)
            {
                _logger.Info($"{nameof(BackgroundUpdateIsAllowed)}:: Conditions met, returning true");
                return true;
            }
            else if (!updateIsPossible && updateIsAllowedButResetIsRequired)
            {
                _logger.Info($"{nameof(BackgroundUpdateIsAllowed)}:: Resetting update status, returning true");
                _androidBackground.CleanUp(LocalStorage.GetTempFolder());
                _systemSettings.DownloadStatus = QUALARADownloadStatus.DOWNLOAD_EMPTY;
                _systemSettings.IsBackgroundUpdateInProgress = false;
                return true;
            }
            _logger.Info($"{nameof(BackgroundUpdateIsAllowed)}:: Conditions not met, returning false");
            return false;
        }

        /// <summary>
        /// Returns true when no last-check time is stored. A value that does not parse in the exact
        /// "yyyy-MM-dd HH:mm:ss" form returns false. Otherwise the stored time plus the given days
        /// is compared with local now, so with 3 days, a check three days and one second old
        /// returns true.
        /// </summary>
        private bool IsLastUpdateCheckMoreThenXDaysAgo(int days)
        {
            var lastUpdateCheck = _systemSettings.LastUpdateCheck;
            _logger.Info($"{nameof(IsLastUpdateCheckMoreThenXDaysAgo)}:: Last update check time string: {lastUpdateCheck}");
            bool result;
            if (string.IsNullOrWhiteSpace(lastUpdateCheck))
                result = true;
            else
                result = DateTime.TryParseExact(lastUpdateCheck, "yyyy-MM-dd HH:mm:ss",
                         CultureInfo.InvariantCulture, DateTimeStyles.None, out var result1) &&
                         result1.AddDays(days) < DateTime.Now;
            _logger.Info($"{nameof(IsLastUpdateCheckMoreThenXDaysAgo)}:: Is last update check more then {days} ago: {result}");
            return result;
        }
        
        /// <summary>
        /// Reads this process's importance. Foreground or Visible counts as in use, so background
        /// updates run only while the app is not on screen.
        /// </summary>
        private bool IsAppInUse()
        {
            var appProcessInfo = new Android.App.ActivityManager.RunningAppProcessInfo();
            Android.App.ActivityManager.GetMyMemoryState(appProcessInfo);
            var isInuse = (int)appProcessInfo.Importance == (int)Android.App.Importance.Foreground
                   || (int)appProcessInfo.Importance == (int)Android.App.Importance.Visible;
            _logger.Info($"{nameof(IsAppInUse)}:: Current AppImportance: {appProcessInfo.Importance}");
            _logger.Info($"{nameof(IsAppInUse)}:: Returning {isInuse}");

            return isInuse;
        }

        /// <summary>
        /// Called by CheckUpdateJobManager.Stop before it cancels the task, so a running update is
        /// told to stop as well as being cancelled. Failures are only logged.
        /// </summary>
        public void Stop()
        {
            try
            {
                _androidBackground.StopUpdate();
            } catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// AsyncTask calls this on the main thread only when the task was not cancelled. It
        /// delivers the result to CheckUpdateResultReceiver through the job's broadcast.
        /// </summary>
        protected override void OnPostExecute(bool result)
        {
            try
            {
                base.OnPostExecute(result);
                _updateJobService.BroadCastResult(result);
                _updateJobService.JobFinished(_updateJobService.Parameters, true);
            } catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
            }
        }
        
        protected override void OnProgressUpdate(params Object[] native_values)
        {
            // Nothing to do here
            var progress = native_values[0];
        }

        /// <summary>
        /// AsyncTask calls this instead of OnPostExecute after Cancel, so listeners always get a
        /// false result.
        /// </summary>
        protected override void OnCancelled()
        {
            try
            {
                _updateJobService.BroadCastResult(false);
                base.OnCancelled();
            } catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
            }
        }

        /// <summary>
        /// Posts a notification on the channel with ID CheckUpdateNotificationChannelID. From
        /// Android 8 onward, that channel must already exist for the notification to appear.
        /// </summary>
        private void sentNotification(string text)
        {
            var context = Application.Context;
            Android.App.Notification notification = null;
            try
            {
                notification = new NotificationCompat.Builder(context, CheckUpdateHelper.CheckUpdateNotificationChannelID)
                    .SetContentTitle("Check for updates")
                    .SetContentText(text)
                    .SetCategory("service")
                    .Build();

                var notificationManager = context.GetSystemService(Context.NotificationService) as Android.App.NotificationManager;
                notificationManager.Notify(_notificationId++, notification);
            } catch (Exception ex)
            {
                _logger.Error(ex, ex.Message);
            }
        }
    }
}
