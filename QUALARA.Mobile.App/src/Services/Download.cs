/*
 * Unpacks downloaded zip archives into the app's storage folders and moves files from external
 * storage into the database data folder, reporting progress and returning integer codes, 0 for
 * success, instead of throwing. ExtractFromDownload resolves the archive path and, for a
 * DatabaseSelectionFile, extracts only its first entry; for any other file it extracts each .mpfz
 * entry in turn. Both routes end in ExtractEntryFromZipArchive, which asks
 * GetOutputPathFromDestLocation for the target and maps each exception type to its own code.
 * Failures are logged where they occur, and the public methods log the final nonzero code once
 * more.
 */
using QUALARA.Mobile.App.Apis.Download.Models;
using QUALARA.Mobile.App.Extensions;
using QUALARA.Mobile.App.Models.Enums;
using QUALARA.Mobile.App.Subscription.Enums;
using QUALARA.Fennozo.Resources.Mobile;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace QUALARA.Mobile.App.Services
{
    public class Download: IDownload
    {
        private readonly ILogger _logger;
        private readonly IDatabase _database;
        private readonly IPreConfig _preConfig;
        private readonly ISubscriptionService _subscriptionService;

        /// <summary>
        /// Constructor
        /// </summary>
        public Download(ILogger<Download> logger, IDatabase database, 
            IPreConfig preConfig, ISubscriptionService subscriptionService)
        {
            _logger = logger;
            _database = database;
            _preConfig = preConfig;
            _subscriptionService = subscriptionService;
        }

        /// <summary>
        /// Returns true only when all four hold: an embedded pre-config file exists, the database
        /// reports DB_DATA_MISSING, the subscription's app mode is APPMODE_QUALARA_FULL, and no
        /// activation is required. The checks short-circuit in this order, so the subscription is
        /// read only after the first two pass.
        /// </summary>
        public bool TrySilentProcessing()
        {
            // Check is PreConfig file is present
            // Check whether silent selection is possible
            if (_preConfig.EmbeddedConfigFileExist() &&
                _database.DBStatus == CRSDBStatus.DB_DATA_MISSING &&
                _subscriptionService.QualaraActivation.SubscriptionInfo.AppMode == AppMode.APPMODE_QUALARA_FULL &&
                !_subscriptionService.RequireActivation)
            {
                return true;
            }
            return false;
        }

        /// <param name="destLocation">When extracting Logos, destLocation needs to be set to QUALARA_STORAGEFOLDER_LOGOS</param>
        public async Task<int> ExtractFromDownload(IFile fileToExtract,
            IProgress<string> progressStatus, CancellationToken token,
            QUALARAStorageLocation destLocation = QUALARAStorageLocation.QUALARA_STORAGEFOLDER_DATA)
        {
            string path = string.Empty;
            int error = 0;

            try
            {
                // A bare file name with a non-blank Url is looked up in the temp folder, e.g.
                // "data.zip" becomes TempPath/data.zip; a name with a directory part, or any name
                // without a Url, is used as given.
                if (string.IsNullOrWhiteSpace(Path.GetDirectoryName(fileToExtract.FileName)) && !string.IsNullOrWhiteSpace(fileToExtract.Url))
                {
                    // In this case no path is provided as part of the filename (only filename)
                    // path variable needs to support working with locations outside of App data folder as well
                    path = Path.Combine(QUALARAFunctions.TempPath, fileToExtract.FileName);
                }
                else
                {
                    path = fileToExtract.FileName;
                }

                // A missing archive is reported as code 10065 rather than as an exception.
                if (!File.Exists(path))
                {
                    error = 10065;
                }
                else
                {
                    // The archive stays open across the awaited extraction because the await sits
                    // inside the using block; it is disposed only after the worker task finishes.
                    using (ZipArchive archive = ZipFile.OpenRead(path))
                    {
                        if (fileToExtract is DatabaseSelectionFile)
                        {
                            // The sqlite-net connection pool is reset before the selection
                            // database file is overwritten, so pooled connections opened on the
                            // old file are not reused afterwards.
                            SQLite.SQLiteAsyncConnection.ResetPool();

                            // Only the first entry is extracted; an archive with no entries yields
                            // code 10066.
                            ZipArchiveEntry? entry = archive.Entries.FirstOrDefault();
                            if (entry is null)
                            {
                                error = 10066;
                            }
                            else
                            {
                                _logger.LogInformation("Getting entry {0} from {1}", entry.FullName, path);
                                progressStatus.Report(ResourceMobile.EXTRACTING_VEHICLE_SELECTION_DB);
                                error = await Task.Run(() => ExtractEntryFromZipArchive(entry, destLocation));
                            }
                        }
                        else
                        {
                            // Run code on a thread from the threadpool.
                            error = await Task.Run(() => ExtractMpfzFromDownload(archive, progressStatus, token, destLocation));
                        }
                    }
                }
            }
            catch (TaskCanceledException tce)
            {
                _logger.LogException(tce);
                error = 10071;
            }
            catch (Exception e)
            {
                _logger.LogException(e);
                error = 10072;
            }

            if (error != 0)
            {
                _logger.LogErrorCode("ExtractFromDownload", error);
            }

            return error;
        }

        /// <returns>If error != 0, will return an error code. If error == 0, successful extraction</returns>
        private int ExtractEntryFromZipArchive(ZipArchiveEntry entry, QUALARAStorageLocation destLocation)
        {
            // The target path is resolved first and its error code returned unchanged, so nothing
            // is written when it fails. Only entry.Name is used, so folders inside the archive are
            // dropped: "sub/a.mpfz" lands as a.mpfz in the destination folder.
            int error = GetOutputPathFromDestLocation(destLocation, entry.Name, out string outputFile);
            if (error != 0)
            {
                return error;
            }

            // Each exception type gets its own code from 10083 to 10092; derived types are caught
            // before their bases (ArgumentNullException before ArgumentException,
            // PathTooLongException and DirectoryNotFoundException before IOException), otherwise
            // the base catch would take them.
            try
            {
                // The true argument overwrites an existing file of the same name, which is how
                // earlier copies of the data files are replaced.
                entry.ExtractToFile(outputFile, true);
            }
            catch (ArgumentNullException e)
            {
                _logger.LogException(e);
                error = 10083;
            }
            catch (ArgumentException e)
            {
                _logger.LogException(e);
                error = 10084;
            }
            catch (PathTooLongException e)
            {
                _logger.LogException(e);
                error = 10085;
            }
            catch (DirectoryNotFoundException e)
            {
                _logger.LogException(e);
                error = 10086;
            }
            catch (IOException e)
            {
                _logger.LogException(e);
                error = 10087;
            }
            catch (UnauthorizedAccessException e)
            {
                _logger.LogException(e);
                error = 10088;
            }
            catch (InvalidDataException e)
            {
                _logger.LogException(e);
                error = 10089;
            }
            catch (ObjectDisposedException e)
            {
                _logger.LogException(e);
                error = 10090;
            }
            catch (NotSupportedException e)
            {
                _logger.LogException(e);
                error = 10091;
            }
            catch (Exception e)
            {
                _logger.LogException(e);
                error = 10092;
            }

            return error;
        }

        /// <returns>If error != 0, will return an error code. If error == 0, successful extraction</returns>
        private int ExtractMpfzFromDownload(ZipArchive archive, IProgress<string> progressStatus, CancellationToken token, QUALARAStorageLocation destLocation)
        {
            // Returns the code of the first failing entry, or 0 when every .mpfz entry was
            // extracted; entries with other extensions are skipped without error.
            int error = 0;
            int countMovedFiles = 0;
            _logger.LogInformation($"Start extracting datafiles ({archive.Entries.Count})");

            // Remove / force overwriting is done just before extracting the file
            foreach (ZipArchiveEntry entry in archive.Entries)
            {
                // Check whether the cancellation has been requested
                if (token.IsCancellationRequested)
                {
                    // Cancellation is checked once per entry before it starts, so an entry already
                    // being extracted is finished before the exception ends the loop.
                    _logger.LogInformation($"Cancel called during extraction process");
                    throw new TaskCanceledException();
                }

                // The counter advances for every entry, not only .mpfz ones, so a progress text
                // such as (3/10) shows the position in the whole archive.
                countMovedFiles++;

                // Check if mpfz file
                bool isMpfz = false;

                try
                {
                    // The comparison ignores case, so "DATA.MPFZ" matches as well as "data.mpfz".
                    isMpfz = entry.FullName.EndsWith(".mpfz", StringComparison.OrdinalIgnoreCase);
                }
                catch (ArgumentNullException e)
                {
                    _logger.LogException(e);
                    error = 10093;
                }
                catch (ArgumentException e)
                {
                    _logger.LogException(e);
                    error = 10094;
                }
                catch (Exception e)
                {
                    _logger.LogException(e);
                    error = 10095;
                }

                if (isMpfz)
                {
                    progressStatus.Report($"{ResourceMobile.EXTRACTING_DATA_FILE} {entry.Name} ({countMovedFiles}/{archive.Entries.Count})");
                    error = ExtractEntryFromZipArchive(entry, destLocation);
                }

                // The first nonzero code ends the loop, leaving later entries unextracted; the
                // finishing log line below is written in that case too.
                if (error != 0)
                {
                    break;
                }
            }

            _logger.LogInformation($"Finished extracting all datafiles ({archive.Entries.Count})");
            return error;
        }

        /// <summary>
        /// Maps the storage location to a folder and joins the file name to it, returning 0 or a
        /// code from 10080 to 10082 with outputFile left empty. Any location not listed falls back
        /// to the database data folder, the same as QUALARA_STORAGEFOLDER_DATA.
        /// </summary>
        private int GetOutputPathFromDestLocation(QUALARAStorageLocation destLocation, string fileName, out string outputFile)
        {
            int error = 0;
            outputFile = string.Empty;

            try
            {
                switch (destLocation)
                {
                    case QUALARAStorageLocation.QUALARA_STORAGEFOLDER_DATA:
                        outputFile = Path.Combine(_database.DataPath, fileName);
                        break;
                    case QUALARAStorageLocation.QUALARA_STORAGEFOLDER_LOGOS:
                        outputFile = Path.Combine(QUALARAFunctions.LogosPath, fileName);
                        break;
                    case QUALARAStorageLocation.QUALARA_STORAGEFOLDER_TEMP:
                        outputFile = Path.Combine(QUALARAFunctions.TempPath, fileName);
                        break;
                    default:
                        outputFile = Path.Combine(_database.DataPath, fileName);
                        break;
                };
            }
            catch (ArgumentNullException e)
            {
                _logger.LogException(e);
                error = 10080;
            }
            catch (ArgumentException e)
            {
                _logger.LogException(e);
                error = 10081;
            }
            catch (Exception e)
            {
                _logger.LogException(e);
                error = 10082;
            }

            return error;
        }

        /// <summary>
        /// Moves or copies each listed file from its FileName into the database data folder under
        /// its Name, removing handled items from the caller's list, so on success the list ends
        /// empty and on failure it still holds the items not yet handled. Progress runs from 0 to 1
        /// by item count.
        /// </summary>
        public async Task<int> GetFilesFromExtStorage(List<UpdateFile> processList, bool removeSource, IProgress<double> progress)
        {
            _logger.LogInformation($"GetFilesFromExtStorage called");

            progress.Report(0);
            int error = 0;

            error = await Task.Run(() =>
            {
                UpdateFile downloadFile;
                int countTotalProcessListItems = processList.Count;

                try
                {
                    // Items are taken from the front until the list is empty; an empty list skips
                    // the loop, so the division below never runs with a zero total.
                    while (processList.Count > 0 && error == 0)
                    {
                        downloadFile = processList.First();
                        string fullPath = Path.Combine(_database.DataPath, downloadFile.Name);
                        // When the destination already exists, the file is copied with overwrite
                        // and the source deleted afterwards, because File.Move as called here has
                        // no overwrite flag and throws on an existing file.
                        if (File.Exists(fullPath))
                        {
                            File.Copy(downloadFile.FileName, fullPath, true);
                            if (removeSource)
                            {
                                File.Delete(downloadFile.FileName);
                            }
                        }
                        else
                        {
                            if (removeSource)
                            {
                                File.Move(downloadFile.FileName, fullPath);
                            }
                            else
                            {
                                File.Copy(downloadFile.FileName, fullPath);
                            }
                        }

                        if (!(processList.Remove(downloadFile)))
                        {
                            error = 10078;
                            break;
                        }
                        // Fraction done by count: with 4 items, after the first one is handled (4
                        // - 3) / 4 = 0.25 is reported.
                        progress.Report((double)(countTotalProcessListItems - processList.Count) / countTotalProcessListItems);
                    }
                }
                catch (Exception e)
                {
                    // Any exception becomes code 10079; files already moved stay moved and the
                    // remaining items stay in the list.
                    _logger.LogError("Failed to move extStorage file");
                    error = 10079;
                    _logger.LogError(e, e.Message);
                }
                finally
                {
                    if (error == 0)
                    {
                        _logger.LogInformation($"All files moved succesfully from public folder to app data folder");
                    }

                }

                return error;
            });

            if (error != 0)
            {
                _logger.LogErrorCode("GetFilesFromExtStorage", error);
            }

            return error;
        }
    }
}
