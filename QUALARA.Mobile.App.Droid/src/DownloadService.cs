/*
 * Downloads update files over HTTP into a temp folder, and tracks, cancels and cleans up downloads
 * held by the Android DownloadManager. One of the two Initialize overloads must run first: it sets
 * the base URL and fetches the system DownloadManager, and Cancel and StartDownloadAsync throw
 * until that has happened. StartDownloadAsync derives TmpDownloadFilePath from the file's URL and
 * streams the response body there. Query polls DownloadManager by the file's Identifier and writes
 * status, size and progress back onto the UpdateFile. The two pause timestamps live on the
 * instance, so the connection-timeout decision spans successive Query calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

using Android.Content;

using com.fennozo.DrasaZo;
using com.fennozo.DrasaZo.Models;


using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models;

using Java.IO;

using Javax.Net.Ssl;

using Xamarin.Android.Net;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.Droid
{
    public class DownloadService : IDownloadService
    {
        /// <summary>
        /// Used both as the copy buffer length in SaveContentToDisk and as the FileStream's
        /// internal buffer size in OpenStream.
        /// </summary>
        private const int BUFFER_SIZE = 0xfff; //4095 (4 KB)

        private readonly IQualaraLogger _logger;
        private bool _isInitialised;
        private string _baseUrl;
        private bool _isRunFromBackground;
        /// <summary>
        /// Time of the first poll that saw a paused download; DateTime.MinValue means no pause is
        /// being timed. It is reset when a poll reads a reason of 0 or when the timeout fires.
        /// </summary>
        private DateTime _firstPausedTime;
        /// <summary>
        /// Time of the latest paused poll after the first one. Query compares it with
        /// _firstPausedTime to decide the 60 second timeout.
        /// </summary>
        private DateTime _nextPausedTime;
        private string _destinationFolder;
        /// <summary>
        /// DownloadManager id that Cancel removes; null means Cancel has nothing to remove from the
        /// manager.
        /// </summary>
        private long? _downloadId;
        private string _connectionString;
        /// <summary>
        /// The file last passed to StartDownloadAsync. Cancel marks it cancelled and then drops the
        /// reference.
        /// </summary>
        private UpdateFile _downloadFile;
        private const ushort CONNECTION_TIMEOUT = 60;
        private Android.App.DownloadManager _downloadManager;

        /// <summary>
        /// One HttpClient is shared by every download of this instance, so the proxy read in the
        /// constructor stays in effect until a new DownloadService is created.
        /// </summary>
        private readonly HttpClient _client;
        private readonly IProxyInfoProvider _proxyInfoProvider;

        public DownloadService()
        {
            _logger = new NLogManager().GetLog();
            _logger.Info("Creating new instance of DownloadService");
            _isInitialised = false;
            _firstPausedTime = DateTime.MinValue;
            _nextPausedTime = DateTime.MinValue;

            _proxyInfoProvider = new ProxyInfoProvider();

            // The proxy is read once here, when the service is created.
            AndroidClientHandler httpHandler = new AndroidClientHandler { Proxy = _proxyInfoProvider.GetProxySettings() };
            _client = new HttpClient(httpHandler);
        }

        public void Cancel()
        {
            _logger.Trace("Cancel method entry");
            _logger.Info("Try to cancel download");
            if (!_isInitialised)
            {
                _logger.Error("DownloadService is not initialised. Call Initialize before calling this method");
                throw new Exception("You must call DownloadService.Initialize() before calling this method");
            }

            if (_downloadManager == null)
            {
                _logger.Info("Unable to cancel download without a valid downloadmanager");
                return;
            }

            // Clearing Identifier makes a later Query on this file throw "Invalid download
            // identifier" rather than poll a removed id.
            if (_downloadId != null)
            {
                _logger.Info($"Cancel pending download with id: {_downloadId}");
                _downloadFile.DownloadStatus = FileDownloadStatus.CANCELLED;
                _downloadFile.Identifier = string.Empty;
                var count = _downloadManager.Remove((long)_downloadId);
                _logger.Info($"Removing pending download {_downloadId} returned {count}");
                _downloadId = null;
                _downloadFile = null;
            }
            else
            {
                _logger.Info("Unable to cancel download without a valid id");
            }

            // The temp file is deleted even when no id was held, so a partly written HTTP download
            // is also discarded.
            using (var tmpDownloadFile = new Java.IO.File(TmpDownloadFilePath))
            {
                if (tmpDownloadFile.Exists())
                {
                    if (!tmpDownloadFile.Delete())
                    {
                        _logger.Error("Failed to delete " + TmpDownloadFilePath);
                    }
                }
            }
        }

        public void Clean()
        {
            // Each entry of the app's external Downloads directory is deleted. Java File.Delete
            // removes only files and empty directories, so a non-empty subdirectory stays in place
            // and is logged as a failure.
            var path = Android.App.Application.Context.GetExternalFilesDir(Android.OS.Environment.DirectoryDownloads);
            var queue = path.List();

            foreach (var dir in queue)
            {
                var dirDelete = new Java.IO.File(path.AbsolutePath + "/" + dir);
                if (dirDelete.Delete())
                {
                    _logger.Info("Cleaning pending downloads: Succesfully deleted " + dirDelete.AbsolutePath);
                }
                else
                {
                    _logger.Error("Cleaning pending downloads: Failed to delete " + dirDelete.AbsolutePath);
                }
            }
        }

        public void Initialize(string baseUri, string destinationFolder = "", bool allowMobileConnection = false,
            string authName = "", string authPassword = "", string proxyName = "", string proxyPassword = "")
        {
            _logger.Trace("Initialize method entry");
            _logger.Info("Initialising DownloadService");
            // Null baseUri or destinationFolder throws ArgumentNullException; an empty string is
            // accepted.
            _baseUrl = baseUri ?? throw new ArgumentNullException("baseUri");
            _destinationFolder = destinationFolder ?? throw new ArgumentNullException(destinationFolder);
            _downloadManager = (Android.App.DownloadManager)Android.App.Application.Context.GetSystemService(Context.DownloadService);
            _isInitialised = true;
            _logger.Info("DownloadService initialised");
        }

        /// <summary>
        /// The background update's overload: files are fetched from the data-updates container of
        /// the background facade's blob storage, as its update links are.
        /// </summary>
        public void Initialize(string destinationFolder, bool allowMobileConnection, bool cleanPendingDownloads, bool isRunFromBackground = false)
        {
            // The base URL is fixed here rather than passed in, so StartDownloadAsync resolves
            // each file's Url against this container.
            _baseUrl = QUALARA.Fennozo.Facade.BackgroundUpdateFacade<AndroidBackgroundUpdateFacade>.Instance.AzureBlobStorageEndpoint + "qualara-ios-production-data-updates";
            _destinationFolder = destinationFolder;
            // When true, StartDownloadAsync skips posting progress to the UI thread.
            _isRunFromBackground = isRunFromBackground;
            _downloadManager = (Android.App.DownloadManager)Android.App.Application.Context.GetSystemService(Context.DownloadService);
            _isInitialised = true;
        }

        /// <summary>
        /// Returns the fraction done, from 0 up to just below 1, and updates downloadFile in place.
        /// It returns 0 when the id is not found, when the total size is unknown, and when the
        /// download has finished, because the progress branch needs bytesRead below totalBytes.
        /// </summary>
        public double Query(UpdateFile downloadFile)
        {
            _logger.Trace("Query method entry");
            _logger.Trace("Querying download status");

            if (downloadFile == null)
            {
                _logger.Error("downloadFile is null");
                throw new ArgumentNullException("downloadFile");
            }

            // The Identifier holds a DownloadManager id as text; empty text and "-1" are rejected.
            // Non-numeric text makes Convert.ToInt64 throw a FormatException.
            if (string.IsNullOrWhiteSpace(downloadFile.Identifier) || downloadFile.Identifier == "-1")
            {
                _logger.Error("Identifier is empty");
                _logger.Error("Unable to query download status without a valid identifier");
                throw new Exception("Invalid download identifier");
            }

            double progress = 0;
            var progressColIndex = -1;
            double bytesRead = 0;
            var totalSizeColIndex = -1;
            double totalBytes = 0;
            var statusColIndex = -1;

            // Starts at MinValue so it only takes a real value once a paused status is seen.
            TimeSpan timeoutDiff = TimeSpan.MinValue;

            using (var downloadQuery = new Android.App.DownloadManager.Query())
            {
                _logger.Trace("Query download status for download identifier: " + downloadFile.Identifier);
                downloadQuery.SetFilterById(Convert.ToInt64(downloadFile.Identifier));

                using (var cursor = _downloadManager.InvokeQuery(downloadQuery))
                {
                    if (cursor.MoveToFirst())
                    {
                        _logger.Trace("Download found!");
                        try
                        {
                            progressColIndex = cursor.GetColumnIndex(Android.App.DownloadManager.ColumnBytesSoFar);
                            totalSizeColIndex = cursor.GetColumnIndex(Android.App.DownloadManager.ColumnTotalSizeBytes);
                            if (progressColIndex >= 0 && totalSizeColIndex >= 0)
                            {
                                bytesRead = cursor.GetDouble(progressColIndex);
                                totalBytes = cursor.GetDouble(totalSizeColIndex);
                                // A size reported by DownloadManager fills in Size only when the
                                // caller did not know it (null or 0).
                                if (totalBytes > 0 && (downloadFile.Size ?? 0) == 0)
                                {
                                    downloadFile.Size = Convert.ToUInt32(totalBytes);
                                }

                                if (totalBytes > 0 && bytesRead < totalBytes && bytesRead < totalBytes)
                                {
                                    // For example, 1024 of 4096 bytes gives 0.25, stored as
                                    // FileProgress and returned.
                                    progress = bytesRead / totalBytes;
                                    downloadFile.DownloadStatus = FileDownloadStatus.RUNNING;
                                    downloadFile.BytesReceived = Convert.ToUInt32(bytesRead);
                                    downloadFile.FileProgress = progress;
                                    _logger.Trace($"Currently {bytesRead} bytes of {totalBytes} bytes downloaded");
                                }
                            }
                        }
                        catch (Exception e)
                        {
                            // A failed progress read is only logged, so the status switch below
                            // still runs.
                            _logger.Error(e, "Progress calculation failed");
                        }

                        var reasonColIndex = cursor.GetColumnIndex(Android.App.DownloadManager.ColumnReason);
                        if (reasonColIndex >= 0)
                        {
                            var reason = cursor.GetInt(reasonColIndex);
                            // The reason column reads 0 when nothing explains a pause or failure.
                            // That clears any pause being timed, so the 60 seconds must run
                            // without a break.
                            if (reason == 0)
                            {
                                if (_firstPausedTime > DateTime.MinValue && _nextPausedTime > DateTime.MinValue)
                                {
                                    _logger.Info("Reset timeout timer");
                                }

                                _firstPausedTime = DateTime.MinValue;
                                _nextPausedTime = DateTime.MinValue;
                            }

                            statusColIndex = cursor.GetColumnIndex(Android.App.DownloadManager.ColumnStatus);
                            var status = (Android.App.DownloadStatus)cursor.GetInt(statusColIndex);
                            switch (status)
                            {
                                case Android.App.DownloadStatus.Paused:
                                    downloadFile.DownloadStatus = FileDownloadStatus.PAUSED;
                                    // For a paused row the reason value is read as a pause reason;
                                    // for a failed row, further down, the same value is read as an
                                    // error code.
                                    Android.App.DownloadPausedReason pausedReason = (Android.App.DownloadPausedReason)reason;
                                    _logger.Info($"Download is paused. Reason: {pausedReason}");
                                    // The first paused poll only records its time. Because
                                    // _nextPausedTime is still MinValue, the difference is
                                    // negative and cannot trigger the timeout.
                                    if (_firstPausedTime == DateTime.MinValue)
                                    {
                                        _firstPausedTime = DateTime.Now;
                                    }
                                    else
                                    {
                                        _nextPausedTime = DateTime.Now;
                                    }

                                    // Example: paused polls at t=0 s, t=30 s and t=61 s give
                                    // differences of 30 and then 61. The third poll passes 60, so
                                    // the status becomes CONNECTION_TIMEOUT and both timestamps
                                    // reset.
                                    timeoutDiff = _nextPausedTime.Subtract(_firstPausedTime);
                                    if (timeoutDiff.TotalSeconds > 60)
                                    {
                                        _logger.Warn($"Download is paused for more than {timeoutDiff.TotalSeconds} seconds. Warn user.");
                                        _firstPausedTime = DateTime.MinValue;
                                        _nextPausedTime = DateTime.MinValue;
                                        downloadFile.DownloadStatus = FileDownloadStatus.CONNECTION_TIMEOUT;
                                    }

                                    break;
                                case Android.App.DownloadStatus.Pending:
                                    downloadFile.DownloadStatus = FileDownloadStatus.PENDING;
                                    _logger.Info("Download is pending.");
                                    break;
                                case Android.App.DownloadStatus.Running:
                                    downloadFile.DownloadStatus = FileDownloadStatus.RUNNING;
                                    _logger.Trace("Download is running.");
                                    break;
                                case Android.App.DownloadStatus.Successful:
                                    _logger.Info("Download is successfully finished.");
                                    // COMPLETED only means DownloadManager has the file; moving it
                                    // to its destination is left to the caller.
                                    downloadFile.DownloadStatus = FileDownloadStatus.COMPLETED;
                                    _logger.Info("Download is waiting to be moved.");
                                    break;
                                case Android.App.DownloadStatus.Failed:
                                    downloadFile.DownloadStatus = FileDownloadStatus.FAILED;
                                    Android.App.DownloadError downloadError = (Android.App.DownloadError)reason;
                                    _logger.Warn($"Download has failed. Reason: {downloadError}");
                                    break;
                                default:
                                    _logger.Warn("Don't know what the download is currently doing.");
                                    break;
                            }
                        }
                    }

                    cursor?.Close();
                }
            }
            return progress;
        }

        /// <summary>
        /// Streams downloadFile from _baseUrl/Url into TmpDownloadFilePath, reporting percent
        /// progress to downloadFile.LiveProgress. Any existing temp file is deleted first, so every
        /// call starts writing from byte 0.
        /// </summary>
        public async Task StartDownloadAsync(UpdateFile downloadFile, CancellationToken token, bool isInitialDownload)
        {
            _logger.Info("Start async download");
            if (!_isInitialised)
            {
                _logger.Error("DownloadService is not initialised. Call Initialize before calling this method");
                throw new Exception("You must call DownloadService.Initialize() before calling this method");
            }

            // Url is joined to the base with a slash. The same Url's last path segment becomes the
            // temp file name.
            var path = $"{_baseUrl}/{downloadFile.Url}";
            _logger.Info("Try to connect to local webserver: " + path);

            if (downloadFile == null)
            {
                _logger.Error("downloadFile is null");
                throw new ArgumentNullException("downloadFile");
            }

            if (string.IsNullOrWhiteSpace(downloadFile.FileName))
            {
                _logger.Error("FileName is empty");
                throw new Exception("Empty filename");
            }

            // Sets TmpDownloadFilePath for this call; Cancel later reads the same property to
            // delete the partial file.
            setTmpDownloadFilePath(downloadFile);
            _downloadFile = downloadFile;
            // The range of bytes already downloaded from the specified file
            long from = 0;

            using (var tmpDownloadFile = new Java.IO.File(TmpDownloadFilePath))
            {
                if (tmpDownloadFile.Exists())
                {
                    _logger.Info("Delete existing download file: " + TmpDownloadFilePath);
                    // If the old temp file cannot be deleted the call throws before connecting, so
                    // new data is never appended to stale bytes.
                    if (!tmpDownloadFile.Delete())
                    {
                        var errMessage = $"Existing file at destination: {TmpDownloadFilePath} could not be deleted";
                        _logger.Error(errMessage);
                        throw new Exception(errMessage);
                    }
                }
                else
                {
                    _logger.Info($"{TmpDownloadFilePath} do not exist. It will be created on the fly");
                }
            }

            _logger.Info("Connecting to " + path);
            // ResponseHeadersRead lets the body stream to disk without being held in memory. An
            // error status throws before anything is written.
            var response = await _client.GetAsync(path, HttpCompletionOption.ResponseHeadersRead, token);
            _logger.Info("Connected to server: " + response.StatusCode);
            response.EnsureSuccessStatusCode();
            // Only an initial download with an unknown size takes Content-Length. A later call
            // relies on Size already being set, because the cast below unboxes it.
            if (isInitialDownload && (downloadFile.Size ?? 0) == 0)
            {
                _logger.Info("Get download size from repsonse content headers.");
                // FullDownloadSize keeps the same value as Size, recorded when the size is first
                // learned.
                downloadFile.Size = Convert.ToUInt64(response.Content.Headers.ContentLength);
                downloadFile.FullDownloadSize = downloadFile.Size;
            }

            long totalData = (long)downloadFile.Size;
            if (totalData > 0)
            {
                _logger.Info($"Total size of download file: {totalData}");
            }
            else
            {
                _logger.Warn("Total size of download file is 0!");
            }

            await SaveContentToDisk(TmpDownloadFilePath);

            async Task SaveContentToDisk(string filePath)
            {
                using (var stream = OpenStream(filePath))
                {
                    stream.Seek(from, SeekOrigin.Begin);
                    await using var download = await response.Content.ReadAsStreamAsync();
                    var buffer = new byte[BUFFER_SIZE]; //4095 (4 KB)
                    int len;
                    try
                    {
                        // Once cancellation is requested, the loop stops before the next read
                        // without throwing, and the partial temp file is left on disk.
                        while (!token.IsCancellationRequested && (len = await download.ReadAsync(buffer, 0, buffer.Length)) != 0)
                        {
                            await stream.WriteAsync(buffer, 0, len, token);
                            from += len;
                            // In a background run there is no UI to update, so no progress is
                            // posted.
                            if (!_isRunFromBackground)
                            {
                                Device.BeginInvokeOnMainThread(() =>
                                {
                                    // Reports a percentage rather than a fraction. For example,
                                    // 2048 bytes written of 8192 reports 25.0.
                                    downloadFile.LiveProgress?.Report(((from * 1.0) / (totalData * 1.0)) * 100.0);
                                });
                            }
                        }
                        stream.Dispose();

                    }
                    catch (Exception)
                    {
                        throw;
                    }
                }
            }
        }

        /// <summary>
        /// Opens a file stream
        /// </summary>
        /// <param name="path">path to the file</param>
        /// <returns></returns>
        private Stream OpenStream(string path) =>
       new FileStream(path, FileMode.Append, FileAccess.Write, FileShare.None, bufferSize: BUFFER_SIZE);

        /// <summary>
        /// Retrieve download destination folder
        /// </summary>
        /// <param name="isStorageAllowed"></param>
        /// <returns></returns>
        public string setTmpDownloadFolderPath(bool isStorageAllowed)
        {
            // Returns a directory path from the app's external files dirs and sets no field. It
            // returns null if nothing matches or an exception is thrown.
            DeviceProperties deviceProperties = DependencyService.Get<IDeviceInfo>().GetDeviceInfo();

            bool isSDAvailable = false;
            string sdCardPath = null;
            try
            {
                Android.Content.Context context = Android.App.Application.Context;
                Java.IO.File[] appCaches = context.GetExternalFilesDirs(null);

                foreach (Java.IO.File file in appCaches)
                {
                    var isExternalStorageRemovable = Android.OS.Environment.InvokeIsExternalStorageRemovable(file);
                    var isExternalEmulatedStore = Android.OS.Environment.InvokeIsExternalStorageEmulated(file);
                    if (isExternalStorageRemovable && !isExternalEmulatedStore)
                    {
                        // The flag stays true for the remaining entries once any removable,
                        // non-emulated directory has been seen.
                        isSDAvailable = true; //SD-Card exists
                    }

                    _logger.Info($"SD card found: {isSDAvailable}");

                    // Reads as (isSDAvailable && isStorageAllowed) ? SD entry : internal emulated
                    // entry. Until an SD directory has been seen, only internal emulated storage
                    // can match.
                    if (isSDAvailable && isStorageAllowed ? (isExternalStorageRemovable && !isExternalEmulatedStore) : (!isExternalStorageRemovable && isExternalEmulatedStore))
                    {
                        // Without removable storage, or with storage not allowed, the first match
                        // is returned at once. Otherwise the loop keeps the latest match. Example:
                        // with [internal, SD] and storage allowed on a device reporting removable
                        // storage, internal is kept on the first pass and the SD path replaces it
                        // on the second and is returned.
                        if (!deviceProperties.HasRemovableExternalStorage || !isStorageAllowed)
                        {
                            return sdCardPath = file.AbsolutePath;
                        }

                        sdCardPath = file.AbsolutePath;
                    }
                }
                return sdCardPath;
            }
            catch (Exception e)
            {
                _logger.Error(e, "setTmpDownloadFolderPath failed");
            }
            return null;
        }

        /// <summary>
        /// Set download destination filepath
        /// </summary>
        /// <param name="downloadFile"></param>
        private void setTmpDownloadFilePath(UpdateFile downloadFile)
        {
            _logger.Trace("setTmpDownloadFilePath method entry");
            if (downloadFile == null)
            {
                _logger.Error("downloadFile is null");
                throw new ArgumentNullException("downloadFile");
            }

            if (string.IsNullOrWhiteSpace(downloadFile.FileName))
            {
                _logger.Error("FileName is empty");
                throw new Exception("Empty filename");
            }

            // The temp name is the URL's last path segment, so two files whose URLs end alike
            // share one temp path.
            this.TmpDownloadFilePath = Path.Combine(QUALARAFunctions.TempPath, Android.Net.Uri.Parse(downloadFile.Url).LastPathSegment);
            _logger.Info("Set current tmp download file path: " + TmpDownloadFilePath);
        }

        public string TmpDownloadFilePath { get; private set; }
        public string CurrentDownloadFilePath { get; private set; }

        /// <summary>
        /// Remove tmp files that are not belonging to pending uploads and downloads
        /// </summary>
        /// <param name="fileNames"></param>
        public void ClearTempFolder(IEnumerable<string> fileNames)
        {
            // Only top-level files in the temp folder are checked, and they are matched by file
            // name alone.
            string[] queue = Directory.GetFiles(QUALARAFunctions.TempPath); // Getting file entries 
            if (queue.Length != 0)
            {
                IEnumerable<string> fileNameOnly = queue.Select(Path.GetFileName);
                // fileNames is searched once for each temp file, so the names to keep must match
                // exactly, including case for an ordinary list.
                var filesToDelete = fileNameOnly.Where(updFile => !fileNames.Contains(updFile));

                foreach (var file in filesToDelete)
                {
                    var dirDelete = new Java.IO.File(Path.Combine(QUALARAFunctions.TempPath, file));
                    // The result of Delete is not checked, so the following log line is written
                    // even when the file remains.
                    dirDelete.Delete();
                    _logger.Info($"ClearTempFolder: Succesfully deleted {dirDelete}");
                }
            }
        }
    }
}
