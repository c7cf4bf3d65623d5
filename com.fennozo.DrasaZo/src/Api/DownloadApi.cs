/*
 * Implements downloads and update checks over an injected IHttpClient, which this class owns and
 * disposes. Requests go through the client's DownloadDataAsync or PostAsync. A non-success status
 * becomes a typed DownloadException from createException and is thrown, except in getSize, which
 * returns 0. Bodies are parsed as JSON, buffered into a byte array, or written to disk in 32 KiB
 * chunks with progress reports. The resumable file paths call SetRange before probing the remote
 * length and again before the transfer, so the range in force depends on that order. Update checks
 * use relative URLs under QUALARAUpdates/.
 */
using com.fennozo.DrasaZo.Api.Responses;
using com.fennozo.DrasaZo.Extensions;
using com.fennozo.DrasaZo.Http;
using com.fennozo.DrasaZo.Models;
using Newtonsoft.Json;
using NLog;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace com.fennozo.DrasaZo.Api
{
    /// <summary>
    /// One instance serves the IDataApi, IDbApi and ISoftwareApi operations; all of them share the
    /// single client passed to the constructor.
    /// </summary>
    internal class DownloadApi : IDisposable, IDataApi, IDbApi, ISoftwareApi
    {
        protected ILogger logger = LogManager.GetCurrentClassLogger();
        private readonly IHttpClient _httpClient;

        public DownloadApi(IHttpClient httpClient)
        {
            _httpClient = httpClient ?? throw new ArgumentNullException(nameof(httpClient));
        }

        #region IDisposable
        private bool disposedValue;

        /// <summary>
        /// disposedValue makes a second call a no-op; the client is disposed only when disposing is
        /// true.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    _httpClient?.Dispose();
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion

        #region GetStreamAsync
        /// <summary>
        /// Gets the body as text through getAsyncInternal and deserializes it into T. An empty or
        /// whitespace body is logged and raised as InvalidOperationException instead of returning
        /// default(T).
        /// </summary>
        private async Task<T> getAsync<T>(string url, CancellationToken cancellationToken)
        {
            if (string.IsNullOrWhiteSpace(url)) throw new ArgumentNullException(nameof(url));

            logger.Info("Get data from: " + url);

            var streamToReadFrom = await getAsyncInternal(url, cancellationToken).ConfigureAwait(false);

            if (string.IsNullOrWhiteSpace(streamToReadFrom))
            {
                logger.Error("Empty response received from server.");
                throw new InvalidOperationException("Empty response received from server.");
            }

            return JsonConvert.DeserializeObject<T>(streamToReadFrom);
        }        
        #endregion

        #region PostAsnc<T>
        /// <summary>
        /// Posts value and discards the response body; unlike the generic overload, it rejects a
        /// null value before sending.
        /// </summary>
        private async Task postAsync(string url, object value, CancellationToken cancellationToken)
        {
            if (string.IsNullOrWhiteSpace(url)) throw new ArgumentNullException(nameof(url));
            if (value is null) throw new ArgumentNullException(nameof(value));

            logger.Info("Post data to: " + url);

            await postAsyncInternal(url, value, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Works like getAsync but with a POST. Value is not null-checked here, so a null body is
        /// passed on to the client's PostAsync.
        /// </summary>
        private async Task<T> postAsync<T>(string url, object value, CancellationToken cancellationToken)
        {
            if (string.IsNullOrWhiteSpace(url)) throw new ArgumentNullException(nameof(url));

            logger.Info("Post data to: " + url);

            var streamToReadFrom = await postAsyncInternal(url, value, cancellationToken).ConfigureAwait(false);

            if (string.IsNullOrWhiteSpace(streamToReadFrom))
            {
                logger.Error("Empty response received from server.");
                throw new InvalidOperationException("Empty response received from server.");
            }

            return JsonConvert.DeserializeObject<T>(streamToReadFrom);
        }
        #endregion

        #region GetAsnc
        /// <summary>
        /// Issues a GET through the client and throws the exception built by createException for
        /// any non-success status. Otherwise it returns the body as text, which may be empty; the
        /// response is disposed after reading.
        /// </summary>
        private async Task<string> getAsyncInternal(string url, CancellationToken cancellationToken)
        {
            var result = string.Empty;

            using (var response = await _httpClient.DownloadDataAsync(url, cancellationToken))
            {
                if (!response.IsSuccessStatusCode)
                {
                    throw await createException(response).ConfigureAwait(false);
                }
                result = await response.Content
                    .ReadAsStringAsync()
                    .ConfigureAwait(false);  
            }

            return result;
        }
        #endregion

        #region PostAsync
        private async Task<string> postAsyncInternal(string url, object value, CancellationToken cancellationToken)
        {
            var result = string.Empty;

            using (var response = await _httpClient.PostAsync(url, value, cancellationToken))
            {
                if (!response.IsSuccessStatusCode)
                {
                    throw await createException(response).ConfigureAwait(false);
                }
                result = await response.Content
                    .ReadAsStringAsync()
                    .ConfigureAwait(false);
            }

            return result;
        }
        #endregion

        #region GetSize
        /// <summary>
        /// Returns the response's Content-Length, or 0 when the status is not a success or the
        /// header is absent. Unlike the other helpers, it does not turn an error status into an
        /// exception. The body is never read before the response is disposed.
        /// </summary>
        private async Task<long> getSize(string url, CancellationToken cancellationToken)
        {
            long contentLength = 0;

            using (var response = await _httpClient.DownloadDataAsync(url, cancellationToken).ConfigureAwait(false))
            {
                if (response.IsSuccessStatusCode)
                {
                    contentLength = response.Content.Headers.ContentLength ?? 0;
                }
            }

            return contentLength;
        }
        #endregion

        #region DownloadDataAsync
        /// <summary>
        /// Buffers the whole response in memory and returns it as a byte array, reading 32 KiB at a
        /// time. After each read it reports bytesDownloaded divided by Content-Length. For a 100
        /// 000-byte body, with every read filling the buffer, the reports are about 0.33, 0.66,
        /// 0.98 and 1.0. A final 1.0 follows for the zero-byte read that ends the loop. Progress is
        /// called on every pass, so it must not be null.
        /// </summary>
        private async Task<byte[]> getDownloadBytes(string url, CancellationToken cancellationToken, IProgress<double> progress)
        {
            #region Variables & Validations
            const int bufferSize = 32 * 1024; // 32k
            var buffer = new byte[bufferSize];
            var bytesDownloaded = 0;

            byte[] result = null;

            int bytesRead;
            if (string.IsNullOrWhiteSpace(url)) throw new ArgumentNullException(nameof(url));

            #endregion

            using (var response = await _httpClient.DownloadDataAsync(url, cancellationToken).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    throw await createException(response).ConfigureAwait(false);
                }

                using (var localStream = new MemoryStream())
                {
                    using (Stream remoteStream = await response.Content.ReadAsStreamAsync())
                    {
                        var contentLength = response.Content.Headers.ContentLength;
                        // The loop body runs once more for the zero-byte read that signals the
                        // end; that write adds nothing but still produces a report.
                        do
                        {
                            bytesRead = await remoteStream.ReadAsync(buffer, 0, buffer.Length)
                                .ConfigureAwait(false);

                            await localStream.WriteAsync(buffer, 0, bytesRead)
                                .ConfigureAwait(false);

                            bytesDownloaded += bytesRead;
                            double prog = bytesDownloaded / (double)contentLength;

                            progress.Report(prog);
                        }
                        while (bytesRead > 0);

                        await localStream.FlushAsync()
                            .ConfigureAwait(false);
                    }
                    // ToArray copies the accumulated bytes while the MemoryStream is still open,
                    // after the remote stream has been disposed.
                    result = localStream.ToArray();
                }
            }

            return result;
        }
        #endregion

        #region DownloadFileAsync
        /// <summary>
        /// Downloads url into outputDirectory under the URL's last path segment, resuming from a
        /// partial local file when the server reports a length. With an existing file it probes the
        /// remote length with range (0, 0) and reports 1 and returns when the lengths match.
        /// Otherwise it sets the range from the local length to the remote length and appends.
        /// Without a local file, it creates the file and downloads from the start.
        /// </summary>
        private async Task downloadFile(string url, string outputDirectory, CancellationToken cancellationToken, IProgress<double> progress)
        {
            #region Variables & Validations

            var fullOutputPath = string.Empty;

            #endregion

            #region File and Server comparism

            // from holds the local byte count and to the remote length; to stays null if the probe
            // returns no Content-Length.
            long from = 0;
            long? to = 0;
            var fileMode = FileMode.Create;
            var positionInFile = 0;

            if (string.IsNullOrWhiteSpace(url)) throw new ArgumentNullException(nameof(url));
            if (string.IsNullOrWhiteSpace(outputDirectory)) throw new ArgumentNullException(nameof(outputDirectory));

            fullOutputPath = createOutputFilePath(url, outputDirectory);

            // Test if file exists
            if (File.Exists(fullOutputPath))
            {
                FileInfo downloadFileInfo = new FileInfo(fullOutputPath);

                // Set file size as starting point in case of a previously unfinished download
                from = downloadFileInfo.Length;
                // Check file on server and get its size
                _httpClient.SetRange(0, 0);
                // getContentLength throws a typed DownloadException for a non-success status, so a
                // missing remote file aborts here, before anything is written locally.
                to = await getContentLength(url, cancellationToken).ConfigureAwait(false);

                // Without a server length, the file is downloaded again from the start.
                if (to.HasValue && from == to.Value)
                {
                    progress.Report(1);
                    return;
                }

                if (to.HasValue)
                {
                    // For a 40 000-byte partial file of a 100 000-byte remote file, the range is
                    // set to (40000, 100000).
                    _httpClient.SetRange(from, to.Value);
                }
                else
                {
                    _httpClient.SetRange(0, 0);
                }

                // FileMode.Open keeps the existing bytes and writing starts at the current local
                // length. Convert.ToInt32 throws OverflowException if the local file exceeds
                // int.MaxValue bytes.
                fileMode = to.HasValue ? FileMode.Open : FileMode.Create;
                positionInFile = to.HasValue ? Convert.ToInt32(downloadFileInfo.Length) : 0;
            }
            else
            {
                _httpClient.SetRange(0, 0);

                fileMode = FileMode.Create;
                positionInFile = 0;
            }

            #endregion

            await downloadFileInternal(url, fullOutputPath, cancellationToken, progress, fileMode, positionInFile);
        }
        /// <summary>
        /// Follows the same resume logic as the URL overload, but takes the remote length from
        /// updateFile.Size. It probes the server only when Size is missing or zero, and writes a
        /// positive probed length back into updateFile, so the caller's object is changed.
        /// updateFile itself is not null-checked here; the public wrapper checks it.
        /// </summary>
        private async Task downloadFile(UpdateFile updateFile, string outputDirectory, CancellationToken cancellationToken, IProgress<double> progress)
        {
            #region Variables & Validations
            var fullOutputPath = string.Empty;

            #endregion

            #region File and Server comparism
            long from = 0;
            long? to = 0;

            // File on server, either local or exists in a FileInfo object
            FileInfo localFileInfo = null;

            // Default is create
            var fileMode = FileMode.Create;
            var positionInFile = 0L;

            // The parameter name is passed as the literal "url" because the value comes from a
            // property of updateFile.
            if (string.IsNullOrWhiteSpace(updateFile.Url)) throw new ArgumentNullException("url");
            if (string.IsNullOrWhiteSpace(outputDirectory)) throw new ArgumentNullException(nameof(outputDirectory));

            // This will ensure the full file is downloaded
            _httpClient.SetRange(0, 0);

            // If the provided size is 0 or null get the size of the file, this will give us the full size in case an error occurs later and we haven't downloaded the file.
            if (!updateFile.Size.HasValue || updateFile.Size == 0)
            {
                to = await getContentLength(updateFile.Url, cancellationToken).ConfigureAwait(false);

                // If we successfully retrieved the size - store it to the provided object
                if (to.HasValue && to > 0)
                {
                    updateFile.Size = Convert.ToUInt64(to.Value);
                }
            }

            fullOutputPath = createOutputFilePath(updateFile.Url, outputDirectory);

            // Test if file exists
            if (File.Exists(fullOutputPath))
            {
                localFileInfo = new FileInfo(fullOutputPath);

                // Set file size as starting point in case of a previously unfinished download
                from = localFileInfo.Length;
                // Check file on server and get its size - In this case we already retrieved that - stored in the file object
                to = Convert.ToInt64(updateFile.Size);

                // If the size equals the size of the file on the server - get out - we have it already.
                if (from == to.Value)
                {
                    // It's downloaded, do nothing and let the progress know it
                    progress.Report(1);
                    return;
                }

                // If we have a to value, set the Range based on it, if not, set the start to 0;
                if (to.HasValue)
                {
                    _httpClient.SetRange(from, to.Value);
                }
                else
                {
                    _httpClient.SetRange(0, 0);
                }

                // Ready to start appending to the end of the file
                fileMode = FileMode.Open;
                // Set the start position for the append
                positionInFile = localFileInfo.Length;
            }
            else
            {
                // If we're here, we're downloading the file, and we're downloading from the very start
                _httpClient.SetRange(0, 0);
                fileMode = FileMode.Create;
                positionInFile = 0;
            }

            #endregion

            await downloadFileInternal(updateFile.Url, fullOutputPath, cancellationToken, progress, fileMode, positionInFile);
        }
        /// <summary>
        /// Runs the GET with whatever range was last set on the client and writes the body into
        /// fullOutputPath, starting at positionInFile. It flushes after every chunk, so bytes
        /// received before a cancellation or error are already in the file for a later resume. It
        /// throws the createException result for any non-success status before touching the file.
        /// </summary>
        private async Task downloadFileInternal(string url, string fullOutputPath, CancellationToken cancellationToken, IProgress<double> progress, FileMode fileMode, long positionInFile)
        {
            #region Variables & Validations
            const int bufferSize = 32 * 1024; // 32k
            var buffer = new byte[bufferSize];
            var bytesDownloaded = 0L;

            int bytesRead;

            if (string.IsNullOrWhiteSpace(url)) throw new ArgumentNullException(nameof(url));
            if (string.IsNullOrWhiteSpace(fullOutputPath)) throw new ArgumentNullException(nameof(fullOutputPath));

            #endregion

            using (var response = await _httpClient.DownloadDataAsync(url, cancellationToken).ConfigureAwait(false))
            {
                if (!response.IsSuccessStatusCode)
                {
                    throw await createException(response).ConfigureAwait(false);
                }

                // FileMode.Open requires the file to exist and keeps its bytes, while Create
                // truncates it. Seeking to positionInFile makes writes continue after the bytes
                // already there.
                using (var localStream = new FileStream(fullOutputPath, fileMode, FileAccess.Write))
                {
                    localStream.Seek(positionInFile, SeekOrigin.Begin);

                    using (Stream remoteStream = await response.Content.ReadAsStreamAsync())
                    {
                        var contentLength = response.Content.Headers.ContentLength;

                        // With a zero length, nothing is written, although the file
                        // is still opened or created.
                        if (contentLength != 0)
                        {
                            // Counting starts at the bytes already on disk, so a resumed download
                            // continues its progress instead of restarting at 0.
                            bytesDownloaded = positionInFile;
                            double prog = contentLength.HasValue ? bytesDownloaded / (double)(contentLength + positionInFile) : 0;

                            do
                            {
                                // Both the read and the write honour cancellationToken, so
                                // cancelling surfaces as OperationCanceledException and leaves the
                                // bytes flushed so far in the file.
                                bytesRead = await remoteStream.ReadAsync(buffer, 0, buffer.Length, cancellationToken)
                                    .ConfigureAwait(false);

                                await localStream.WriteAsync(buffer, 0, bytesRead, cancellationToken)
                                    .ConfigureAwait(false);

                                await localStream.FlushAsync()
                                    .ConfigureAwait(false);

                                bytesDownloaded += bytesRead;
                                // Content-Length is treated as the remaining part and
                                // positionInFile is added for the total. With 40 000 bytes on disk
                                // and a 60 000-byte ranged body, a first 32 768-byte read reports
                                // 72 768 / 100 000 ≈ 0.73. Without a Content-Length, progress
                                // stays 0 until the final zero-byte read, which reports 1.
                                prog = contentLength.HasValue ? bytesDownloaded / (double)(contentLength + positionInFile) : (bytesRead > 0 ? 0 : 1);
                                progress.Report(prog);
                            }
                            while (bytesRead > 0);
                        }
                    }
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// Uses the last path segment of url as the file name:
        /// "QUALARAUpdates/r1/42/norlato_42.zip" with directory "d" gives "d/norlato_42.zip". A url
        /// ending in "/" gives an empty name, so the result is the directory itself.
        /// </summary>
        private string createOutputFilePath(string url, string outputDirectory)
        {
            if (string.IsNullOrWhiteSpace(url)) throw new ArgumentNullException(nameof(url));
            if (string.IsNullOrWhiteSpace(outputDirectory)) throw new ArgumentNullException(nameof(outputDirectory));

            var fileName = Path.GetFileName(url);
            return Path.Combine(outputDirectory, fileName);
        }
        #endregion

        #region HttpResponseMessage
        /// <summary>
        /// Builds, but does not throw, the exception that callers throw for a failed response. It
        /// reads the body as text, then takes the message from a JSON Error field when the media
        /// type is application/json. Otherwise it parses the body as HTML and uses the first h2
        /// text, falling back to a generic message. Status 400, 416 and 500 keep that message, 404
        /// uses a fixed text, and any other status gets a plain DownloadException carrying the
        /// status code.
        /// </summary>
        private async Task<Exception> createException(HttpResponseMessage httpResponseMessage)
        {
            var requestUrl = string.Empty;
            var content = string.Empty;
            var message = string.Empty;

            ErrorResponse errorResponse = null;

            if (httpResponseMessage is null) throw new ArgumentNullException(nameof(httpResponseMessage));

            var statusCode = (int)httpResponseMessage.StatusCode;
            requestUrl = httpResponseMessage.RequestMessage.RequestUri.ToString();
            content = await httpResponseMessage.Content
                .ReadAsStringAsync()
                .ConfigureAwait(false);

            if (httpResponseMessage.Content.Headers.ContentType?.MediaType == "application/json")
            {
                errorResponse = await httpResponseMessage.Content
                    .ReadAsync<ErrorResponse>()
                    .ConfigureAwait(false);
            }
            else
            {
                var html = new HtmlAgilityPack.HtmlDocument();
                html.LoadHtml(content);

                var h2Element = html.DocumentNode
                    .Descendants("h2")
                    .FirstOrDefault();
                if (h2Element is not null)
                {
                    errorResponse = new ErrorResponse { Error = h2Element.InnerText };
                }
            }

            // For example, an HTML 500 page whose first h2 reads "Internal Error" yields a
            // DownloadServerErrorException with that message. A blank JSON Error, or a page
            // without an h2, gives the generic text.
            message = !string.IsNullOrWhiteSpace(errorResponse?.Error)
               ? errorResponse.Error
               : "An error has occurred on the server.";

            switch (statusCode)
            {
                case (int)HttpStatusCode.BadRequest:
                    return Exceptions.DownloadException.CreateException<Exceptions.DownloadBadRequestException>(message, 
                        requestUrl, content);
                case (int)HttpStatusCode.NotFound:
                    return Exceptions.DownloadException.CreateException<Exceptions.DownloadResourceNotFoundException>("The server can't find the requested resource",
                        requestUrl, content);
                case (int)HttpStatusCode.RequestedRangeNotSatisfiable:
                    return Exceptions.DownloadException.CreateException<Exceptions.DownloadRangeNotSatisfiableException>(message,
                        requestUrl, content);
                case (int)HttpStatusCode.InternalServerError:
                    return Exceptions.DownloadException.CreateException<Exceptions.DownloadServerErrorException>(message, 
                        requestUrl, content);
                default:
                    // Here the derived message is not used; the status code, request URL and body
                    // are what tell these failures apart.
                    return new Exceptions.DownloadException("An error has occurred on the server.")
                    {
                        RequestUrl = requestUrl,
                        ResponseContent = content,
                        HttpStatusCode = statusCode
                    };
            }
        }

        /// <summary>
        /// Issues a GET with whatever range is set on the client and returns only its
        /// Content-Length, or null when the header is absent. The body is not read before the
        /// response is disposed. A non-success status throws the createException result.
        /// </summary>
        private async Task<long?> getContentLength(string url, CancellationToken cancellationToken)
        {
            using (var response = await _httpClient.DownloadDataAsync(url, cancellationToken))
            {
                if (!response.IsSuccessStatusCode)
                {
                    throw await createException(response);
                }

                return response.Content.Headers.ContentLength;
            }
        }
        #endregion

        #region Implement exposing interface

        public async Task<byte[]> DownloadDataAsync(string url, CancellationToken cancellationToken, IProgress<double> progress)
        {
            return await getDownloadBytes(url, cancellationToken, progress).ConfigureAwait(false);
        }

        /// <summary>
        /// Delegates to getSize, so an error status gives 0 rather than an exception.
        /// </summary>
        public async Task<long> GetSizeAsync(string url, CancellationToken cancellationToken)
        {
            return await getSize(url, cancellationToken).ConfigureAwait(false);
        }

        public async Task DownloadDataAsync(string url, string outputDirectory, CancellationToken cancellationToken, IProgress<double> progress)
        {
            await downloadFile(url, outputDirectory, cancellationToken, progress);
        }

        /// <summary>
        /// Buffers fileToDownload.Url in memory. Size is neither read nor updated, and
        /// getDownloadBytes makes no SetRange call of its own.
        /// </summary>
        public async Task<byte[]> DownloadDataAsync(UpdateFile fileToDownload, CancellationToken cancellation, IProgress<double> progress)
        {
            if (fileToDownload is null) throw new ArgumentNullException(nameof(fileToDownload));

            return await getDownloadBytes(fileToDownload.Url, cancellation, progress);
        }

        public async Task DownloadDataAsync(UpdateFile fileToDownload, string outputDirectory, CancellationToken cancellation, IProgress<double> progress)
        {
            if (fileToDownload is null) throw new ArgumentNullException(nameof(fileToDownload));

            await downloadFile(fileToDownload, outputDirectory, cancellation, progress);
        }

        /// <summary>
        /// Fetches dataConfig.json and compares LatestDatabase with currentDatabaseVersion by
        /// ordinal string equality, not by version order. On a mismatch it sets relative URLs for
        /// the database zip, the update XML list and the release file, all under
        /// QUALARAUpdates/{DataRelease}/. With DataRelease "R7" and LatestDatabase "42", for
        /// example, the zip URL is "QUALARAUpdates/R7/42/norlato_42.zip". When the versions match,
        /// FinalUpdate alone decides UpdateAvailable, and no file info is set.
        /// </summary>
        public async Task<IDatabaseUpdateCheckResult> CheckAvailableDatabaseUpdates(string currentDatabaseVersion, string dataConfigPath, CancellationToken cancellationToken)
        {
            logger.Info("Check for available database updates");
            IDatabaseUpdateCheckResult result = null;


            // Get Db-Json
            IDataConfig dataConfig = null;            
            dataConfig = await RetrieveDatabaseConfigFile(dataConfigPath, cancellationToken).ConfigureAwait(false);

            result = new DatabaseUpdateCheckResult
            {
                FinalUpdate = dataConfig.FinalUpdate
            };

            // If update available
            if (dataConfig.LatestDatabase != currentDatabaseVersion)
            {
                result.DataReleaseVersion = dataConfig.DataRelease;
                result.DBVersion = dataConfig.LatestDatabase;
                result.FirstUpdateVersion = dataConfig.FirstUpdate;
                result.UpdateAvailable = true;                

                // Update filename and url
                var fileName = "norlato_" + dataConfig.LatestDatabase + ".zip";
                DatabaseSelectionFile dataSelectFile = new()
                {
                    FileName = fileName,
                    Name = "norlato.sqlite",
                    Url = $"QUALARAUpdates/{dataConfig.DataRelease}/{dataConfig.LatestDatabase}/{fileName}"
                };

                result.DatabaseSelectionFile = dataSelectFile;

                // Update version Xml filename and url
                var updateXmlfileName = "update_list_" + dataConfig.LatestDatabase + ".xml";
                DatabaseInfoFile dataSelectInfoFile = new()
                {
                    FileName = updateXmlfileName,
                    Name = updateXmlfileName,
                    Url = $"QUALARAUpdates/{dataConfig.DataRelease}/{dataConfig.LatestDatabase}/{updateXmlfileName}"
                };
                result.DatabaseInfoFile = dataSelectInfoFile;

                // Release filename and url
                InitialDataFile releaseFile = new()
                {
                    FileName = dataConfig.ReleaseFileName,
                    Name = dataConfig.ReleaseFileName,
                    Size = dataConfig.ReleaseFileSize,
                    Url = $"QUALARAUpdates/{dataConfig.DataRelease}/{dataConfig.ReleaseFileName}"
                };
                result.InitialDataFile = releaseFile;
            }
            else if (dataConfig.FinalUpdate)
            {
                // Last data update! User installed last update
                result.UpdateAvailable = true; 
            }
            else
            {
                result.UpdateAvailable = false;
            }

            return result;
        }


        /// <summary>
        /// The path is logged before it is checked, so a null path is logged as empty before the
        /// exception. A whitespace-only path passes IsNullOrEmpty. An empty response body throws
        /// InvalidOperationException from getAsync.
        /// </summary>
        public async Task<IDataConfig> RetrieveDatabaseConfigFile(string dataConfigPath, CancellationToken cancellationToken)
        {
            logger.Info("Retrieve database config-file with configpath: " + dataConfigPath);

            if (string.IsNullOrEmpty(dataConfigPath)) throw new ArgumentNullException(nameof(dataConfigPath));

            return await this.getAsync<DbDataConfig>($"QUALARAUpdates/{dataConfigPath}/dataConfig.json",
                cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Takes the current app version from the text after the last '/' of the trimmed
        /// appConfigPath, so "ios/2.3.1" gives "2.3.1". It then fetches the app config from that
        /// same path. It returns null when the only '/' is the first character, when there is none,
        /// or when the path ends with '/'. An update is flagged only when the OS version is at
        /// least MinOS and the config's Version differs from the current version as a string.
        /// </summary>
        public async Task<IAppUpdateCheckResult> CheckAvailableAppUpdateAsync(string appConfigPath, int appConfigType, string systemVersion, CancellationToken cancellationToken)
        {
            logger.Info("Check for available app update");

            if (string.IsNullOrWhiteSpace(appConfigPath)) throw new ArgumentNullException(nameof(appConfigPath));
            if (string.IsNullOrWhiteSpace(systemVersion)) throw new ArgumentNullException(nameof(systemVersion));

            // System.Version needs at least two parts, so a version without a dot such as "9"
            // becomes "9.0".
            if (!systemVersion.Contains('.'))
            {
                systemVersion += ".0";
            }

            IAppUpdateCheckResult response = null;
            IAppConfig appConfig = null;
            Version minVersion = null;
            String appCurrentVersion = string.Empty;

            int lastSlash = appConfigPath.Trim().LastIndexOf("/");
            if (lastSlash > 0)
            {
                appCurrentVersion = appConfigPath.Trim().Substring(lastSlash + 1, (appConfigPath.Trim().Length) - (lastSlash + 1));

                if (!string.IsNullOrWhiteSpace(appCurrentVersion))
                {
                    appConfig = await RetrieveAppConfigAsync(appConfigPath, appConfigType, cancellationToken);

                    response = new AppUpdateCheckResult();
                    if (appConfig != null)
                    {
                        response.AppUpdateVersion = appConfig.Version;
                        // A blank Source in the config is replaced by a fixed vendor URL.
                        response.DownloadInfoUrl = string.IsNullOrWhiteSpace(appConfig.Source) ? @"https://www.vendor.example" : appConfig.Source;

                        // Version parsing throws for strings that are not two to four numeric
                        // parts, such as "17.a", and this applies to MinOS too. Missing parts
                        // compare lower, so an OS "15.0" is below a MinOS of "15.0.0" and no
                        // update is flagged.
                        Version osVersion = new(systemVersion);
                        minVersion = new Version(appConfig.MinOS);

                        // Newer available
                        if ((osVersion.CompareTo(minVersion) >= 0) && (appConfig.Version != appCurrentVersion))
                        {
                            response.UpdateAvailable = true;
                        }
                    }
                }
            }

            return response;
        }

        /// <summary>
        /// Picks the config file name from appConfigType: the ASS and AGA enum values select their
        /// own files, and any other integer falls back to appConfig.json. An empty body throws
        /// InvalidOperationException from getAsync.
        /// </summary>
        public async Task<IAppConfig> RetrieveAppConfigAsync(string appConfigPath, int appConfigType, CancellationToken cancellationToken)
        {
            logger.Info("Retrieve app config-file with configpath: " + appConfigPath);

            String jsonAppConfig = string.Empty;
            if (string.IsNullOrEmpty(appConfigPath)) throw new ArgumentNullException(nameof(appConfigPath));


            switch (appConfigType)
            {
                case ((int)ApplicationUpdateType.ASS):
                    jsonAppConfig = "appConfigASS.json";
                    break;
                case ((int)ApplicationUpdateType.AGA):
                    jsonAppConfig = "appConfigAGA.json";
                    break;
                default:
                    jsonAppConfig = "appConfig.json";
                    break;
            }

            var appConfig = await this.getAsync<AppConfig>($"QUALARAUpdates/{appConfigPath}/{jsonAppConfig}",
                cancellationToken).ConfigureAwait(false);

            return appConfig;
        }
        #endregion
    }
}
