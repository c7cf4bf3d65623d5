/*
 * Supplies the Android hooks for the generic update facade. It sets the persisted in-progress flag
 * when an update starts and clears it when the update finishes, after recording the start time,
 * the status and, on success, the install time. It also reports free internal storage and posts
 * tap-to-open notifications that send database-updated notices to the update management page.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using AndroidX.Core.App;
using QUALARA.Mobile.App.Helpers;
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.Resources.Internationalization;
using QUALARA.Fennozo.Facade;
using Microsoft.Extensions.Logging;
using System;

namespace QUALARA.Mobile.App.Droid
{
    public class AndroidUpdateFacade : UpdateFacade
    {
        /// <summary>
        /// Per-object notification id, post-incremented so each notification and its PendingIntent
        /// get their own id, starting at 0.
        /// </summary>
        private int _notificationId = 0;
        /// <summary>
        /// Logger and settings are resolved from ServiceHelper by field initializers, which run
        /// before the base constructor.
        /// </summary>
        private readonly ILogger _logger = ServiceHelper.GetService<ILogger<AndroidUpdateFacade>>();
        private readonly ISystemSettings _systemSettings = ServiceHelper.GetService<ISystemSettings>();

        /// <summary>
        /// Passes every argument unchanged to the base; AndroidUpdateFacadeBuilder supplies them by
        /// name.
        /// </summary>
        public AndroidUpdateFacade(
            string databaseFolderLocation,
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
            : base(
                  databaseFolderLocation,
                  dataFolderLocation,
                  tempFolderLocation,
                  updateServerAddress,
                  port,
                  userName,
                  password,
                  bypassProxy,
                  serverConfigPath,
                  scheduledUpdateStartTime,
                  scheduledUpdateEndTime,
                  isUpdateRunning)
        {
            _logger.LogInformation("Initialising AndroidUpdateFacade");
        }

        protected override void OnUpdateStarted()
        {
            _logger.LogInformation("Update started");

            _logger.LogInformation("Set is background update in progress to true");
            _systemSettings.IsBackgroundUpdateInProgress = true;
            _systemSettings.SaveSystemSettings();
        }

        /// <summary>
        /// Unlike the background variant, no UpdateDB message is sent and no result properties are
        /// logged. The finally block clears and saves the flag even if recording throws, and that
        /// save is the only one here, so it also persists the LastUpdate values.
        /// </summary>
        protected override void OnUpdateFinished(UpdateResultInfo updateResultInfo)
        {
            _logger.LogInformation("Update finished");

            try
            {
                // Save latest update attempt on application level
                if (updateResultInfo != null)
                {
                    _systemSettings.LastUpdateCheck = updateResultInfo.StartTime.ToString("yyyy-MM-dd HH:mm:ss");
                    _systemSettings.LastUpdateCheckResult = (int)updateResultInfo.UpdateResultStatus;

                    if (updateResultInfo.UpdateResultStatus == UpdateResult.UpdateSuccessful)
                    {
                        _systemSettings.LastUpdateInstalled = updateResultInfo.EndTime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, ex.Message);

                if (ex.InnerException is not null) { _logger.LogError(ex.InnerException, ex.InnerException.Message); }
            }
            finally
            {
                _logger.LogInformation("For safety set IsBackgroundUpdateInProgress to false");
                _systemSettings.SyncIsBackgroundUpdateInProgress();

                _systemSettings.IsBackgroundUpdateInProgress = false;
                _systemSettings.SaveSystemSettings();

                _systemSettings.SyncIsBackgroundUpdateInProgress();
                _logger.LogInformation($"Current value IsBackgroundUpdateInProgress: {_systemSettings.IsBackgroundUpdateInProgress:G}");
            }
        }

        /// <summary>
        /// Returns null rather than 0 when device info is missing or has no free storage value, so
        /// callers can tell unknown from empty.
        /// </summary>
        protected override ulong? GetAvailableFreeSpace()
        {
            var deviceInfo = new DeviceInfo();
            var deviceProperties = deviceInfo.GetDeviceInfo();

            if (deviceProperties != null)
            {
                return deviceProperties.FreeInternalStorage;
            }

            return default;
        }

        protected override void SendNotification(string title, string message)
        {
            _logger.LogInformation("Send background update process notification");

            var id = _notificationId++;
            var pageName = string.Empty;
            Intent intent = null;
            PendingIntent contentIntent = null;

            var context = Android.App.Application.Context;
            Notification notification = null;

            intent = new Intent(Android.App.Application.Context, typeof(MainActivity));
            intent.AddFlags(ActivityFlags.ClearTop);


            if (title == Labels.DATABASE_UPDATED)
            {
                pageName = "updatemgmt";
            }

            intent.PutExtra(NOTIFICATION_PUT_EXTRA_PAGE, pageName);

            // UpdateCurrent replaces the extras of a matching pending intent with this page name,
            // and the id used as request code keeps the intents apart per notification.
            contentIntent = Android.App.PendingIntent.GetActivity(
                        Android.App.Application.Context, id, intent, PendingIntentFlags.UpdateCurrent | PendingIntentFlags.Immutable);

            notification = new NotificationCompat.Builder(context, CheckUpdateHelper.CheckUpdateNotificationChannelID)
                    .SetContentIntent(contentIntent)
                    .SetAutoCancel(true)
                    .SetContentTitle(title)
                    .SetContentText(message)
                    .SetCategory(Notification.CategoryService)
                    .SetSmallIcon(Resource.Drawable.icon_vsb_diaber_size_3)
                    .Build();

            var manager = context.GetSystemService(Context.NotificationService) as Android.App.NotificationManager;
            manager.Notify(id, notification);

            MainActivity.StartProcessStartUpUri = true;
        }
    }
}
