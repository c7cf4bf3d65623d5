/*
 * Runs the Android side of the background database update. It builds the update filter with
 * Android details and throttles full-data-release notifications per version and per day. It
 * downloads the update files one by one through a DownloadService and installs them into the data
 * folder. Download fills DownloadCollection, downloads each entry and installs only if every entry
 * completed, then deletes the temp files, notifies and calls OnUpdateFinished. StopUpdate works
 * through the same DownloadCollection and _downloadService, so clearing the list stops the loop
 * and skips installation. OnUpdateStarted and OnUpdateFinished set and clear
 * IsBackgroundUpdateInProgress in SystemSettings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.Core.App;
using AndroidX.Core.Content;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.Models.Enums;
using QUALARA.Mobile.App.ViewModels;
using QUALARA.Fennozo.Business.UpdateEntities;
using QUALARA.Fennozo.Facade;
using com.fennozo.DrasaZo;
using com.fennozo.DrasaZo.Models;
using Environment = Android.OS.Environment;
using View = Android.Views.View;

namespace QUALARA.Mobile.App.Droid
{
    public class AndroidBackgroundUpdateFacade : BackgroundUpdateFacade<AndroidBackgroundUpdateFacade>
    {
        private readonly IQualaraLogger _logger = new NLogManager()
            .GetLog(Helpers.GetCurrentClassPath());


        public AndroidBackgroundUpdateFacade()
        {
            DownloadCollection = new List<UpdateFile>();
        }

        /// <summary>
        /// Increments once per notification and serves as both the notification id and the
        /// PendingIntent request code, so each notification keeps its own tap intent instead of
        /// replacing the last one. It starts at 0 for every new instance.
        /// </summary>
        private int _notificationId;
        /// <summary>
        /// Created anew by each Download run; StopUpdate cancels whichever instance is current, and
        /// does nothing if no run has started.
        /// </summary>
        private DownloadService _downloadService;

        /// <summary>
        /// Holds the files of the current run and doubles as the cancel signal: StopUpdate empties
        /// it, and Download checks the count after each file.
        /// </summary>
        public List<UpdateFile> DownloadCollection { get; private set; }

        /// <summary>
        /// Takes every filter field from the base and replaces only the OS name, OS version and
        /// software version.
        /// </summary>
        protected override async Task<ConfigFilter> CreateUpdateConfigFilterAsync(bool checkDbCorruption = false)
        {
            var deviceHelper = new DeviceInfo();
            var swVersion = deviceHelper.GetSoftwareVersion();
            var sysVersion = deviceHelper.GetDeviceInfo().SystemVersion;

            // Only the OS, the OS version and the software version are overridden for Android.
            var config = await base.CreateUpdateConfigFilterAsync(checkDbCorruption);

            config.OS = "Android";
            config.OSVersionNumber = sysVersion;
            config.SoftwareVersion = swVersion;

            return config;
        }

        /// <summary>
        /// Checks the release version first and the database version second. A version that differs
        /// from the stored one is stored with a fresh timestamp and yields true. A matching version
        /// yields true only when the stored timestamp is missing, unparseable or at least 24 hours
        /// old. Both checks share one timestamp. Example: stored release "5", incoming "5", last
        /// sent 23 hours ago, so the release check falls through; an incoming database version that
        /// differs from the stored one still returns true.
        /// </summary>
        public override bool ShouldSendFullDataReleaseNotification(FullDataReleaseCheckResult checkResult)
        {
            if (checkResult != null && checkResult.IsNewFullDataReleaseAvailable)
            {
                var sentReleaseVersion = SystemSettings.Instance.SentFullDataReleaseNotificationByReleaseVersion;
                var sentDatabaseVersion = SystemSettings.Instance.SentFullDataReleaseNotificationByDatabaseVersion;
                var sentFullDataReleaseNotificationTimeStamp = SystemSettings.Instance.SentFullDataReleaseNotificationTimeStamp;
                // MinValue marks "never sent or unreadable", which the checks below treat as due.
                var sentFullDataReleaseNotificationTimeStampDateTime = DateTime.MinValue;

                if (!string.IsNullOrWhiteSpace(sentFullDataReleaseNotificationTimeStamp) && DateTime.TryParse(sentFullDataReleaseNotificationTimeStamp, out var time))
                {
                    sentFullDataReleaseNotificationTimeStampDateTime = time;
                }

                if (!string.IsNullOrWhiteSpace(checkResult.FullDataReleaseVersion))
                {
                    if (sentReleaseVersion != checkResult.FullDataReleaseVersion)
                    {
                        SystemSettings.Instance.SentFullDataReleaseNotificationByReleaseVersion = checkResult.FullDataReleaseVersion;
                        // Settings are saved before returning, so the next call already sees this
                        // version and time.
                        SystemSettings.Instance.SentFullDataReleaseNotificationTimeStamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        SystemSettings.Instance.SaveSystemSettings();
                        return true;
                    }
                    else if (sentReleaseVersion == checkResult.FullDataReleaseVersion)
                    {
                        // Reminder window: the same release version is announced again once 24
                        // hours have passed since the last notification.
                        var tsCompare = sentFullDataReleaseNotificationTimeStampDateTime.AddHours(24);

                        if (sentFullDataReleaseNotificationTimeStampDateTime == DateTime.MinValue || DateTime.Now >= tsCompare)
                        {
                            SystemSettings.Instance.SentFullDataReleaseNotificationTimeStamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            SystemSettings.Instance.SaveSystemSettings();
                            return true;
                        }
                    }
                }

                // Reached when the release version is blank, or is unchanged and still inside the
                // 24-hour window.
                if (!string.IsNullOrWhiteSpace(checkResult.FullDataDatabaseVersion))
                {
                    if (sentDatabaseVersion != checkResult.FullDataDatabaseVersion)
                    {
                        SystemSettings.Instance.SentFullDataReleaseNotificationByDatabaseVersion = checkResult.FullDataDatabaseVersion;
                        SystemSettings.Instance.SentFullDataReleaseNotificationTimeStamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        SystemSettings.Instance.SaveSystemSettings();
                        return true;
                    }
                    else if (sentDatabaseVersion == checkResult.FullDataDatabaseVersion)
                    {
                        var tsCompare = sentFullDataReleaseNotificationTimeStampDateTime.AddHours(24);

                        if (sentFullDataReleaseNotificationTimeStampDateTime == DateTime.MinValue || DateTime.Now >= tsCompare)
                        {
                            SystemSettings.Instance.SentFullDataReleaseNotificationTimeStamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                            SystemSettings.Instance.SaveSystemSettings();
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Builds a notification that opens MainActivity when tapped and posts it on the
        /// check-update channel. The two update titles add the "updatemgmt" page extra; any other
        /// title adds an empty page.
        /// </summary>
        public override void SendNotification(string title, string message)
        {
            _logger.Info("Executing SendNotification");

            #region setting up

            _logger.Info("Send background update process notification");
            // Post-increment, so the first notification uses id 0 and the next uses 1.
            var msgId = _notificationId++;
            var page = string.Empty;
            Intent resultIntent = null;
            PendingIntent resultPendingIntent = null;
            Context context = Application.Context;

            Notification androidNotification = null;
            NotificationManager notificationManager = null;
            NotificationCompat.Builder notificationBuilder = null;

            #endregion

            #region setting up notification intent

            resultIntent = new Intent(Application.Context, typeof(MainActivity));

            // ClearTop reuses an existing MainActivity in the task and closes activities above it,
            // instead of stacking a new one.
            resultIntent.AddFlags(ActivityFlags.ClearTop);

            if (title == Fennozo.Facade.Properties.Resources.DATABASE_UPDATED ||
                title == Fennozo.Facade.Properties.Resources.MSG_TITLE_NEW_FULL_DATABASE)
            {
                page = "updatemgmt";
            }

            resultIntent.PutExtra(NOTIFICATION_PUT_EXTRA_PAGE, page);
            // Android 12 and later require an explicit mutability flag on PendingIntent. The
            // unique request code keeps intents with different extras from overwriting each other.
            resultPendingIntent = PendingIntent.GetActivity(Application.Context, msgId, resultIntent, PendingIntentFlags.Immutable);

            #endregion

            #region building notification

            // On Android 8 and later, a notification posted to a channel that hasn't been created
            // is not shown.
            notificationBuilder = new NotificationCompat.Builder(context, CheckUpdateHelper
                    .CheckUpdateNotificationChannelID)
                .SetContentIntent(resultPendingIntent)
                .SetAutoCancel(true)
                .SetContentTitle(title)
                .SetContentText(message)
                .SetSmallIcon(Resource.Drawable.ic_stat_fennozo)
                .SetCategory("service");

            androidNotification = notificationBuilder.Build();

            notificationManager = context.GetSystemService(Context.NotificationService) as NotificationManager;
            notificationManager.Notify(msgId, androidNotification);

            MainActivity.StartProcessStartUpUri = true;

            _logger.Info("Finished executing SendNotification");

            #endregion
        }

        /// <summary>
        /// The finally block marks the result as cancelled by the user even when clearing or
        /// cancelling throws, and also when no download was running.
        /// </summary>
        public override void StopUpdate()
        {
            _logger.Info("Executing StopUpdate");

            try
            {
                if (DownloadCollection != null && DownloadCollection.Count > 0)
                {
                    DownloadCollection.Clear();
                }

                _downloadService?.Cancel();
            }
            catch (Exception e)
            {
                _logger.Error(e, e.Message);
            }
            finally
            {
                Instance.UpdateResultInfo.UpdateResultStatus = UpdateResult.UpdateCancelledByUser;
            }
            
            _logger.Info("Finished executing StopUpdate");
        }

        /// <summary>
        /// Runs synchronously. The step value appears only in the log. GetAwaiter().GetResult()
        /// blocks on each download and rethrows its original exception rather than an
        /// AggregateException.
        /// </summary>
        protected override void Download(string[] files, uint step)
        {
            _logger.Info($"Executing {nameof(Download)} with step {step}");

            // The scheduled run proceeds only when no download is under way (none yet, or the last
            // one cancelled). Any other status means a manual download owns the service, and this
            // run does nothing.
            if (SystemSettings.Instance.DownloadStatus == QUALARADownloadStatus.DOWNLOAD_EMPTY || SystemSettings.Instance.DownloadStatus == QUALARADownloadStatus.DOWNLOAD_CANCELED)
            {
                // Resetting the list keeps leftovers from an earlier run from being downloaded
                // again.
                if (DownloadCollection == null)
                {
                    DownloadCollection = new List<UpdateFile>();
                }
                else
                {
                    DownloadCollection.Clear();
                }

                _logger.Info($"{nameof(Download)}:: TempFolderLocation: {Instance.TempFolderLocation}");

                _downloadService = new DownloadService();

                _downloadService.Initialize(Instance.TempFolderLocation, Instance.AllowMobileData, false, true);

                var filesToCleanUp = new List<string>();
                // Used only for the final CleanUp call, not as the download target; files download
                // into the temp folder passed to Initialize.
                var downloadsDirectory = Application.Context.GetExternalFilesDir(Environment.DirectoryDownloads)
                    .AbsolutePath;
                var updateResult = Instance.AvailableUpdateResult;

                _logger.Info($"{nameof(Download)}:: Mapping {nameof(AvailableUpdateResult.DatabaseSelectionFile)}");

                // A null selection file maps to null and is skipped in the merge below.
                var databaseSelectionFile = MapToDatabaseSelectionFile(updateResult.DatabaseSelectionFile, updateResult.DatabaseSelectionFile?.Name);

                _logger.Info($"{nameof(Download)}:: Mapping {nameof(AvailableUpdateResult.DatabaseInfoFiles)}");

                // Select is lazy, so the mapping runs during the foreach below. A null list stays
                // null and is filtered out in the merge.
                var databaseInfoFiles = updateResult.DatabaseInfoFiles?.Select(dbInfo =>
                {
                    return MapToDatabaseInfoFile(dbInfo, dbInfo.Name);
                });

                _logger.Info($"{nameof(Download)}:: Mapping {nameof(AvailableUpdateResult.DatabaseFiles)}");

                var databaseFiles = updateResult.DatabaseFiles?.Select(dbFile =>
                {
                    return MapToDatabaseUpdateFile(dbFile, dbFile.UpdatePackage);
                });

                // The merge order is the download order: the selection file first, then the info
                // files, then the database files.
                var filesToDownload = new IEnumerable<UpdateFile>[] { (databaseSelectionFile != null) ? new[] { databaseSelectionFile } : null, databaseInfoFiles, databaseFiles }
                    .Where(updateFiles => updateFiles != null)
                    .SelectMany(updateFiles => updateFiles);

                _logger.Info($"{nameof(Download)}:: Adding downloads to {nameof(DownloadCollection)}");

                foreach (var file in filesToDownload)
                {
                    // Duplicates are dropped according to UpdateFile's equality.
                    if (!DownloadCollection.Contains(file))
                        DownloadCollection.Add(file);
                }

                // Iterates over a snapshot so that StopUpdate clearing the list doesn't invalidate
                // the enumerator mid-loop.
                foreach (var file in DownloadCollection?.ToList())
                {
                    try
                    {
                        _downloadService.StartDownloadAsync(file, System.Threading.CancellationToken.None, true).GetAwaiter().GetResult();
                        file.DownloadStatus = FileDownloadStatus.COMPLETED;
                        // The service's temp path is read right after each download, so it is the
                        // path of the file just downloaded. These paths feed both installation and
                        // deletion.
                        filesToCleanUp.Add(_downloadService.TmpDownloadFilePath);
                    }
                    catch (Exception)
                    {
                        file.DownloadStatus = FileDownloadStatus.FAILED;
                        // Any failure ends the whole run here: nothing is installed, no temp files
                        // are deleted, CleanUp is skipped and OnUpdateFinished is not called from
                        // this method.
                        throw;
                    }

                    // Lets StopUpdate stop the run after the file currently downloading.
                    if (DownloadCollection != null && DownloadCollection.Count == 0)
                        break;
                }

                // A collection emptied by StopUpdate, or a null one, installs nothing.
                if (DownloadCollection is { Count: > 0 } && DownloadCollection.All(file => file.DownloadStatus == FileDownloadStatus.COMPLETED))
                {
                    // Installation copies or extracts from the temp paths, so it must run before
                    // CleanUpCompletedDownloads deletes them.
                    InstallUpdateInDataDirectory(filesToCleanUp);

                    CleanUpCompletedDownloads(filesToCleanUp);

                    SendNotification(Fennozo.Facade.Properties.Resources.DATABASE_UPDATED, string.Format(Fennozo.Facade.Properties.Resources.DOWNLOADED_INSTALLED_LATEST_DB, Instance.AvailableUpdateResult.DatabaseSelectionFile?.Name));

                    Instance.UpdateResultInfo.UpdateResultStatus = UpdateResult.UpdateSuccessful;
                    OnUpdateFinished(Instance.UpdateResultInfo);
                }
                
                // Runs whether or not installation took place, as long as no exception escaped
                // above.
                CleanUp(downloadsDirectory);

                _logger.Info($"Finished executing {nameof(Download)} with step {step}");
            }
            else
            {
                _logger.Info($"Download has already been started manually. No longer executing {nameof(Download)}");
            }
        }

        /// <summary>
        /// Forwards to the base implementation and exposes it as a public member of this type.
        /// </summary>
        public void CleanUp(string directory)
        {
            base.CleanUp(directory);
        }

        /// <summary>
        /// File.Delete does not throw for a path that doesn't exist, so a file removed earlier is
        /// skipped silently.
        /// </summary>
        private static void CleanUpCompletedDownloads(List<string> completedDownloads)
        {
            completedDownloads.ForEach(file =>
            {
                File.Delete(file);
            });
        }

        /// <summary>
        /// A path ending in ".zip" is matched regardless of case and trailing whitespace, so
        /// "DB.ZIP " counts as an archive. Plain files are placed first, archives second.
        /// </summary>
        private void InstallUpdateInDataDirectory(List<string> completedDownloads)
        {
            var zipFiles = completedDownloads.Where(file => file.ToLower().Trim().EndsWith(".zip")).ToList();

            MoveToDataDirectory(completedDownloads.Except(zipFiles));

            ExtractToDataDirectory(zipFiles);
        }

        /// <summary>
        /// Copies with overwrite rather than moving; the originals stay until
        /// CleanUpCompletedDownloads deletes them. A failure is logged and rethrown, which stops
        /// the remaining files.
        /// </summary>
        private void MoveToDataDirectory(IEnumerable<string> filesToMove)
        {
            foreach (var file in filesToMove)
            {
                _logger.Info($"{nameof(MoveToDataDirectory)}: " + Path.GetFileName(file));

                try
                {
                    var fileName = Path.GetFileName(file);
                    var tempDestinationFileName = Path.Combine(Instance.DataFolderLocation, fileName);

                    File.Copy(file, tempDestinationFileName, true);
                }
                catch (Exception e)
                {
                    _logger.Error(e, $"Failed to move dowloaded file {file}");
                    throw;
                }
            }
        }

        /// <summary>
        /// ExtractedFiles is read after each ExtractArchive call. An archive that yields nothing is
        /// treated as a failure and stops the loop with FileNotFoundException.
        /// </summary>
        private void ExtractToDataDirectory(IEnumerable<string> zipFiles)
        {
            foreach (var file in zipFiles)
            {
                _logger.Info($"{nameof(ExtractToDataDirectory)}: Extracting zipfile " + Path.GetFileName(file));

                ExtractArchive(file, Instance.DataFolderLocation);

                if (ExtractedFiles == null || !ExtractedFiles.Any())
                {
                    throw new FileNotFoundException("Could not extract zip file", file);
                }
            }
        }

        /// <summary>
        /// Name reads like "123 : v4" for vehicle file number 123 and version 4. The URL joins
        /// package and file name, e.g. "pkg" and "a.zip" give "pkg/a.zip"; a rooted FileName makes
        /// Path.Combine return FileName alone.
        /// </summary>
        private static com.fennozo.DrasaZo.Models.DatabaseUpdateFile MapToDatabaseUpdateFile(DatabaseUpdateFileViewModel dbUpdate, string updatePackageName)
        {
            return new com.fennozo.DrasaZo.Models.DatabaseUpdateFile()
            {
                FileName = dbUpdate.FileName,
                Version = dbUpdate.Version,
                Name = $"{dbUpdate.VehicleFileNr} : v{dbUpdate.Version}",
                Url = Path.Combine(updatePackageName, dbUpdate.FileName)
            };
        }

        /// <summary>
        /// The caller passes the info entry's own Name as the package part of the URL.
        /// </summary>
        private static com.fennozo.DrasaZo.Models.DatabaseInfoFile MapToDatabaseInfoFile(DatabaseInfoFileViewModel dbInfo, string updatePackageName)
        {
            return new com.fennozo.DrasaZo.Models.DatabaseInfoFile()
            {
                FileName = dbInfo.FileName,
                Url = Path.Combine(updatePackageName, dbInfo.FileName)
            };
        }

        /// <summary>
        /// Returns null for a null input so the merge in Download can skip it. The display name is
        /// fixed rather than taken from the input.
        /// </summary>
        private static com.fennozo.DrasaZo.Models.DatabaseSelectionFile MapToDatabaseSelectionFile(DatabaseSelectionFileViewModel file, string updatePackageName)
        {
            if (file == null)
            {
                return null;
            }

            return new com.fennozo.DrasaZo.Models.DatabaseSelectionFile()
            {
                FileName = file.FileName,
                Name = "norlato.sqlite",
                Url = Path.Combine(updatePackageName, file.FileName)
            };
        }

        /// <summary>
        /// Stamps EndTime, then records the last check time (the start time) and the numeric result
        /// code. On success it also records the install time and broadcasts "UpdateDB" through
        /// MessagingCenter. Errors are logged, with the inner exception if present, and never
        /// propagate.
        /// </summary>
        protected override void OnUpdateFinished(UpdateResultInfo updateResultInfo)
        {
            _logger.Info("Executing OnUpdateFinished");

            try
            {
                if (updateResultInfo == null)
                {
                    _logger.Info("Empty update resultinfo");
                }

                if (updateResultInfo != null)
                {
                    updateResultInfo.EndTime = DateTime.Now;

                    var startTime = SystemSettings.Instance.ScheduledUpdateStartTime;
                    var endTime = SystemSettings.Instance.ScheduledUpdateEndTime;

                    if (DoesCurrentTimeFitInToScheduleWindow(startTime, endTime))
                    {
                        // Reflection logs each public property whose value is non-null, one "Name:
                        // X - Value: Y" line each, and only inside the scheduled window.
                        var result = updateResultInfo.GetType().GetProperties().Select(p => new KeyValuePair<string, string>(p.Name, p.GetValue(updateResultInfo, null)?.ToString())).Where(x => x.Value != null);
                        if (result != null)
                        {
                            foreach (var r in result)
                            {
                                _logger.Info($"Name: {r.Key} - Value: {r.Value}");
                            }
                        }
                    }

                    SystemSettings.Instance.LastUpdateCheck = updateResultInfo.StartTime.ToString("yyyy-MM-dd HH:mm:ss");
                    // The enum is stored as its underlying number, so reordering UpdateResult
                    // members would change what stored values mean.
                    SystemSettings.Instance.LastUpdateCheckResult = (long)updateResultInfo.UpdateResultStatus;

                    if (updateResultInfo.UpdateResultStatus == UpdateResult.UpdateSuccessful)
                    {
                        SystemSettings.Instance.LastUpdateInstalled = updateResultInfo.EndTime.ToString("yyyy-MM-dd HH:mm:ss");

                        Xamarin.Forms.MessagingCenter.Send<object>(this, "UpdateDB");
                    }
                }
            }
            catch (Exception e)
            {
                _logger.Error(e, e.Message);

                if (e.InnerException != null)
                {
                    _logger.Error(e.InnerException, e.InnerException.Message);
                }
            }
            finally
            {
                // The in-progress flag is cleared and saved in finally, so a failure while
                // recording results cannot leave it set to true.
                SystemSettings.Instance.SyncIsBackgroundUpdateInProgress();
                SystemSettings.Instance.IsBackgroundUpdateInProgress = false;
                SystemSettings.Instance.SaveSystemSettings();
                SystemSettings.Instance.SyncIsBackgroundUpdateInProgress();
            }
            
            _logger.Info("Finished executing OnUpdateFinished");
        }

        /// <summary>
        /// Sets and saves the flag that OnUpdateFinished's finally block clears.
        /// </summary>
        protected override void OnUpdateStarted()
        {
            _logger.Info("Executing OnUpdateStarted");
            _logger.Info("Update started");
            _logger.Info("Set is background update in progress to true");

            SystemSettings.Instance.IsBackgroundUpdateInProgress = true;
            SystemSettings.Instance.SaveSystemSettings();

            _logger.Info("Finished executing OnUpdateStarted");
        }

        /// <summary>
        /// Returns 0 when device properties or the free-storage value are missing, so an unknown
        /// value reads as no free space.
        /// </summary>
        protected override ulong GetAvailableFreeSpace()
        {
            var deviceInfo = new DeviceInfo();
            DeviceProperties props = deviceInfo.GetDeviceInfo();
            if (props != null)
            {
                if (props.FreeInternalStorage.HasValue)
                {
                    return props.FreeInternalStorage.Value;
                }
            }

            return 0;
        }
    }
}
