/*
 * Runs the Android side of a background database update on top of the generic background facade.
 * Before a check it adds OS and software versions to the filter built by the base, and when a full
 * data release is found it limits how often the notice is sent using the version and timestamp
 * kept in system settings. Download maps the selection, info and update files into
 * DownloadCollection and fetches them one at a time through the download service. It then copies
 * plain files and extracts zip archives into the data folder, notifies and records the result.
 * StopUpdate empties the same DownloadCollection and cancels the service, which makes the download
 * loop stop after its current file. OnUpdateStarted and OnUpdateFinished set and clear the
 * persisted in-progress flag around a run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using AndroidX.Core.App;
using QUALARA.Mobile.App.Apis.Download;
using QUALARA.Mobile.App.Apis.Download.EventArgs;
using QUALARA.Mobile.App.Apis.Download.Models;
using QUALARA.Mobile.App.Helpers;
using QUALARA.Mobile.App.Resources.Internationalization;
using QUALARA.Mobile.App.UpdateEntities;
using QUALARA.Fennozo.Facade;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using static QUALARA.Mobile.App.Models.Enums;

namespace QUALARA.Mobile.App.Droid
{
    public class AndroidBackgroundUpdateFacade : BackgroundUpdateFacade<AndroidBackgroundUpdateFacade>
    {
        /// <summary>
        /// Notification id counter, post-incremented per notification, so the first id is 0 and
        /// each later notice gets a new id and PendingIntent request code instead of replacing an
        /// earlier one; a new facade object restarts at 0.
        /// </summary>
        private int _notificationId = 0;
        /// <summary>
        /// Nullable: StopUpdate checks it for null, while Download dereferences it directly.
        /// </summary>
        private IAndroidDownloadService? _downloadService;

        public AndroidBackgroundUpdateFacade() : base()
        {
            _logger = ServiceHelper.GetService<ILogger<AndroidBackgroundUpdateFacade>>();

            _downloadService = ServiceHelper.GetService<IAndroidDownloadService>();

            // Starts empty so StopUpdate and Download can use it before any download has run.
            DownloadCollection = new List<UpdateFile>();
        }

        /// <summary>
        /// Files queued for the current run. Download fills it and StopUpdate clears it; finding it
        /// empty after a file finishes is how Download learns the run was cancelled.
        /// </summary>
        public List<UpdateFile>? DownloadCollection { get; private set; }

        protected override async Task<ConfigFilter> CreateUpdateConfigFilterAsync(bool checkDbCorruption = false)
        {
            // Device values are read first, then the base builds the filter, then only the
            // platform fields are overwritten; checkDbCorruption goes straight to the base.
            var deviceInfo = new DeviceInfo();
            string swVersion = deviceInfo.GetSoftwareVersion();
            string sysVersion = deviceInfo.GetDeviceInfo().SystemVersion;

            //call base to populate the configFilter object, since we will only add specific implementation filtering
            ConfigFilter configFilter = await base.CreateUpdateConfigFilterAsync(checkDbCorruption);

            //Set the platform and system version for the configfilter
            configFilter.OS = "Android"; // we know its android
            configFilter.OSVersionNumber = sysVersion;
            configFilter.SoftwareVersion = swVersion;

            return configFilter;
        }

        /// <summary>
        /// Decides whether to announce a new full data release: at once for a version not seen
        /// before, then again at most every 24 hours. The release version is checked before the
        /// database version, and both share one stored timestamp. Any true result saves settings
        /// before returning.
        /// </summary>
        override public bool ShouldSendFullDataReleaseNotification(FullDataReleaseCheckResult checkResult)
        {
            if (checkResult != null && checkResult.IsNewFullDataReleaseAvailable)
            {
                var sentFullDataReleaseNotificationByReleaseVersion = _systemSettings.SentFullDataReleaseNotificationByReleaseVersion;
                var sentFullDataReleaseNotificationByDatabaseVersion = _systemSettings.SentFullDataReleaseNotificationByDatabaseVersion;

                var sentFullDataReleaseNotificationTimeStamp = _systemSettings.SentFullDataReleaseNotificationTimeStamp;

                // MinValue stands for never sent; it stays so when the stored timestamp is blank
                // or fails to parse, which makes the 24-hour checks below pass at once.
                var sentFullDataReleaseNotificationDateTime = DateTime.MinValue;
                if (!string.IsNullOrWhiteSpace(sentFullDataReleaseNotificationTimeStamp) &&
                    DateTime.TryParse(sentFullDataReleaseNotificationTimeStamp, out var outSentFullDataReleaseNotificationTimeStamp))
                {
                    sentFullDataReleaseNotificationDateTime = outSentFullDataReleaseNotificationTimeStamp;
                }

                if (!string.IsNullOrWhiteSpace(checkResult.FullDataReleaseVersion))
                {
                    // A new release version is stored with the current time and notifies
                    // immediately, without looking at the database version.
                    if (sentFullDataReleaseNotificationByReleaseVersion != checkResult.FullDataReleaseVersion)
                    {
                        _systemSettings.SentFullDataReleaseNotificationByReleaseVersion = checkResult.FullDataReleaseVersion;
                        _systemSettings.SentFullDataReleaseNotificationTimeStamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        _systemSettings.SaveSystemSettings();

                        return true;
                    }
                    else
                    {
                        if (sentFullDataReleaseNotificationByReleaseVersion == checkResult.FullDataReleaseVersion)
                        {
                            var futureDateTime = sentFullDataReleaseNotificationDateTime.AddHours(24);
                            // Same version: notify again only if there is no valid timestamp or 24
                            // hours have passed. Sent 25 hours ago gives true; sent 23 hours ago
                            // falls through to the database version check, where a different
                            // database version still returns true.
                            if (sentFullDataReleaseNotificationDateTime == DateTime.MinValue || DateTime.Now >= futureDateTime)
                            {
                                _systemSettings.SentFullDataReleaseNotificationTimeStamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                _systemSettings.SaveSystemSettings();
                                return true;
                            }
                        }
                    }
                }

                // Reached when the release version is blank, or when it matched and the 24-hour
                // window has not yet elapsed.
                if (!string.IsNullOrWhiteSpace(checkResult.FullDataDatabaseVersion))
                {
                    if (sentFullDataReleaseNotificationByDatabaseVersion != checkResult.FullDataDatabaseVersion)
                    {
                        _systemSettings.SentFullDataReleaseNotificationByDatabaseVersion = checkResult.FullDataDatabaseVersion;
                        _systemSettings.SentFullDataReleaseNotificationTimeStamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                        _systemSettings.SaveSystemSettings();

                        return true;
                    }
                    else
                    {
                        if (sentFullDataReleaseNotificationByDatabaseVersion == checkResult.FullDataDatabaseVersion)
                        {
                            var futureDateTime = sentFullDataReleaseNotificationDateTime.AddHours(24);
                            if (sentFullDataReleaseNotificationDateTime == DateTime.MinValue || DateTime.Now >= futureDateTime)
                            {
                                _systemSettings.SentFullDataReleaseNotificationTimeStamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                                _systemSettings.SaveSystemSettings();
                                return true;
                            }
                        }
                    }
                }
            }

            // Also the result for a null check result or when no new release is flagged; nothing
            // is written to settings then.
            return false;
        }

        /// <summary>
        /// Posts a notification whose tap opens MainActivity. The database-updated and
        /// new-full-database titles carry the update management page as the page extra; any other
        /// title carries an empty page name.
        /// </summary>
        public override void SendNotification(string title, string message)
        {
            _logger.LogInformation("Executing SendNotification");

            _logger.LogInformation("Send background update process notification");

            var id = _notificationId++;
            var context = Android.App.Application.Context;

            var intent = new Intent(Android.App.Application.Context, typeof(MainActivity));
            // With ClearTop, activities above an existing MainActivity are closed when the intent
            // is delivered.
            intent.AddFlags(ActivityFlags.ClearTop);

            var pageName = "";
            if (title == Labels.DATABASE_UPDATED || title == Labels.MSG_TITLE_NEW_FULL_DATABASE)
            {
                pageName = "updatemgmt";
            }

            intent.PutExtra(NOTIFICATION_PUT_EXTRA_PAGE, pageName);

            // The notification id doubles as the request code, so each PendingIntent is distinct
            // and keeps its own page extra.
            var contentIntent = Android.App.PendingIntent.GetActivity(
                        Android.App.Application.Context, id, intent, Android.App.PendingIntentFlags.Immutable);

            var notification = new NotificationCompat.Builder(context, CheckUpdateHelper.CheckUpdateNotificationChannelID)
                    .SetContentIntent(contentIntent)
                    .SetAutoCancel(true)
                    .SetContentTitle(title)
                    .SetContentText(message)
                    .SetCategory(Android.App.Notification.CategoryService)
                    .Build();

            var manager = context.GetSystemService(Context.NotificationService) as Android.App.NotificationManager;
            manager.Notify(id, notification);

            MainActivity.StartProcessStartUpUri = true;

            _logger.LogInformation("Finished executing SendNotification");
        }

        /// <summary>
        /// Cancels a running download. Clearing DownloadCollection makes the Download loop exit
        /// after its current file and skip installing, and Cancel is called only when the service
        /// exists. Errors are logged, not rethrown, and the finally block marks the shared result
        /// as cancelled by the user in every case.
        /// </summary>
        public override void StopUpdate()
        {
            _logger.LogInformation("Executing StopUpdate");

            try
            {
                // Clear internal download collection
                if (DownloadCollection != null && DownloadCollection.Count > 0)
                {
                    DownloadCollection.Clear();
                }

                if (_downloadService != null)
                {
                    _downloadService.Cancel();
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, ex.Message);
            }
            finally
            {
                BackgroundUpdateFacade<AndroidBackgroundUpdateFacade>.Instance.UpdateResultInfo.UpdateResultStatus = UpdateResult.UpdateCancelledByUser;
            }

            _logger.LogInformation("Finished executing StopUpdate");
        }

        /// <summary>
        /// Runs one download-and-install pass, but only when the stored download status is empty or
        /// cancelled; any other status is logged as a manual download already running and the
        /// method returns. The step value is only logged. A download, copy or extract failure
        /// propagates to the caller, skipping the notification, the result recording and CleanUp.
        /// </summary>
        protected override void Download(string[] files, uint step)
        {
            _logger.LogInformation($"Executing {nameof(Download)} with step {step}");

            if (_systemSettings.DownloadStatus == QUALARADownloadStatus.DOWNLOAD_EMPTY || _systemSettings.DownloadStatus == QUALARADownloadStatus.DOWNLOAD_CANCELED)
            {
                // Reset so that files from an earlier run are not downloaded again.
                if (DownloadCollection == null)
                {
                    DownloadCollection = new List<UpdateFile>();
                }
                else
                {
                    DownloadCollection.Clear();
                }

                _logger.LogInformation("Download:: TempFolderLocation: " + Instance.TempFolderLocation);

                // Downloads land in the temp folder first and are moved into the data folder only
                // after the whole set succeeds.
                _downloadService!.Initialize(Instance.TempFolderLocation, Instance.AllowMobileData, false, true);

                var completedDownloads = new List<string>();

                // Used only by CleanUp at the end of a finished pass; the ! assumes external
                // storage is available.
                var systemFolder = Android.App.Application.Context.GetExternalFilesDir(Android.OS.Environment.DirectoryDownloads)!.AbsolutePath;

                var availableUpdateResult = Instance.AvailableUpdateResult;

                //Add DatabaseSelection
                _logger.LogInformation("Download:: Mapping DatabaseSelectionFile");
                // A null selection file maps to null and is skipped in the merge below.
                var selectionDbFile = MapToDatabaseSelectionFile(availableUpdateResult.DatabaseSelectionFile, availableUpdateResult.DatabaseSelectionFile?.Name!);

                //Add InfoFiles
                _logger.LogInformation("Download:: Mapping Database info files");
                // The info file's own Name is passed as the package path, so its Url becomes
                // Name/FileName. A null list yields null and is dropped in the merge.
                var infoDbFiles = availableUpdateResult.DatabaseInfoFiles?.Select(dbInfo => MapToDatabaseInfoFile(dbInfo, dbInfo.Name));

                //Add Database update files
                _logger.LogInformation("Download:: Mapping mpfz files");
                // Update files use UpdatePackage as the folder part of their Url.
                var dbFiles = availableUpdateResult.DatabaseFiles?.Select(dbFile => MapToDatabaseUpdateFile(dbFile, dbFile.UpdatePackage));

                // Merge Sqlite, Info and mpfz
                var all = new IEnumerable<UpdateFile>[] { selectionDbFile != null ? new[] { selectionDbFile } : null, infoDbFiles, dbFiles }
                        .Where(updateFiles => updateFiles != null)
                        .SelectMany(updateFiles => updateFiles!);

                // Prevent adding the same file twice into the collection
                _logger.LogInformation("Download:: Adding downloads to DownloadCollection");
                // The merged order is selection file, then info files, then update files, and
                // files are downloaded in that order. Duplicates are detected through UpdateFile
                // equality, so what counts as the same file depends on that type.
                foreach (var updateFile in all)
                {
                    if (!DownloadCollection.Contains(updateFile))
                    {
                        DownloadCollection.Add(updateFile);
                    }
                }

                // Copy to avoid modifying collection while iterating
                // Taking a copy, prevent the following InvalidOperationException: Collection was modified; enumeration operation may not execute.
                foreach (var updateFile in DownloadCollection.ToList())
                {
                    try
                    {
                        // Blocks this thread until the file is downloaded, so files are fetched
                        // strictly one after another.
                        _downloadService!.StartDownloadAsync(updateFile).GetAwaiter().GetResult();

                        updateFile.DownloadStatus = FileDownloadStatus.WAITING_TO_MOVE;

                        // Read right after the call returns, so the path belongs to the file just
                        // downloaded; this list drives the later copy, extraction and deletion.
                        completedDownloads.Add(_downloadService.TmpDownloadFilePath);
                    }
                    catch (Exception)
                    {

                        updateFile.DownloadStatus = FileDownloadStatus.FAILED;

                        // Rethrowing stops the loop at the first failure, so the files after it
                        // are not attempted.
                        throw;
                    }

                    // Break if the user cancels the update or finishes
                    if (DownloadCollection is not null && DownloadCollection.Count == 0)
                    {
                        break;
                    }
                }

                // Move all files to the datafolder when the download process has finished
                if (DownloadCollection is { Count: > 0 } && DownloadCollection.All(file => file.DownloadStatus == FileDownloadStatus.WAITING_TO_MOVE))
                {
                    // Runs only when the loop was not cancelled, which would leave the list empty,
                    // and every queued file reached WAITING_TO_MOVE.
                    InstallUpdateInDataDirectory(completedDownloads);

                    // Temp files are deleted only after all of them have been copied or extracted
                    // into the data folder.
                    CleanUpCompletedDownloads(completedDownloads);

                    // The message names the selection file's Name and tolerates a run without a
                    // selection file.
                    SendNotification(Labels.DATABASE_UPDATED, string.Format(Labels.DOWNLOADED_INSTALLED_LATEST_DB, Instance.AvailableUpdateResult.DatabaseSelectionFile?.Name));

                    // Final success
                    Instance.UpdateResultInfo.UpdateResultStatus = UpdateResult.UpdateSuccessful;

                    // Within Download, the result is recorded and the in-progress flag cleared
                    // only on this success path.
                    OnUpdateFinished(Instance.UpdateResultInfo);
                }
                


                // Also runs after a cancellation, but not after an exception from the loop or the
                // install.
                CleanUp(systemFolder);

                _logger.LogInformation($"Finished executing {nameof(Download)} with step {step}");
                return;
            }
            _logger.LogInformation("Download has already been started manually. No longer executing Download");
        }


        /// <summary>
        /// Forwards to the base CleanUp for the given directory.
        /// </summary>
        public void CleanUp(string directory)
        {
            base.CleanUp(directory);
        }

        /// <summary>
        /// Deletes each temp download in order; an exception from one delete leaves the remaining
        /// files in place.
        /// </summary>
        private static void CleanUpCompletedDownloads(List<string> completedDownloads)
        {
            // Clean up - Remove all downloaded files
            completedDownloads.ForEach(file => System.IO.File.Delete(file));
        }

        private void InstallUpdateInDataDirectory(List<string> completedDownloads)
        {
            // Lower-casing and trimming apply only to the comparison, so the original path is
            // kept. For example, "a.sqlite" and "b.ZIP" give one copy and one extraction.
            var zipFilesToExtract = completedDownloads.Where(file => file.ToLower().Trim().EndsWith(".zip")).ToList();

            // Plain files are copied before any archive is extracted; Except has set semantics, so
            // a repeated path is copied once.
            MoveToDataDirectory(completedDownloads.Except(zipFilesToExtract));
            ExtractToDataDirectory(zipFilesToExtract);
        }

        /// <summary>
        /// Copies with overwrite, so a file of the same name from an earlier update is replaced.
        /// The sources stay in temp until CleanUpCompletedDownloads. A failed copy is logged and
        /// rethrown, leaving later files uncopied.
        /// </summary>
        private void MoveToDataDirectory(IEnumerable<string> filesToMove)
        {
            foreach (var filePath in filesToMove)
            {
                _logger.LogInformation("MoveToDataDirectory: " + Path.GetFileName(filePath));
                try
                {
                    var fileName = Path.GetFileName(filePath);

                    var destinationFilePath = Path.Combine(Instance.DataFolderLocation, fileName);
                    File.Copy(filePath, destinationFilePath, true);
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "Failed to move dowloaded file " + filePath);

                    throw;
                }
            }
        }

        private void ExtractToDataDirectory(IEnumerable<string> zipFiles)
        {
            foreach (var zipFilePath in zipFiles)
            {
                _logger.LogInformation("ExtractToDataDirectory: Extracting zipfile " + Path.GetFileName(zipFilePath));
                ExtractArchive(zipFilePath, Instance.DataFolderLocation);
                // The inherited ExtractedFiles is checked after each archive; null or empty counts
                // as a failed extraction and aborts with FileNotFoundException naming that zip.
                if (ExtractedFiles == null || !ExtractedFiles.Any())
                {
                    throw new FileNotFoundException("Could not extract zip file", zipFilePath);
                }
            }
        }

        /// <summary>
        /// Example: VehicleFileNr 12 and Version 3 give Name "12 : v3"; package "P" and file
        /// "x.mpfz" give Url "P/x.mpfz" with Android's separator. Status starts as UNKNOWN.
        /// </summary>
        private static DatabaseUpdateFile MapToDatabaseUpdateFile(DatabaseUpdateFileViewModel dbUpdate, string updatePackageName)
        {
            return new DatabaseUpdateFile
            {
                Status = DatabaseUpdateFileStatus.UNKNOWN,
                FileName = dbUpdate.FileName,
                Version = dbUpdate.Version,
                Name = $"{dbUpdate.VehicleFileNr} : v{dbUpdate.Version}",
                Url = Path.Combine(updatePackageName, dbUpdate.FileName)
            };
        }

        private static DatabaseInfoFile MapToDatabaseInfoFile(DatabaseInfoFileViewModel dbInfo, string updatePackageName)
        {
            return new DatabaseInfoFile
            {
                FileName = dbInfo.FileName,
                Url = Path.Combine(updatePackageName, dbInfo.FileName)
            };
        }

        /// <summary>
        /// Returns null for a missing selection file so the merge can drop it. Name is always the
        /// fixed sqlite name, whatever the server sends, while Url joins the package name with the
        /// file's FileName.
        /// </summary>
        private static DatabaseSelectionFile? MapToDatabaseSelectionFile(DatabaseSelectionFileViewModel? file, string updatePackageName)
        {
            if (file == null) return null;

            return new DatabaseSelectionFile
            {
                FileName = file.FileName,
                Name = @"norlato.sqlite",
                Url = Path.Combine(updatePackageName, file.FileName)
            };
        }

        /// <summary>
        /// Stamps EndTime and, when the current time is inside the scheduled update window, logs
        /// every non-null public property of the result. It then records start time, status and, on
        /// success, install time in system settings and sends the UpdateDB message. A null result
        /// skips all recording, and exceptions are logged with their inner exception and not
        /// rethrown.
        /// </summary>
        protected override void OnUpdateFinished(UpdateResultInfo? updateResultInfo)
        {
            _logger.LogInformation("Executing OnUpdateFinished");

            try
            {
                if (updateResultInfo == null)
                {
                    _logger.LogInformation("Empty update resultinfo");
                }

                if (updateResultInfo != null)
                {
                    updateResultInfo.EndTime = DateTime.Now;

                    TimeSpan scheduledStartTime = _systemSettings.ScheduledUpdateStartTime;
                    TimeSpan scheduledEndTime = _systemSettings.ScheduledUpdateEndTime;

                    if (DoesCurrentTimeFitInToScheduleWindow(scheduledStartTime, scheduledEndTime))
                    {
                        var propertyCollection = updateResultInfo.GetType().GetProperties().Select(p => new KeyValuePair<string, string?>(p.Name, p.GetValue(updateResultInfo, null)?.ToString())).Where(x => x.Value != null);

                        if (propertyCollection is not null)
                        {
                            foreach (var item in propertyCollection)
                            {
                                _logger.LogInformation("Name: " + item.Key + " - Value: " + item.Value);
                            }
                        }
                    }

                    // Stored as text in the same format used for the other timestamps; the status
                    // is stored as its integer value.
                    _systemSettings.LastUpdateCheck = updateResultInfo.StartTime.ToString("yyyy-MM-dd HH:mm:ss");
                    _systemSettings.LastUpdateCheckResult = (int)updateResultInfo.UpdateResultStatus;

                    if (updateResultInfo.UpdateResultStatus == UpdateResult.UpdateSuccessful)
                    {
                        _systemSettings.LastUpdateInstalled = updateResultInfo.EndTime.ToString("yyyy-MM-dd HH:mm:ss");

                        MessagingCenter.Send<object>(this, "UpdateDB");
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
                // The in-progress flag is cleared and saved here whatever happened above. This is
                // the method's only save, so it also persists the LastUpdate values set above;
                // Sync is called both before and after the change.
                _systemSettings.SyncIsBackgroundUpdateInProgress();

                _systemSettings.IsBackgroundUpdateInProgress = false;
                _systemSettings.SaveSystemSettings();

                _systemSettings.SyncIsBackgroundUpdateInProgress();
            }

            _logger.LogInformation("Finished executing OnUpdateFinished");
        }

        /// <summary>
        /// Sets and saves the in-progress flag; OnUpdateFinished clears it again.
        /// </summary>
        protected override void OnUpdateStarted()
        {
            _logger.LogInformation("Executing OnUpdateStarted");

            _logger.LogInformation("Update started");

            _logger.LogInformation("Set is background update in progress to true");
            _systemSettings.IsBackgroundUpdateInProgress = true;
            _systemSettings.SaveSystemSettings();

            _logger.LogInformation("Finished executing OnUpdateStarted");
        }

        /// <summary>
        /// Returns free internal storage as DeviceInfo reports it; missing device info or a missing
        /// value gives 0, which looks the same as a full disk.
        /// </summary>
        protected override ulong GetAvailableFreeSpace()
        {
            var deviceInfo = new DeviceInfo();
            var deviceProperties = deviceInfo.GetDeviceInfo();

            if (deviceProperties != null)
            {
                if (deviceProperties.FreeInternalStorage.HasValue)
                {
                    return deviceProperties.FreeInternalStorage.Value;
                }
            }

            return 0;
        }
    }
}
