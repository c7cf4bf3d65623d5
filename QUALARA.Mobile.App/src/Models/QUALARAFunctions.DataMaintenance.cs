/*
 * Decides whether the update background service may start, and keeps the shared database state
 * current. CheckData works out DBStatus, DBVersion and DBPath from the activation and the files
 * under DataPath, and calls ValidateData to compare the database's vehicle file list with the
 * .mpfz files on disk. AllowStartCheckUpdateBackgroundService runs CheckData only while DBStatus
 * is still STATUS_UNKNOWN. SetDatabaseVersion rereads DBVersion, and CleanTempFolder and
 * CleanDataFolder delete files by extension from TempPath and DataPath. All of these work on
 * static members of the partial class, so each result depends on which method ran before; most
 * step through a numbered state loop that ends once a state leaves a non-zero QUALARAReturnCodes
 * value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;

using SQLite;

using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;
using Microsoft.Extensions.Configuration;

using Polly;

using Xamarin.Essentials;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using QUALARA.Fennozo.Globals;
using QUALARA.Mobile.App.Models.Enums;

using QUALARA.Mobile.App.Data;
using QUALARA.Mobile.App.Data.Enums;
using QUALARA.Mobile.App.Data.Interfaces;

using QUALARA.Mobile.Dependency.Interfaces;

using QUALARA.Mobile.App.Helpers;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Fennozo.Subscription;
using QUALARA.Fennozo.Subscription.Enums;
using com.fennozo.DrasaZo;
using QUALARA.Mobile.App.Essentials.Interfaces;

namespace QUALARA.Mobile.App.Models
{
    public static partial class QUALARAFunctions
    {
        #region Public API

        /// <summary>
        /// Returns true only when the subscription is in full mode, its license is ACTIVE, data
        /// updates are enabled in SystemSettings and DBStatus is not DB_DATA_MISSING. Every failure
        /// path, including a thrown exception, returns false. The call also sets RootPath from the
        /// storage service and may run CheckData, so it changes the shared static state.
        /// </summary>
        public static async Task<bool> AllowStartCheckUpdateBackgroundService()
        {
            // Holds the result of LoadSubscriptionInfo and later of CheckData; zero means success
            // for both.
            int error = 0;

            ILocalStorage storageService = null;
            Activation activation = null;
            bool isAllowedToStart = false;
            bool isInFullMode = false;
            LicenseValidity licenseValidity = LicenseValidity.UNKNOWN;
            bool isDateUpdatesEnabled = true;

            _qualaraLogger.Info("Check if app is allowed to start update background service");

            try
            {
                // get local storage service
                storageService = DependencyService.Get<ILocalStorage>();
                // A missing storage service is only logged. RootPath keeps its previous value and
                // the activation checks still run.
                if (storageService == null)
                {
                    _qualaraLogger.Warn("No storage service found, not allowed to start");
                }
                else
                {
                    // set app data root path
                    RootPath = storageService.GetCurrentLocalFolderPath();
                }

                // get prebuilt activation object if any
                if (_activation == null)
                {
                    _qualaraLogger.Info("_activation null, initialize");
                    // The result goes only to the local activation, and this method does not
                    // assign _activation itself. CheckData receives this object, while
                    // ValidateData, which CheckData calls, reads _activation.
                    activation = InitialiseActivationObject(ActivationInformationStoreType.XML);
                }
                else
                {
                    activation = _activation;
                }

                // activation object ready?
                if (activation != null)
                {
                    // load app subscription info
                    error = await activation.LoadSubscriptionInfo();
                    // A non-zero load result skips everything below without a further log line, so
                    // the method returns false.
                    if (error == 0)
                    {
                        // app subscription info ready?
                        if (activation.SubscriptionInfo != null)
                        {
                            // get app activation mode
                            isInFullMode = activation.SubscriptionInfo.InFullMode();

                            // get license status
                            licenseValidity = (await activation.SubscriptionInfo.GetLicenseStatusAsync());

                            // get data updates enabled
                            isDateUpdatesEnabled = SystemSettings.Instance.DataUpdatesEnabled;

                            // check data availability
                            if (DBStatus == CRSDBStatus.STATUS_UNKNOWN)
                            {
                                // CheckData runs only while DBStatus is STATUS_UNKNOWN. After the
                                // first run the stored status is reused, and this method does not
                                // recheck the files.
                                _qualaraLogger.Info("DBStatus not set, call CheckData()");

                                // sets the db status
                                error = await CheckData(activation);
                            }

                            // When CheckData was skipped, error still holds the zero from
                            // LoadSubscriptionInfo.
                            if (error == 0)
                            {
                                // The decision below needs all four conditions. For example, full
                                // mode, an ACTIVE license and updates enabled give true with
                                // DBStatus DB_UPTODATE, while the same values with DB_DATA_MISSING
                                // give false.
                                _qualaraLogger.Info("Is in full-mode: {0:G}", isInFullMode);
                                _qualaraLogger.Info("License status: {0:G}", licenseValidity);
                                _qualaraLogger.Info("Is data updates enabled: {0:G}", isDateUpdatesEnabled);
                                _qualaraLogger.Info("DBStatus: {0:G}", DBStatus);

                                // determine state
                                isAllowedToStart = (isInFullMode && licenseValidity == LicenseValidity.ACTIVE) && isDateUpdatesEnabled && DBStatus != CRSDBStatus.DB_DATA_MISSING;
                                _qualaraLogger.Info("Is allowed to start update background service: {0:G}", isAllowedToStart);
                            }
                            else
                            {
                                _qualaraLogger.Error($"CheckData returned error {error}, not allowed to start");
                            }
                        }
                        else
                        {
                            _qualaraLogger.Warn("No subscription info found, not allowed to start");
                        }
                    }
                }
                else
                {
                    _qualaraLogger.Warn("No activation info found, not allowed to start");
                }
            }
            catch (Exception ex)
            {
                // log exception
                LogException(ex);
                // An exception from any step, including CheckData, is logged and turned into false
                // instead of leaving the method.
                _qualaraLogger.Warn("Not allowed to start");
            }
            return isAllowedToStart;
        }

        /// <summary>
        /// Reads the current version from the database at DBPath into DBVersion. Returns
        /// QUALARA_DB_VERSION_GET_ERROR if opening or reading fails.
        /// </summary>
        internal static async Task<int> SetDatabaseVersion()
        {
            // The state loop counts STATE from 1 to NUM_STATES and stops early once error is
            // non-zero. A case that sets STATE to NUM_STATES makes the following STATE++ end the
            // loop. With one state, the body runs once.
            const int NUM_STATES = 1; // must be set to max number of states

            int STATE = 1;
            int error = (int)QUALARAReturnCodes.QUALARA_ERROR_NONE;

            while (STATE <= NUM_STATES && error == (int)QUALARAReturnCodes.QUALARA_ERROR_NONE)
            {
                switch (STATE)
                {
                    case 1:
                        if (string.IsNullOrWhiteSpace(DBPath))
                        {
                            // No database path means there is nothing to read; the method ends
                            // with QUALARA_ERROR_NONE and DBVersion keeps its previous value.
                            STATE = NUM_STATES;
                        }
                        else
                        {
                            try
                            {
                                // create, initialize data access
                                ICRSDataAccessFactory dataAccessFactory = new QUALARADataAccessFactory();
                                // Create is cast with as, so a factory result of another type
                                // gives null. The next call then throws, and the catch turns that
                                // into QUALARA_DB_VERSION_GET_ERROR.
                                ILocalQUALARADataAccess qualaraDB = dataAccessFactory.Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;
                                // Uses the same Initialise arguments as CheckData and
                                // ValidateData.
                                qualaraDB.Initialise(DBPath, string.Empty, false);

                                // Only a successful read replaces DBVersion; on failure it keeps
                                // its earlier value.
                                DBVersion = await qualaraDB.GetCurrentDatabaseVersion();

                            }
                            catch (Exception ex)
                            {
                                LogException(ex);
                                error = (int)QUALARAReturnCodes.QUALARA_DB_VERSION_GET_ERROR;
                            }
                        }
                        break;
                }

                STATE++;
            }

            if (error != (int)QUALARAReturnCodes.QUALARA_ERROR_NONE)
            {
                // The code is logged together with the method name, and the same code is returned
                // to the caller.
                LogErrorCode($"{nameof(SetDatabaseVersion)}", error);
            }

            return error;
        }

        /// <summary>
        /// Deletes temp files by category. Returns a QUALARAReturnCodes value, with QUALARA_ERROR_NONE when
        /// every file was listed and deleted.
        /// </summary>
        public static async Task<int> CleanTempFolder(CleanTempAction action = CleanTempAction.ALL_FILES)
        {
            const int NUM_STATES = 1; // must be set to max number of states

            int STATE = 1;
            int error = (int)QUALARAReturnCodes.QUALARA_ERROR_NONE;
            // tmpFiles merges the two category lists. graphicFiles and updateFiles stay null for a
            // category that action does not select: ALL_FILES builds both, GRAPHICS_ONLY only the
            // first, DOWNLOADS_ONLY only the second.
            var tmpFiles = new List<string>();
            List<string> graphicFiles = null;
            List<string> updateFiles = null;

            _qualaraLogger.Info("CleanTempFolder called");

            while (STATE <= NUM_STATES && error == (int)QUALARAReturnCodes.QUALARA_ERROR_NONE)
            {
                switch (STATE)
                {
                    case 1:
                        // Listing and deleting run on a thread-pool thread. The lambda returns
                        // error so that the value set there reaches the loop condition.
                        error = await Task.Run(() =>
                        {
                            try
                            {
                                // get file list for temp directory
                                if (action == CleanTempAction.ALL_FILES || action == CleanTempAction.GRAPHICS_ONLY)
                                {
                                    // Html, jpg and pdf files from TempPath are gathered first and
                                    // then filtered.
                                    graphicFiles = new List<string>();
                                    graphicFiles.AddRange(Directory.GetFiles(TempPath, "*.html").ToList());
                                    graphicFiles.AddRange(Directory.GetFiles(TempPath, "*.jpg").ToList());
                                    graphicFiles.AddRange(Directory.GetFiles(TempPath, "*.pdf").ToList());
                                    // RemoveAll drops entries from the delete list, so a true
                                    // result keeps the file on disk. A pdf whose path contains
                                    // faq_ or license_agreement_ after the first character is kept
                                    // under GRAPHICS_ONLY and deleted under ALL_FILES. Html and
                                    // jpg files with those names stay in the list. Example:
                                    // Temp/faq_en.pdf survives GRAPHICS_ONLY but not ALL_FILES.
                                    graphicFiles.RemoveAll(item =>
                                    {
                                        // leave faq and license agreement
                                        if (item.IndexOf("faq_") > 0 || item.IndexOf("license_agreement_") > 0)
                                        {
                                            if (item.EndsWith(".pdf"))
                                            {
                                                return action == CleanTempAction.GRAPHICS_ONLY ? true : false;
                                            }
                                        }
                                        return false;
                                    });

                                    // Files ending in .mpf count as graphics here, while .mpfz
                                    // files belong to the download list.
                                    graphicFiles.AddRange(Directory.GetFiles(TempPath, "*.mpf").ToList());
                                    // Keeps .mpfz files out of the graphics list should the *.mpf
                                    // pattern also return them, so GRAPHICS_ONLY does not delete
                                    // downloaded files.
                                    graphicFiles.RemoveAll(item => item.EndsWith(".mpfz"));
                                }

                                // get file list for download directory
                                if (action == CleanTempAction.ALL_FILES || action == CleanTempAction.DOWNLOADS_ONLY)
                                {
                                    // Collects mpfz, zip, xml, json and sqlite files from
                                    // TempPath.
                                    updateFiles = new List<string>();
                                    updateFiles.AddRange(Directory.GetFiles(TempPath, "*.mpfz"));
                                    // Removes any path ending in .mpf, so this pattern adds only
                                    // .mpfz files.
                                    updateFiles.RemoveAll(item => item.EndsWith(".mpf"));
                                    updateFiles.AddRange(Directory.GetFiles(TempPath, "*.zip").ToList());
                                    updateFiles.AddRange(Directory.GetFiles(TempPath, "*.xml").ToList());
                                    updateFiles.AddRange(Directory.GetFiles(TempPath, "*.json").ToList());

                                    // Closes the pooled async SQLite connections before the
                                    // .sqlite files are listed and deleted. This is the same lock
                                    // release CheckData performs before it deletes a database
                                    // file.
                                    SQLiteAsyncConnection.ResetPool();
                                    updateFiles.AddRange(Directory.GetFiles(TempPath, "*.sqlite").ToList());
                                }

                                // graphicFiles?.Count() is null when the list was not built, and
                                // null > 0 is false, so a category that was not selected adds
                                // nothing.
                                if (graphicFiles?.Count() > 0)
                                {
                                    tmpFiles.AddRange(graphicFiles);
                                }

                                if (updateFiles?.Count() > 0)
                                {
                                    tmpFiles.AddRange(updateFiles);
                                }

                                // A failed delete sets error and the loop moves on to the next
                                // file, so the returned code comes from the last failure and
                                // earlier failures appear only in the log. Example: with three
                                // files where the first throws IOException and the third
                                // UnauthorizedAccessException, the second is still deleted and the
                                // result is QUALARA_DELETE_TMP_FILE_UNAUTHORIZED_ACCESS_ERROR.
                                foreach (var filePath in tmpFiles)
                                {
                                    try
                                    {
                                        File.Delete(filePath);
                                    }
                                    catch (ArgumentException ex)
                                    {
                                        LogException(ex);
                                        // Delete failures use codes beginning
                                        // QUALARA_DELETE_TMP_FILE_ and listing failures use codes
                                        // beginning QUALARA_GET_TMP_FILES_, so the code shows
                                        // which phase failed.
                                        error = (int)QUALARAReturnCodes.QUALARA_DELETE_TMP_FILE_ARGUMENT_ERROR;
                                    }
                                    catch (DirectoryNotFoundException ex)
                                    {
                                        LogException(ex);
                                        error = (int)QUALARAReturnCodes.QUALARA_DELETE_TMP_FILE_DIRECTORY_NOT_FOUND_ERROR;
                                    }
                                    catch (NotSupportedException ex)
                                    {
                                        LogException(ex);
                                        error = (int)QUALARAReturnCodes.QUALARA_DELETE_TMP_FILE_NOT_SUPPORTED_ERROR;
                                    }
                                    catch (PathTooLongException ex)
                                    {
                                        LogException(ex);
                                        error = (int)QUALARAReturnCodes.QUALARA_DELETE_TMP_FILE_PATH_TOO_LONG_ERROR;
                                    }
                                    catch (IOException ex)
                                    {
                                        LogException(ex);
                                        error = (int)QUALARAReturnCodes.QUALARA_DELETE_TMP_FILE_IO_ERROR;
                                    }
                                    catch (UnauthorizedAccessException ex)
                                    {
                                        LogException(ex);
                                        error = (int)QUALARAReturnCodes.QUALARA_DELETE_TMP_FILE_UNAUTHORIZED_ACCESS_ERROR;
                                    }
                                    catch (Exception ex)
                                    {
                                        LogException(ex);
                                        error = (int)QUALARAReturnCodes.QUALARA_DELETE_TMP_FILE_OTHER_ERROR;
                                    }
                                }

                            }
                            catch (ArgumentException ex)
                            {
                                LogException(ex);
                                // The outer catches cover the listing calls and the pool reset.
                                // All lists are complete before the first delete, so an error here
                                // leaves every file in place.
                                error = (int)QUALARAReturnCodes.QUALARA_GET_TMP_FILES_ARGUMENT_ERROR;
                            }
                            catch (DirectoryNotFoundException ex)
                            {
                                LogException(ex);
                                error = (int)QUALARAReturnCodes.QUALARA_GET_TMP_FILES_DIRECTORY_NOT_FOUND_ERROR;
                            }
                            catch (PathTooLongException ex)
                            {
                                LogException(ex);
                                error = (int)QUALARAReturnCodes.QUALARA_GET_TMP_FILES_PATH_TOO_LONG_ERROR;
                            }
                            catch (IOException ex)
                            {
                                LogException(ex);
                                error = (int)QUALARAReturnCodes.QUALARA_GET_TMP_FILES_IO_ERROR;
                            }
                            catch (UnauthorizedAccessException ex)
                            {
                                LogException(ex);
                                error = (int)QUALARAReturnCodes.QUALARA_GET_TMP_FILES_UNAUTHORIZED_ACCESS_ERROR;
                            }
                            catch (Exception ex)
                            {
                                LogException(ex);
                                error = (int)QUALARAReturnCodes.QUALARA_GET_TMP_FILES_OTHER_ERROR;
                            }
                            return error;
                        });

                        break;

                }

                STATE++;
            }

            if (error != (int)QUALARAReturnCodes.QUALARA_ERROR_NONE)
            {
                LogErrorCode($"{nameof(CleanTempFolder)}", error);
            }
            else
            {
                // TempPath is fetched again only after an error-free run; on any error it keeps
                // its previous value.
                TempPath = await DependencyService.Get<ILocalStorage>().GetSubFolderPathAsync(DataStorageType.Value, "Temp", true);
            }

            return error;
        }

        /// <summary>
        /// Deletes the .mpfz, .xml and *norlato.sqlite files in DataPath and reports progress as a
        /// fraction from 0 to 1. progress must not be null, because the first Report call sits
        /// outside any try block. Returns a QUALARAReturnCodes value, with QUALARA_ERROR_NONE when
        /// every file was listed and deleted.
        /// </summary>
        internal static async Task<int> CleanDataFolder(IProgress<double> progress)
        {
            const int NUM_STATES = 1; // must be set to max number of states

            int STATE = 1;
            int error = (int)QUALARAReturnCodes.QUALARA_ERROR_NONE;
            var dataFiles = new List<string>();

            _qualaraLogger.Info("CleanDataFolder called");

            // Report(0) is sent before any work, so a folder with no matching files reports only
            // 0.
            progress.Report(0);

            while (STATE <= NUM_STATES && error == (int)QUALARAReturnCodes.QUALARA_ERROR_NONE)
            {
                switch (STATE)
                {
                    case 1:
                        // delete files
                        error = await Task.Run(() =>
                        {
                            try
                            {
                                // get file list for data directory
                                dataFiles = Directory.GetFiles(DataPath, "*.mpfz").ToList();
                                dataFiles.AddRange(Directory.GetFiles(DataPath, "*.xml").ToList());

                                // Pooled SQLite connections are closed before the database file is
                                // listed, so that File.Delete below can remove it.
                                SQLiteAsyncConnection.ResetPool();
                                // Only files whose names end in norlato.sqlite are deleted;
                                // the demo database stays.
                                dataFiles.AddRange(Directory.GetFiles(DataPath, "*norlato.sqlite").ToList());

                                // count goes up before each delete, but Report runs only after a
                                // delete succeeds, so a failed file still counts toward the next
                                // report. Example: four files where the second fails give 0.25,
                                // then 0.75, then 1.0.
                                var count = 0;
                                foreach (var path in dataFiles)
                                {
                                    try
                                    {
                                        count++;
                                        File.Delete(path);
                                        progress.Report((double)count / (double)dataFiles.Count);
                                    }
                                    catch (ArgumentException ex)
                                    {
                                        LogException(ex);
                                        // As in CleanTempFolder, deletion goes on after a failure,
                                        // and the code of the last failure is returned.
                                        error = (int)QUALARAReturnCodes.QUALARA_DELETE_ARGUMENT_ERROR;
                                    }
                                    catch (DirectoryNotFoundException ex)
                                    {
                                        LogException(ex);
                                        error = (int)QUALARAReturnCodes.QUALARA_DELETE_DIRECTORY_NOT_FOUND_ERROR;
                                    }
                                    catch (NotSupportedException ex)
                                    {
                                        LogException(ex);
                                        error = (int)QUALARAReturnCodes.QUALARA_DELETE_NOT_SUPPORTED_ERROR;
                                    }
                                    catch (PathTooLongException ex)
                                    {
                                        LogException(ex);
                                        error = (int)QUALARAReturnCodes.QUALARA_DELETE_PATH_TOO_LONG_ERROR;
                                    }
                                    catch (IOException ex)
                                    {
                                        LogException(ex);
                                        error = (int)QUALARAReturnCodes.QUALARA_DELETE_IO_ERROR;
                                    }
                                    catch (UnauthorizedAccessException ex)
                                    {
                                        LogException(ex);
                                        error = (int)QUALARAReturnCodes.QUALARA_DELETE_UNAUTHORIZED_ACCESS_ERROR;
                                    }
                                    catch (Exception ex)
                                    {
                                        LogException(ex);
                                        error = (int)QUALARAReturnCodes.QUALARA_DELETE_OTHER_ERROR;
                                    }
                                }
                            }
                            catch (ArgumentException ex)
                            {
                                LogException(ex);
                                // Listing failures use the QUALARA_GET_DATA_FILES_ codes. The list
                                // is complete before the first delete, so such a failure deletes
                                // nothing.
                                error = (int)QUALARAReturnCodes.QUALARA_GET_DATA_FILES_ARGUMENT_ERROR;
                            }
                            catch (DirectoryNotFoundException ex)
                            {
                                LogException(ex);
                                error = (int)QUALARAReturnCodes.QUALARA_GET_DATA_FILES_DIRECTORY_NOT_FOUND_ERROR;
                            }
                            catch (PathTooLongException ex)
                            {
                                LogException(ex);
                                error = (int)QUALARAReturnCodes.QUALARA_GET_DATA_FILES_PATH_TOO_LONG_ERROR;
                            }
                            catch (IOException ex)
                            {
                                LogException(ex);
                                error = (int)QUALARAReturnCodes.QUALARA_GET_DATA_FILES_IO_ERROR;
                            }
                            catch (UnauthorizedAccessException ex)
                            {
                                LogException(ex);
                                error = (int)QUALARAReturnCodes.QUALARA_GET_DATA_FILES_UNAUTHORIZED_ACCESS_ERROR;
                            }
                            catch (Exception ex)
                            {
                                LogException(ex);
                                error = (int)QUALARAReturnCodes.QUALARA_GET_DATA_FILES_OTHER_ERROR;
                            }
                            return error;
                        });

                        break;
                }

                STATE++;
            }

            if (error != (int)QUALARAReturnCodes.QUALARA_ERROR_NONE)
            {
                LogErrorCode($"{nameof(CleanDataFolder)}", error);
            }
            return error;
        }

        /// <summary>
        /// Returns true when the database's vehicle file list is judged complete. In DEMO mode, a
        /// list of fewer than 20 entries passes at once. In FULL mode, fewer than 20 fail, and any
        /// other mode fails. Otherwise the release version must be compatible, and every listed
        /// vehicle file must exist as an .mpfz file in DataPath. Errors are logged and give false,
        /// so callers cannot tell an error from missing data. Reads the static _activation, DBPath
        /// and DataPath instead of taking arguments.
        /// </summary>
        internal static async Task<bool> ValidateData()
        {
            // State 1 loads the list and applies the mode rules, state 2 checks the release
            // version, and state 3 compares the list with the files. A case that sets STATE to
            // NUM_STATES ends the loop with validData as it stands.
            const int NUM_STATES = 3; // must be set to max number of states

            int STATE = 1;
            int error = (int)QUALARAReturnCodes.QUALARA_ERROR_NONE;
            // Stays false unless the DEMO shortcut or the file comparison sets it.
            bool validData = false;
            ResultSet<VehicleGraphic> dataFileList = null;
            List<string> mpfList = null;
            var dataAccessFactory = null as ICRSDataAccessFactory;
            var qualaraDB = null as ILocalQUALARADataAccess;

            while (STATE <= NUM_STATES && error == (int)QUALARAReturnCodes.QUALARA_ERROR_NONE)
            {
                switch (STATE)
                {
                    case 1:
                        // check whether the vehicle file list in the database passes basic integrity validation
                        // otherwise we know we have not finished downloading all mpf yet

                        if (string.IsNullOrWhiteSpace(DBPath))
                        {
                            // Without a database path, the loop ends with false.
                            STATE = NUM_STATES;
                        }
                        else if (_activation.SubscriptionInfo == null ||
                            (_activation.SubscriptionInfo != null && _activation.GetExpirationDays() < 0))
                        {
                            // _activation must be non-null here, because this check sits outside
                            // the try. Missing subscription info or negative expiration days end
                            // the loop with false.
                            STATE = NUM_STATES;
                        }
                        else
                        {
                            try
                            {
                                // qualaraDB is kept in this variable for the release version check
                                // in state 2.
                                dataAccessFactory = new QUALARADataAccessFactory();
                                qualaraDB = dataAccessFactory.Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;
                                qualaraDB.Initialise(DBPath, string.Empty, false);

                                // The vehicle file list is fetched once more after a one second
                                // pause if the first call returns null; a second null result is
                                // passed on, and the Count read below then throws and is caught as
                                // QUALARA_ERROR_VEHICLE_FILE_GET.
                                dataFileList = await Policy
                                .HandleResult<ResultSet<VehicleGraphic>>(result => result == null)
                                .WaitAndRetryAsync(retryCount: 1, sleepDurationProvider: retryAttempt => TimeSpan.FromSeconds(1))
                                .ExecuteAsync(async () =>
                                {
                                    return await qualaraDB.GetVehicleFileList();
                                });

                                // SubscriptionInfo was checked for null above. The mode decides
                                // whether the count shortcut applies.
                                switch (_activation.SubscriptionInfo.AppMode)
                                {
                                    case AppMode.APPMODE_QUALARA_DEMO:
                                        // some demo mpf export files are rather small and the file list may not return enough entries - in this case we assume valid data right away
                                        if (dataFileList.Count < 20)
                                        {
                                            // Example: a DEMO list of 12 entries returns true
                                            // without the version or file checks, while a DEMO
                                            // list of 25 entries goes on to states 2 and 3.
                                            validData = true;
                                            STATE = NUM_STATES;
                                            break;
                                        }
                                        break;

                                    case AppMode.APPMODE_QUALARA_FULL:
                                        // check, whether we have received actual data at all: we must have at least 20 entries
                                        if (dataFileList.Count < 20)
                                        {
                                            // FULL mode with 19 or fewer entries ends with false;
                                            // 20 or more go on.
                                            STATE = NUM_STATES;
                                            break;
                                        }
                                        break;

                                    default:
                                        // Modes other than DEMO and FULL end with false.
                                        STATE = NUM_STATES;
                                        break;
                                }
                            }
                            catch (Exception ex)
                            {
                                LogException(ex);
                                error = (int)QUALARAReturnCodes.QUALARA_ERROR_VEHICLE_FILE_GET;
                            }
                        }
                        break;

                    // State 2 has no try, so an exception from GetReleaseVersionAsync or
                    // isReleaseVersionCompatible propagates to the caller instead of becoming an
                    // error code.
                    case 2:
                        // check, whether version is latest
                        if (!isReleaseVersionCompatible(await qualaraDB.GetReleaseVersionAsync()))
                        {
                            STATE = NUM_STATES;
                            break;
                        }
                        break;

                    case 3:
                        // check whether the vehicle file list in the database matches the mpf files contained
                        // otherwise we know we have not finished downloading all mpf yet

                        try
                        {
                            // Takes file names only, without the folder, so they can be compared
                            // with the names built from the database entries.
                            mpfList = (Directory.GetFiles(DataPath, "*.mpfz")
                                                .OrderBy<string, string>(f => f)
                                                .Select<string, string>(f => Path.GetFileName(f))
                                                .ToList());

                            // An empty folder leaves validData false.
                            if (mpfList.Count > 0)
                            {
                                // Each database entry maps to its VehicleGraphicVehicleFileNr
                                // followed by .mpfz; for example, entry 101 becomes 101.mpfz.
                                var mpfIdList = dataFileList.Select<VehicleGraphic, string>(g => $"{g.VehicleGraphicVehicleFileNr}.mpfz").ToList();
                                // Except yields the database names that have no matching file, and
                                // files on disk that the database does not list do not matter.
                                // Example: database entries 101 and 102 with files 101.mpfz,
                                // 102.mpfz and 103.mpfz give an empty difference and true, while
                                // an entry 104 without 104.mpfz gives false. The default string
                                // comparison is case-sensitive.
                                if (mpfIdList.Except(mpfList).Count() == 0)
                                {
                                    validData = true;
                                }
                                if (mpfIdList.Except(mpfList).Count() == 0)
                                {
                                    validData = true;
                                }
                            }
                        }
                        catch (ArgumentException ex)
                        {
                            LogException(ex);
                            // Codes from this state are only logged. The throw comes before
                            // validData is set, so the method returns false.
                            error = (int)QUALARAReturnCodes.QUALARA_VALIDATE_DATA_ARGUMENT_ERROR;
                        }
                        catch (DirectoryNotFoundException ex)
                        {
                            LogException(ex);
                            error = (int)QUALARAReturnCodes.QUALARA_VALIDATE_DATA_DIRECTORY_NOT_FOUND_ERROR;
                        }
                        catch (PathTooLongException ex)
                        {
                            LogException(ex);
                            error = (int)QUALARAReturnCodes.QUALARA_VALIDATE_DATA_PATH_TOO_LONG_ERROR;
                        }
                        catch (IOException ex)
                        {
                            LogException(ex);
                            error = (int)QUALARAReturnCodes.QUALARA_VALIDATE_DATA_IO_ERROR;
                        }
                        catch (UnauthorizedAccessException ex)
                        {
                            LogException(ex);
                            error = (int)QUALARAReturnCodes.QUALARA_VALIDATE_DATA_UNAUTHORIZED_ACCESS_ERROR;
                        }
                        catch (Exception ex)
                        {
                            LogException(ex);
                            error = (int)QUALARAReturnCodes.QUALARA_VALIDATE_DATA_OTHER_ERROR;
                        }
                        break;
                }

                STATE++;
            }

            if (error != (int)QUALARAReturnCodes.QUALARA_ERROR_NONE)
            {
                LogErrorCode($"{nameof(ValidateData)}", error);
            }
            return validData;
        }

        /// <summary>
        /// Works out DBStatus and DBVersion from the activation state and the files in DataPath. In
        /// DEMO mode with no database, it unpacks the bundled demo database. Returns a
        /// QUALARAReturnCodes value, with QUALARA_ERROR_NONE on success.
        /// </summary>
        public static async Task<int> CheckData(Activation activation)
        {
            // State 1 asks the activation whether it must activate. State 2 finds the mode's
            // database and reads its version. State 3 extracts the demo database or counts the
            // .mpfz files. State 4 sets DBStatus, and state 5 may raise DB_DATA_MISSING to
            // DB_UPTODATE in FULL mode. A case that sets STATE to NUM_STATES ends the loop after
            // STATE++.
            const int NUM_STATES = 5; // must be set to max number of states

            int STATE = 1;
            int error = (int)QUALARAReturnCodes.QUALARA_ERROR_NONE;
            var dataAccessFactory = null as ICRSDataAccessFactory;
            var qualaraDB = null as ILocalQUALARADataAccess;
            bool isDatabaseExisting = false;
            bool isDataFileExisting = false;
            var db_name = String.Empty;

            while (STATE <= NUM_STATES && error == (int)QUALARAReturnCodes.QUALARA_ERROR_NONE)
            {
                switch (STATE)
                {
                    case 1:
                        // RequireActivation is set on every path through state 1 and decides
                        // whether state 2 stops the run.
                        if (activation.SubscriptionInfo != null)
                        {
                            // get idcode
                            string idCode = IdentificationCode.CreateIdCode(activation.SubscriptionInfo.LicenseCode, FPType.UNKNOWN);

                            // shall I activate DEMO or APP?
                            var boolResult = (await activation.ShouldActivate(idCode)) as BoolResult;
                            // BoolResult carries both the decision and an error code. A non-zero
                            // Error ends the loop before state 2 and becomes this method's return
                            // value.
                            RequireActivation = boolResult.Result;
                            error = boolResult.Error;
                        }
                        else
                        {
                            // we reactivate demo data for sure
                            RequireActivation = true;
                        }
                        break;

                    case 2:
                        // we require to reactivate
                        if (RequireActivation)
                        {
                            // When activation is required, the run ends here with
                            // QUALARA_ERROR_NONE and leaves DBStatus, DBPath and DBVersion
                            // unchanged.
                            STATE = NUM_STATES;
                        }
                        else if (activation.SubscriptionInfo != null)
                        {
                            // Modes other than DEMO and FULL leave db_name empty. The path below
                            // is then DataPath itself, File.Exists is false for a folder, and the
                            // database counts as missing.
                            switch (activation.SubscriptionInfo.AppMode)
                            {
                                case AppMode.APPMODE_QUALARA_DEMO:
                                    db_name = "qualara_demo.sqlite";
                                    break;

                                case AppMode.APPMODE_QUALARA_FULL:
                                    db_name = "norlato.sqlite";
                                    break;
                            }

                            // set data path    
                            if (string.IsNullOrWhiteSpace(DataPath))
                            {
                                // DataPath is resolved only when blank; later calls reuse it.
                                DataPath = await DependencyService.Get<ILocalStorage>().GetSubFolderPathAsync(DataStorageType.Value, "Data", true);
                            }

                            // check whether database exist
                            string path = Path.Combine(DataPath, db_name);
                            if (File.Exists(path))
                            {
                                _qualaraLogger.Info($"{nameof(CheckData)}: " + path + " exists");
                                isDatabaseExisting = true;
                                // DBPath is set only when the file exists. Otherwise it keeps any
                                // earlier value, which state 3 may delete in FULL mode.
                                DBPath = path;

                                // set database version
                                dataAccessFactory = new QUALARADataAccessFactory();
                                qualaraDB = dataAccessFactory.Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;
                                qualaraDB.Initialise(path, string.Empty, false);

                                // qualaraDB is created only in this branch, and state 5 reuses it.
                                DBVersion = await qualaraDB.GetCurrentDatabaseVersion();
                            }
                            else
                            {
                                _qualaraLogger.Info($"{nameof(CheckData)}: " + path + " does not exist");
                                isDatabaseExisting = false;
                            }
                        }
                        else
                        {
                            // Needs subscription info in this branch; without it the loop stops
                            // with QUALARA_ACTIVATION_OBJECT_NULL.
                            error = (int)QUALARAReturnCodes.QUALARA_ACTIVATION_OBJECT_NULL;
                        }
                        break;

                    case 3:
                        // State 2 ends the loop with an error when SubscriptionInfo is null, so it
                        // is non-null here. Modes other than DEMO and FULL match no case and leave
                        // both flags false for state 4.
                        switch (activation.SubscriptionInfo.AppMode)
                        {
                            case AppMode.APPMODE_QUALARA_DEMO:
                                // no database or data files available yet (demo)?
                                if (!isDatabaseExisting)
                                {
                                    // extract the demo database from the package
                                    try
                                    {
                                        _qualaraLogger.Info($"{nameof(CheckData)}: Extracting demo database from package");
                                        string path = Path.Combine(DataPath, "demo.obb");
                                        // demo.obb is copied out of the assembly's embedded
                                        // resource only when DataPath has no copy; an existing
                                        // copy is reused.
                                        if (!File.Exists(path))
                                        {
                                            _qualaraLogger.Info($"{nameof(CheckData)}: " + path + " does not exist");
                                            // If no resource of this name exists, the stream is
                                            // null and reading istr.Length throws, which ends in
                                            // the general catch as
                                            // QUALARA_EXTRACT_ZIP_OTHER_ERROR.
                                            using (Stream istr = IntrospectionExtensions.GetTypeInfo(typeof(QUALARAFunctions)).Assembly.GetManifestResourceStream("QUALARA.Mobile.App.Data.demo.obb"))
                                            {
                                                using (FileStream ostr = File.Create(path, (int)istr.Length))
                                                {
                                                    // The whole resource is buffered in memory, sized by
                                                    // the stream's Length.
                                                    byte[] buffer = new byte[istr.Length];
                                                    istr.Read(buffer, 0, buffer.Length);
                                                    ostr.Write(buffer, 0, buffer.Length);
                                                }
                                                isDataFileExisting = true;
                                            }
                                        }
                                        else
                                        {
                                            _qualaraLogger.Info($"{nameof(CheckData)}: " + path + " already present.");
                                        }


                                        // demo.obb is opened as a zip archive that holds
                                        // qualara_demo.sqlite.
                                        using (var archive = ZipFile.OpenRead(path))
                                        {
                                            var entry = archive.GetEntry("qualara_demo.sqlite");
                                            string fq_filename = Path.Combine(DataPath, "qualara_demo.sqlite");
                                            // Extraction overwrites any qualara_demo.sqlite already
                                            // present. If the archive has no entry of that name,
                                            // entry is null and the call throws into the catch
                                            // chain below.
                                            entry.ExtractToFile(fq_filename, true);

                                            DBPath = fq_filename;
                                            // DBVersion is not read on this path, so it keeps
                                            // whatever value it had.
                                            DBStatus = CRSDBStatus.DB_DEMO;

                                            isDatabaseExisting = true;
                                            // Ends the run after this state and skips validation
                                            // and the FULL sanity check. The break leaves the
                                            // inner switch.
                                            STATE = NUM_STATES;
                                            break;
                                        }
                                    }
                                    catch (ArgumentException ex)
                                    {
                                        LogException(ex);
                                        // Each extraction failure maps to its own code and ends
                                        // the loop with DBStatus unchanged.
                                        error = (int)QUALARAReturnCodes.QUALARA_EXTRACT_ZIP_ARGUMENT_ERROR;
                                        break;
                                    }
                                    catch (FileLoadException ex)
                                    {
                                        LogException(ex);
                                        error = (int)QUALARAReturnCodes.QUALARA_EXTRACT_ZIP_FILE_LOAD_ERROR;
                                        break;
                                    }
                                    catch (FileNotFoundException ex)
                                    {
                                        LogException(ex);
                                        error = (int)QUALARAReturnCodes.QUALARA_EXTRACT_ZIP_FILE_NOT_FOUND_ERROR;
                                        break;
                                    }
                                    catch (IOException ex)
                                    {
                                        LogException(ex);
                                        error = (int)QUALARAReturnCodes.QUALARA_EXTRACT_ZIP_IO_ERROR;
                                        break;
                                    }
                                    catch (ObjectDisposedException ex)
                                    {
                                        LogException(ex);
                                        error = (int)QUALARAReturnCodes.QUALARA_EXTRACT_ZIP_OBJECT_DISPOSED_ERROR;
                                        break;
                                    }
                                    catch (BadImageFormatException ex)
                                    {
                                        LogException(ex);
                                        error = (int)QUALARAReturnCodes.QUALARA_EXTRACT_ZIP_BAD_IMAGE_FORMAT_ERROR;
                                        break;
                                    }
                                    catch (NotImplementedException ex)
                                    {
                                        LogException(ex);
                                        error = (int)QUALARAReturnCodes.QUALARA_EXTRACT_ZIP_NOT_IMPLEMENTED_ERROR;
                                        break;
                                    }
                                    catch (NotSupportedException ex)
                                    {
                                        LogException(ex);
                                        error = (int)QUALARAReturnCodes.QUALARA_EXTRACT_ZIP_NOT_SUPPORTED_ERROR;
                                        break;
                                    }
                                    catch (Exception ex)
                                    {
                                        LogException(ex);
                                        error = (int)QUALARAReturnCodes.QUALARA_EXTRACT_ZIP_OTHER_ERROR;
                                        break;
                                    }
                                }
                                else
                                {
                                    // An existing demo database also ends the run and leaves
                                    // DBStatus as it was; DBVersion was already read in state 2.
                                    STATE = NUM_STATES;
                                }
                                break;

                            case AppMode.APPMODE_QUALARA_FULL:
                                // Example: with the database present, 2999 .mpfz files leave
                                // isDataFileExisting false and state 4 sets DB_DATA_MISSING, while
                                // 3000 or more send the data on to ValidateData.
                                const int MIN_NUMBER = 3000;
                                // no database or data files available yet (selection)?
                                try
                                {
                                    int mpfFileCount = Directory.GetFiles(DataPath, "*.mpfz").Count();

                                    // With no .mpfz files at all, the database in DBPath, if any,
                                    // is deleted and DBPath cleared, so state 4 records
                                    // DB_DATA_MISSING.
                                    if (mpfFileCount == 0)
                                    {
                                        if (!string.IsNullOrWhiteSpace(DBPath))
                                        {
                                            // we have to release lock on file
                                            // see Xamarin SDK bug https://bugzilla.xamarin.com/show_bug.cgi?id=54766
                                            SQLiteAsyncConnection.ResetPool();
                                            // If File.Delete throws, DBPath is kept, and the
                                            // catches below still lead state 4 to DB_DATA_MISSING.
                                            File.Delete(DBPath);
                                            DBPath = String.Empty;
                                        }

                                        isDatabaseExisting = false;
                                        isDataFileExisting = false;
                                        // The break leaves only the inner switch, so states 4 and
                                        // 5 still run.
                                        break;
                                    }

                                    // this ought to be fine, but the data will be validated further
                                    if (mpfFileCount >= MIN_NUMBER)
                                    {
                                        isDataFileExisting = true;
                                    }
                                }
                                catch (ArgumentException ex)
                                {
                                    LogException(ex);
                                    // Listing errors are logged but set no error code, so the run
                                    // goes on and state 4 reports DB_DATA_MISSING.
                                    isDataFileExisting = false;
                                }
                                catch (UnauthorizedAccessException ex)
                                {
                                    LogException(ex);
                                    isDataFileExisting = false;
                                }
                                catch (PathTooLongException ex)
                                {
                                    LogException(ex);
                                    isDataFileExisting = false;
                                }
                                catch (DirectoryNotFoundException ex)
                                {
                                    LogException(ex);
                                    isDataFileExisting = false;
                                }
                                catch (Exception ex)
                                {
                                    LogException(ex);
                                    isDataFileExisting = false;
                                }
                                break;
                        }
                        break;

                    case 4:
                        // if database and data files are here, we validate the vehicle file list of the database against the data files
                        if (isDatabaseExisting && isDataFileExisting)
                        {
                            // ValidateData reads _activation instead of the activation argument.
                            // It also returns false on its own errors, and both cases map to
                            // DB_DATA_MISSING here.
                            if (!await ValidateData())
                            {
                                // In this state, DB_DATA_MISSING always comes with an empty
                                // DBVersion.
                                DBStatus = CRSDBStatus.DB_DATA_MISSING;
                                DBVersion = String.Empty;
                            }
                            else
                            {
                                DBStatus = CRSDBStatus.DB_UPTODATE;
                            }
                        }
                        else
                        {
                            DBStatus = CRSDBStatus.DB_DATA_MISSING;
                            DBVersion = String.Empty;
                        }
                        break;

                    // State 5 reads _activation, not the activation argument, and acts only in
                    // FULL mode when state 4 left DB_DATA_MISSING. It can turn that result into
                    // DB_UPTODATE without running the file-list comparison again.
                    case 5:
                        // sanity check of DB_DATA_MISSING status
                        _qualaraLogger.Info("Perform sanity check");

                        // we're in FULL mode (activated)
                        if (_activation.SubscriptionInfo.AppMode == AppMode.APPMODE_QUALARA_FULL)
                        {
                            _qualaraLogger.Info("App is activated and in full mode");
                            // This name must match the FULL database name chosen in state 2.
                            const string BaseDbMame = "norlato.sqlite";

                            // and we think we have an invalid database (status DB_DATA_MISSING)
                            if (DBStatus == CRSDBStatus.DB_DATA_MISSING)
                            {
                                _qualaraLogger.Info("Status is DB_DATA_MISSING");

                                // check again if database exists
                                var dbPath = Path.Combine(DataPath, BaseDbMame);
                                // The file is looked up again because state 3 may have deleted it.
                                if (File.Exists(dbPath))
                                {
                                    _qualaraLogger.Info("Database exist");

                                    // check database version
                                    if (isReleaseVersionCompatible(await qualaraDB.GetReleaseVersionAsync()))
                                    {
                                        _qualaraLogger.Info("Database is recent");

                                        // check also for mpf files in data directory
                                        int mpfFileCount = Directory.GetFiles(DataPath, "*.mpfz").Count();

                                        // Same threshold as MIN_NUMBER in state 3, written again
                                        // as a literal; the two must agree for both states to
                                        // judge file counts alike. Example: a present database, a
                                        // compatible release and 3200 files give DB_UPTODATE even
                                        // when ValidateData found a listed file missing.
                                        if (mpfFileCount >= 3000)
                                        {
                                            _qualaraLogger.Info("MPFZ files found");

                                            DBVersion = await qualaraDB.GetCurrentDatabaseVersion();
                                            // DBVersion, which state 4 cleared, is read again so
                                            // that it matches the DB_UPTODATE status.
                                            DBStatus = CRSDBStatus.DB_UPTODATE;

                                            _qualaraLogger.Info("Set status to DB_UPTODATE");
                                        }
                                        else
                                        {
                                            _qualaraLogger.Info("No MPFZ files found");
                                        }
                                    }
                                    else
                                    {
                                        _qualaraLogger.Info("Database out of date");
                                    }
                                }
                                else
                                {
                                    _qualaraLogger.Info("Database does not exist");
                                }
                            }
                            else
                            {
                                _qualaraLogger.Info("Status is not DB_DATA_MISSING");
                            }
                        }
                        break;
                }
                STATE++;
            }

            if (error != (int)QUALARAReturnCodes.QUALARA_ERROR_NONE)
            {
                LogErrorCode($"{nameof(CheckData)}", error);
            }
            // Returns the code that stopped the loop, or QUALARA_ERROR_NONE. When the run reached
            // state 4, DBStatus holds the outcome.
            return error;
        }
        #endregion
    }
}
