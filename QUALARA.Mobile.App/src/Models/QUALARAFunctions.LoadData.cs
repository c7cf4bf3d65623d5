/*
 * Runs the app's startup load as fourteen numbered steps in a fixed order, each step filling
 * shared static state that later steps read. Early steps resolve platform services, the storage
 * root and the device culture, then restore system settings and, when online, sync configuration
 * with Azure. Middle steps load the subscription, decide whether activation is needed, and pick,
 * install or check the local SQLite database; one branch restarts the whole load after an online
 * activation. Late steps prepare the temp and logo folders, copy logo assets, start the update
 * service, apply pre-configuration and arrange a later Azure sync. The first nonzero error code
 * ends the run and is returned.
 */
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models.Enums;
using QUALARA.Fennozo.Resources.Mobile;
using QUALARA.Fennozo.Subscription;
using QUALARA.Fennozo.Subscription.Enums;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.Models
{
    public static partial class QUALARAFunctions
    {
        #region Methods        
        /// <summary>
        /// Returns 0 when every step completes, otherwise the code set by the step that stopped the
        /// run. progressStatus receives messages only when a database package or a logo is being
        /// copied.
        /// </summary>
        public static async Task<int> LoadData(IProgress<ProgressStatus> progressStatus)
        {
            // The handler is added on each call, including the nested call made after an online
            // activation.
            InternetAvailabilityChanged += QUALARAFunctions_InternetAvailabilityChanged;

            _qualaraLogger.Info("LoadData called.");
            var _speedTestTimeout = new TimeSpan(0, 0, 0, 0, 500);
            Stopwatch stopwatch = new Stopwatch();

            // Check connectivity

            _qualaraLogger.Info("Check for connectivity");
            var internetAccess = new NetworkStatus();
            // Both services are fetched once and shared by later steps. Steps 1 and 3 turn a
            // missing service into an error code, so no step dereferences a null service.
            ILocalStorage localStorage = DependencyService.Get<ILocalStorage>();
            ILocalize localize = DependencyService.Get<ILocalize>();
            BoolResult result = null;
            CultureInfo ci = null;
            int errorcode = 0;

            // Steps 4, 7 and 10 read DataStorageType.Value. Defaulting to local storage here keeps
            // those reads from failing when no type was set beforehand.
            if (!DataStorageType.HasValue)
            {
                DataStorageType = StorageType.STORAGE_LOCAL;
            }

            // Step 3 overwrites both values before step 4 reads them. If step 3 cannot, it sets a
            // code first and the load stops.
            var def_country = "NL";
            var def_language = "nl";
            bool dbExist = false;
            string demoDB = string.Empty;
            string dbName = string.Empty;

            // Each load starts with a new empty favourites list.
            QUALARAFavourites = new List<QUALARAFavourite>();
            // This assembly holds the embedded demo package and footer logo that steps 8 and 10
            // copy out.
            var assembly = typeof(QUALARAFunctions).GetTypeInfo().Assembly;


            stopwatch.Start();

            // The step number drives the switch, so the steps always run in ascending order. A
            // step ends early with break, which leaves only the switch, not the loop. Both the
            // loop condition and the check after the switch stop the run once errorcode is
            // nonzero.
            for (int i = 1; i <= 14 && errorcode == 0; i++)
            {
                switch (i)
                {
                    case 1:
                        if (localStorage == null)
                        {
                            errorcode = 10002;
                            break;
                        }
                        // RootPath is shared state. Step 2 and step 4 both refuse to continue
                        // while it is blank.
                        RootPath = localStorage.GetCurrentLocalFolderPath();
                        break;
                    case 2:
                        if (string.IsNullOrWhiteSpace(RootPath))
                        {
                            errorcode = 10003;
                            break;
                        }
                        break;
                    case 3:
                        if (localize == null)
                        {
                            errorcode = 10001;
                            break;
                        }
                        try
                        {
                            // Any exception in this block, including one from the localize calls,
                            // is caught below and ends the load with a code.
                            ci = localize.GetCurrentCultureInfo();
                            _qualaraLogger.Info($"cultureInfo: {ci}");
                            def_language = ci.TwoLetterISOLanguageName;
                            _qualaraLogger.Info($"def_language: {def_language}");
                            def_country = localize.GetRegionCode().ToUpper();
                            if (string.IsNullOrWhiteSpace(def_country) || def_country.Length != 2)
                            {
                                // Fallback when the region code is blank or not two letters: for a
                                // five-character culture name such as "nl-NL", Substring(3, 2)
                                // yields "NL". Other culture names leave def_country as it came
                                // from GetRegionCode.
                                if (ci.ToString().Length == 5)
                                {
                                    def_country = ci.ToString().Substring(3, 2);
                                }
                            }
                            _qualaraLogger.Info($"def_country: {def_country}");
                        }
                        catch(Exception ex)
                        {
                            LogException(ex);
                            errorcode = 10014;
                        }
                        break;
                    case 4:
                        if (string.IsNullOrWhiteSpace(RootPath))
                        {
                            errorcode = 10003;
                            break;
                        }
                        SoftwareVersion = GetVersion();

                        // This probes the Data folder with false as the last argument, unlike step
                        // 7, which passes true. A blank result is treated as a first run.
                        var dataPath = await localStorage.GetSubFolderPathAsync(DataStorageType.Value, "Data", false);

                        if (string.IsNullOrWhiteSpace(dataPath))
                        {
                            // On a first run the stored settings are cleared before
                            // RestoreAppSettings, so the restore starts from the language and
                            // country found in step 3.
                            SystemSettings.Instance.ClearAll();
                        }

                        _qualaraLogger.Info($"default language: {def_language}");
                        _qualaraLogger.Info($"default country: {def_country}");
                        _qualaraLogger.Info($"Restore system settings.");
                        SystemSettings.Instance.RestoreAppSettings(def_language, def_country);

                        // The Azure sync runs only when the internet is known to be available, and
                        // it is cancelled after 10 seconds (10 * 1000 ms). Its result decides in
                        // step 14 whether a later sync is scheduled.
                        if (InternetAvailable == InternetAvailability.AVAILABLE)
                        {
                            var cts = new System.Threading.CancellationTokenSource();
                            cts.CancelAfter(10 * 1000);

                            IsConfigurationSyncedWithAzure = await SyncAzureConfiguration(cts.Token);
                        }

                        // Saving comes after the restore and sync so that a first run persists the
                        // resulting settings.
                        if (string.IsNullOrWhiteSpace(dataPath))
                        {
                            SystemSettings.Instance.SaveSystemSettings();
                        }
                        dataPath = null;

                        break;
                    case 5:
                        _qualaraLogger.Info("Check QUALARA license.");

                        // The activation object is created once and reused, including by the
                        // nested load after an online activation. Its stored subscription decides
                        // steps 6 to 8 and 13.
                        if (_activation == null)
                        {
                            _activation = InitialiseActivationObject(ActivationInformationStoreType.XML);
                        }
                        //Loads subscription information from local storage
                        errorcode = await _activation.LoadSubscriptionInfo();

                        break;
                    case 6:
                        if (_activation.SubscriptionInfo != null)
                        {
                            // The code built from the license code is compared with the DeviceID
                            // stored in the subscription. The same value is later passed to
                            // ShouldActivate.
                            demoDB = IdentificationCode.CreateIdCode(_activation.SubscriptionInfo.LicenseCode, FPType.UNKNOWN);

                            // A mismatch is acted on only for a full-mode subscription that has
                            // not expired and has been renewed at least once.
                            if (_activation.SubscriptionInfo.DeviceID != demoDB &&
                                _activation.SubscriptionInfo.EndDate > DateTime.Now &&
                                _activation.SubscriptionInfo.AppMode == AppMode.APPMODE_QUALARA_FULL &&
                                _activation.SubscriptionInfo.RenewalCount > 0)
                            {
                                _qualaraLogger.Info($"LoadData :: Device ID created: {demoDB}, Device ID from subscriptioninfo: {_activation.SubscriptionInfo.DeviceID}");

                                if (_activation.SubscriptionInfo.LicenseType == LicenseType.ServiceOnLicense)
                                {
                                    //Device is activate offline but matching wrong code
                                    _qualaraLogger.Info("LoadData :: Device ID has been changed, reset current device");
                                    // After the alert the step still goes on to ShouldActivate
                                    // below.
                                    await Application.Current.MainPage.DisplayAlert(ResourceMobile.AN_ERROR_OCCURRED, ResourceMobile.MESSAGE_STORED_DEVICE_ID_DOES_NOT_MATCH, ResourceMobile.OK);
                                }
                                else if (_activation.SubscriptionInfo.LicenseType == LicenseType.LegacyDemoCode)
                                {
                                    //Device is activated online with a legacy code
                                    _qualaraLogger.Info("LoadData :: Device ID has been changed, activate online current device");
                                    // A nonzero activation result ends this load with that code.
                                    errorcode = await ActivateOnline(_activation.SubscriptionInfo.LicenseCode);

                                    if (errorcode != 0)
                                    {
                                        return errorcode;
                                    }

                                    //Re-load data after activation
                                    errorcode = await LoadData(progressStatus);

                                    //Return loaddata result
                                    return errorcode;
                                }
                                //Device has unknown activation type
                                else
                                {
                                    RequireActivation = true;
                                }
                            }
                        }
                        else
                        {
                            // Without subscription info the app must be activated. errorcode stays
                            // 0, so the load continues and step 7 selects the demo database.
                            RequireActivation = true;
                            break;
                        }

                        //if there is no error reported from local storage file, then check if shouldActivate
                        if (errorcode == 0)
                        {
                            //Check if new activation required
                            //After the subscription info loaded handle the different cases.
                            //if subscription is unknow then shouldActivate return true, otherwise the method return if the activation is needed or not                                
                            result = await _activation.ShouldActivate(demoDB) as BoolResult;
                            // The result from ShouldActivate sets RequireActivation.
                            RequireActivation = result.Result;
                            errorcode = result.Error;

                            if (errorcode != 0)
                            {
                                // An error from this check does not stop the load. It is logged,
                                // cleared and turned into a required activation, so startup
                                // continues with the demo database.
                                _qualaraLogger.Error($"QUALARAFunctions.LoadData shouldActivate check returned error: {errorcode}. Reset error and set Require Activatio set to TRUE");
                                errorcode = 0;
                                RequireActivation = true;
                            }
                        }
                        else
                        {
                            RequireActivation = true;
                        }
                        break;
                    case 7:
                        // Unlike step 4, this call passes true. A blank path here stops the load.
                        DataPath = await localStorage.GetSubFolderPathAsync(DataStorageType.Value, "Data", true);
                        if (string.IsNullOrWhiteSpace(DataPath))
                        {
                            errorcode = 10004;
                            break;
                        }

                        try
                        {
                            // Database choice: a required activation or a demo-mode subscription
                            // selects qualara_demo.sqlite with DB_DEMO. Any other case selects
                            // norlato.sqlite with DB_UPTODATE. Step 8 branches on dbExist and
                            // dbName.
                            if (RequireActivation)
                            {
                                //deactivate KB to avoid deleting other device stored data
                                SystemSettings.Instance.KBEnabled = false;
                                QUALARAFavourites.Clear();
                                dbName = "qualara_demo.sqlite";
                                DBStatus = CRSDBStatus.DB_DEMO;
                            }
                            else if (_activation.SubscriptionInfo.AppMode == AppMode.APPMODE_QUALARA_DEMO)
                            {
                                dbName = "qualara_demo.sqlite";
                                DBStatus = CRSDBStatus.DB_DEMO;
                            }
                            else
                            {
                                dbName = "norlato.sqlite";
                                DBStatus = CRSDBStatus.DB_UPTODATE;
                            }

                            // DBPath is set only when the chosen file exists. Otherwise step 8
                            // installs or checks the database.
                            string filename = Path.Combine(DataPath, dbName);

                            //check if DB for customer app exists
                            if (File.Exists(filename))
                            {
                                dbExist = true;
                                //path for database containing vendor selection data
                                DBPath = filename;
                            }
                            else
                            {
                                dbExist = false;
                                _qualaraLogger.Info($"{filename} does not exist.");
                            }
                        }
                        catch
                        {
                            // On any failure the step falls back to the demo database name and
                            // reports it as missing, so step 8 takes its missing-database branch.
                            dbExist = false;
                            _qualaraLogger.Info("Database does not exist.");
                            dbName = "qualara_demo.sqlite";
                        }

                        break;
                    case 8:
                        // Step 8 has three outcomes: a missing database is installed from the demo
                        // package or fetched through CheckData, an existing demo database is
                        // refreshed when its package size differs, and any other existing database
                        // goes through CheckData.
                        if (!dbExist)
                        {
                            _qualaraLogger.Info("Database does not exist");
                            // This check reads AppMode, not RequireActivation, so a full-mode
                            // subscription whose database file is missing goes to CheckData.
                            if (_activation.SubscriptionInfo.AppMode != AppMode.APPMODE_QUALARA_FULL)
                            {
                                progressStatus.Report(new ProgressStatus(ResourceMobile.COPY_DEMO_DB_PACKAGE));

                                try
                                {
                                    string demoObb = Path.Combine(DataPath, "demo.obb");

                                    // An existing demo.obb in DataPath is reused, and only the
                                    // database inside it is extracted again.
                                    if (!File.Exists(demoObb))
                                    {
                                        _qualaraLogger.Info($"{demoObb} does not exist");

                                        // The embedded package is read into a buffer the size of
                                        // the stream and written to DataPath as demo.obb.
                                        using (Stream demoObbStream = assembly.GetManifestResourceStream("QUALARA.Mobile.App.Data.demo.obb"))
                                        {
                                            using (FileStream fs = File.Create(demoObb, (int)demoObbStream.Length))
                                            {
                                                byte[] bytesInStream = new byte[demoObbStream.Length];
                                                demoObbStream.Read(bytesInStream, 0, bytesInStream.Length);
                                                fs.Write(bytesInStream, 0, bytesInStream.Length);
                                            }
                                        }
                                    }

                                    // demo.obb is a zip archive. Its qualara_demo.sqlite entry is
                                    // extracted next to it, replacing any older copy, and becomes
                                    // DBPath.
                                    using (ZipArchive archive = System.IO.Compression.ZipFile.OpenRead(demoObb))
                                    {
                                        ZipArchiveEntry entry = archive.GetEntry("qualara_demo.sqlite");
                                        var sqlite = Path.Combine(DataPath, "qualara_demo.sqlite");
                                        entry.ExtractToFile(sqlite, overwrite: true);
                                        DBPath = sqlite;
                                    }

                                    break;
                                }
                                catch (Exception ex)
                                {
                                    LogException(ex);
                                    errorcode = 10005;
                                    break;
                                }
                            }
                            else
                            {
                                // compare the correct database version
                                dbName = "norlato.sqlite";
                                // For a full-mode subscription, CheckData decides the database
                                // state and returns the step's error code.
                                errorcode = await CheckData(_activation);
                                break;
                            }
                        }
                        else if (dbName == "qualara_demo.sqlite")
                        {
                            // Both sizes start at 0, so a missing installed demo.obb counts as a
                            // size of 0 and differs from any non-empty embedded package.
                            long archiveSize = 0;
                            long obbSize = 0;

                            // Read archive file size from assembly manifest in bytes
                            using (Stream demoObbStream = assembly.GetManifestResourceStream("QUALARA.Mobile.App.Data.demo.obb"))
                            {
                                archiveSize = demoObbStream.Length;
                            }

                            string demoObb = Path.Combine(DataPath, "demo.obb");

                            // Read file size of installed demo.obb in bytes
                            if (File.Exists(demoObb))
                            {
                                FileInfo fileInfo = new FileInfo(demoObb);
                                obbSize = fileInfo.Length;
                            }

                            // Compare archive file size with installed file size, if they are different get new database file
                            if (archiveSize != obbSize)
                            {
                                _qualaraLogger.Info($"Demo package size ({archiveSize}) not equal to installed demo.obb ({obbSize})");

                                progressStatus.Report(new ProgressStatus(ResourceMobile.COPY_DEMO_DB_PACKAGE));

                                try
                                {
                                    if (File.Exists(demoObb))
                                    {
                                        // The old package and database are removed before the
                                        // embedded package is written out and extracted again.
                                        File.Delete(demoObb);
                                        _qualaraLogger.Info($"Deleted {demoObb}");
                                    }

                                    var sqlite = Path.Combine(DataPath, "qualara_demo.sqlite");


                                    if (File.Exists(sqlite))
                                    {
                                        File.Delete(sqlite);
                                        _qualaraLogger.Info($"Deleted {sqlite}");
                                    }

                                    _qualaraLogger.Info($"Installing new Demo database fromn package");

                                    using (Stream demoObbStream = assembly.GetManifestResourceStream("QUALARA.Mobile.App.Data.demo.obb"))
                                    {
                                        using (FileStream fs = File.Create(demoObb, (int)demoObbStream.Length))
                                        {
                                            byte[] bytesInStream = new byte[demoObbStream.Length];
                                            demoObbStream.Read(bytesInStream, 0, bytesInStream.Length);
                                            fs.Write(bytesInStream, 0, bytesInStream.Length);
                                        }
                                    }

                                    using (ZipArchive archive = System.IO.Compression.ZipFile.OpenRead(demoObb))
                                    {
                                        ZipArchiveEntry entry = archive.GetEntry("qualara_demo.sqlite");
                                        entry.ExtractToFile(sqlite, overwrite: true);
                                        DBPath = sqlite;
                                    }

                                    break;
                                }
                                catch (Exception ex)
                                {
                                    LogException(ex);
                                    errorcode = 10005;
                                    break;
                                }
                            }

                            // Reached only when the sizes match. DBPath keeps the value set in
                            // step 7.
                            _qualaraLogger.Info($"Demo database up-to-date");
                            break;
                        }
                        else
                        {
                            // An existing full database is passed to CheckData, whose result
                            // becomes the step's error code.
                            errorcode = await CheckData(_activation);                                

                            break;
                        }
                    case 9:
                        // Skipping here leaves the database version unchanged when DBStatus is
                        // DB_DATA_MISSING at this point.
                        if (DBStatus == CRSDBStatus.DB_DATA_MISSING)
                        {
                            break;
                        }

                        //Set new database version that result of comparison with the vendordatabase
                        errorcode = await SetDatabaseVersion();

                        break;
                    case 10:
                        // The temp path must exist before the Logos folder under Temp is
                        // requested.
                        TempPath = await Utils.GetInternalTempStoragePath(localStorage);
                        if (string.IsNullOrWhiteSpace(TempPath))
                        {
                            errorcode = 10006;
                            break;
                        }

                        LogosPath = await localStorage.GetSubFolderPathAsync(DataStorageType.Value, Path.Combine("Temp", "Logos"), true);

                        if (string.IsNullOrWhiteSpace(LogosPath))
                        {
                            errorcode = 10007;
                            break;
                        }

                        // Check and copy footer logo
                        var modiFooterLogo = Path.Combine(LogosPath, "qualara_footer_logo.svg");
                        // The footer logo is copied only once. An existing file skips the copy and
                        // the progress message.
                        if (File.Exists(modiFooterLogo))
                        {
                            break;
                        }

                        progressStatus.Report(new ProgressStatus(ResourceMobile.COPY_FOOTER_LOGO_PACKAGE));

                        try
                        {
                            // The embedded SVG is copied byte for byte into the Logos folder. Any
                            // failure ends the load with a code.
                            using (Stream sourceStream = assembly.GetManifestResourceStream("QUALARA.Mobile.App.Images.qualara_footer_logo.svg"))
                            {

                                using (FileStream fs = File.Create(modiFooterLogo, (int)sourceStream.Length))
                                {
                                    byte[] bytesInStream = new byte[sourceStream.Length];
                                    sourceStream.Read(bytesInStream, 0, bytesInStream.Length);
                                    fs.Write(bytesInStream, 0, bytesInStream.Length);
                                }
                            }
                            break;
                        }
                        catch (Exception ex)
                        {
                            LogException(ex);
                            errorcode = 10008;
                            break;
                        }
                    case 11:
                        // Check and copy vendor app logo
                        errorcode = CopyVendorLogoToLogoDir(progressStatus, "svg_fennozo_logo.svg");

                        break;
                    case 12:
                        // The background update service starts only when
                        // AllowStartCheckUpdateBackgroundService allows it. This step never sets
                        // an error code.
                        if (await AllowStartCheckUpdateBackgroundService())
                        {
                            DependencyService.Get<ICheckUpdateBackgroundService>().Start();
                        }
                        break;
                    case 13:
                        // The null-conditional checks skip pre-configuration when there is no
                        // activation object or no subscription info.
                        if (_activation?.SubscriptionInfo?.HasPreConfig == true)
                        {
                            errorcode = await CheckAndUpdatePreConfig(progressStatus, false);
                        }
                        break;
                    case 14:
                        // If the step 4 sync did not succeed and the internet is still
                        // unavailable, a handler is added so the sync can run when availability
                        // changes.
                        if (IsConfigurationSyncedWithAzure == false && InternetAvailable != InternetAvailability.AVAILABLE)
                            InternetAvailabilityChanged += InternetAvailabilityChangedSyncWithAzureAsync;

                        break;
                    default:
                        break;
                }
                // Stops the loop right after a failing step, before the step counter advances.
                if (errorcode != 0)
                {
                    break;
                }
            }

            stopwatch.Stop();
            // Only a failed load is logged with its code. A nonzero value is returned unchanged to
            // the caller.
            if (errorcode != 0)
            {
                QUALARAFunctions.LogErrorCode("LoadData", errorcode);
            }
            return errorcode;
        }
        #endregion
    }
}
