using QUALARA.Mobile.App.Essentials.Interfaces;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models.Configurations;
using QUALARA.Mobile.App.Models.CustomSettings;
using QUALARA.Mobile.App.Models.Enums;
using com.fennozo.StringCrypto;
using QUALARA.Fennozo.ConfigService.Api;
using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Fennozo.Subscription;
using QUALARA.Fennozo.Subscription.Enums;
using QUALARA.Fennozo.VRS.Api.Exceptions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.Models
{
    public static partial class QUALARAFunctions
    {
        public static string RootPath { get; set; }
        public static StorageType? DataStorageType { get; set; }
        public static string DataPath { get; set; }
        public static string DBPath { get; set; }
        public static string DBVersion { get; set; }

        public static string SoftwareVersion { get; set; }

        public static string TempPath { get; set; }
        public static string LogosPath { get; set; }

        public static bool RequireActivation { get; set; }

        public static double PageWidth { get; set; }
        public static double PageHeight { get; set; }

        public static CRSDBStatus DBStatus { get; set; }

        public static List<QUALARAFavourite> QUALARAFavourites { get; set; }

        public static InternetAvailability InternetAvailable { get; set; }

        public static ConnectivityLevel BandWidth { get; set; }

        public static RegistrationInfoMessage registrationInfoMessage { get; set; }

        public static Document DocToView { get; set; }

        /// <summary>
        /// Each value is set only if it is still null, so calling this again never replaces the
        /// storage type, the root path or the logging and proxy services that are already set. The
        /// lazy getters below fall back to DependencyService only for parts that were never set
        /// here.
        /// </summary>
        public static void InitWithoutDI(IQualaraLogManager qualaraLogManager, IProxyInfoProvider proxyInfoProvider, ILocalStorage localStorage)
        {
            if (DataStorageType == null)
            {
                DataStorageType = StorageType.STORAGE_LOCAL;
            }

            if (RootPath == null)
            {
                RootPath = localStorage.GetCurrentLocalFolderPath();
            }

            if (_proxyInfoProvider == null)
            {
                _proxyInfoProvider = proxyInfoProvider;
            }

            if (_logManager == null)
            {
                _logManager = qualaraLogManager;
            }

            if (_logger == null)
            {
                _logger = qualaraLogManager.GetLog();
            }
        }

        private static IQualaraLogger GetLogger()
        {
            if (_logger == null)
            {
                _logger = DependencyService.Get<IQualaraLogManager>().GetLog();
            }
            return _logger;
        }

        private static IQualaraLogManager GetLogManager()
        {
            if (_logManager == null)
            {
                _logManager = DependencyService.Get<IQualaraLogManager>();
            }
            return _logManager;
        }

        private static IProxyInfoProvider GetProxyInfoProvider()
        {
            if (_proxyInfoProvider == null)
            {
                _proxyInfoProvider = DependencyService.Get<IProxyInfoProvider>();
            }
            return _proxyInfoProvider;
        }

        /// <summary>
        /// This prefers the instance injected through InitWithoutDI and otherwise resolves it from
        /// DependencyService on first use.
        /// </summary>
        private static IQualaraLogManager _qualaraLogManager => _logManager != null ? _logManager : GetLogManager();

        private static IQualaraLogger _qualaraLogger => _logger != null ? _logger : GetLogger();

        /// <summary>
        /// The proxy settings are fetched again on every read, so a change to the system proxy is
        /// picked up by the next request.
        /// </summary>
        private static System.Net.IWebProxy _webProxy => (_proxyInfoProvider != null ? _proxyInfoProvider : GetProxyInfoProvider()).GetProxySettings();

        #region Subscription activation object

        /// <summary>
        /// Gets the QUALARA activation object.
        /// </summary>
        /// <value>
        /// The QUALARA activation object.
        /// </value>
        public static Activation QualaraActivation
        {
            get
            {
                // The activation object is created lazily from the file store on first access. The
                // initialiser is expected to assign _activation; if it does not, each read builds
                // a new object.
                return _activation != null ? _activation : InitialiseActivationObject(ActivationInformationStoreType.XML);
            }
        }

        #endregion Subscription activation object

        /// <summary>
        /// This throws if RootPath is still null, so InitWithoutDI or the platform code must set
        /// RootPath first.
        /// </summary>
        public static string EmbeddedConfigFilePath => Path.Combine(RootPath, "config.json");

        public static event EventHandler SettingsChanged;

        /// <summary>
        /// async void: exceptions from the connectivity check are not seen by the caller.
        /// Subscribers are notified only after the gateway check finishes.
        /// </summary>
        internal static async void OnSettingsChanged()
        {
            await CheckConnectivitySettings();
            SettingsChanged?.Invoke(null, null);
        }

        public static event EventHandler LicensePlateByUriFired;

        /// <summary>
        /// Handlers are cleared by ResetLicensePlateByUriFired rather than unsubscribed one by one.
        /// </summary>
        internal static void OnLicensePlateByUri()
        {
            if (LicensePlateByUriFired != null)
            {
                LicensePlateByUriFired?.Invoke(null, null);
            }
        }

        public static event EventHandler VinCodeByUriFired;

        internal static void OnVinCodeByUri()
        {
            if (VinCodeByUriFired != null)
            {
                VinCodeByUriFired?.Invoke(null, null);
            }
        }

        public static event EventHandler SystemSettingsChanged;

        internal static void OnSystemSettingsChanged()
        {
            SystemSettingsChanged?.Invoke(null, null);
        }

        public static event EventHandler SubscriptionChanged;

        internal static void OnSubscriptionChanged()
        {
            SubscriptionChanged?.Invoke(null, null);
        }

        public static event EventHandler FavouritesChanged;

        internal static void OnFavouritesChanged()
        {
            FavouritesChanged?.Invoke(null, null);
        }

        public static event InternetAvailabilityEvent.InternetAvailabilityEventHandler InternetAvailabilityChanged;

        internal static void OnInternetAvailabilityChanged(InternetAvailabilityEvent.InternetAvailabilityChangedArgs args)
        {
            InternetAvailabilityChanged?.Invoke(args);
        }

        public static event EventHandler AppResumedFromBackground;

        internal static void OnAppResume()
        {
            AppResumedFromBackground?.Invoke(null, null);
        }

        public static event EventHandler DatabaseChanged;

        public static void OnDatabaseChanged()
        {
            DatabaseChanged?.Invoke(null, null);
        }

        /// <summary>
        /// This drops every subscriber at once, including ones added by other pages.
        /// </summary>
        public static void ResetLicensePlateByUriFired()
        {
            LicensePlateByUriFired = null;
        }

        public static void ResetOnVinCodeByUriFired()
        {
            VinCodeByUriFired = null;
        }

        private static async Task CheckConnectivitySettings()
        {
            if (QualaraActivation != null)
            {
                // The activation object is rebuilt only when the gateway setting and the actual
                // gateway disagree. Either a gateway address is present while the setting is off,
                // or no usable address exists while the setting is on.
                if ((QualaraActivation.QUALARAActivationGateway != null && !string.IsNullOrWhiteSpace(QualaraActivation.QUALARAActivationGateway.GetGatewayAddress()) && !SystemSettings.Instance.UseQualaraGateway)
                    || (QualaraActivation.QUALARAActivationGateway == null || string.IsNullOrWhiteSpace(QualaraActivation.QUALARAActivationGateway.GetGatewayAddress())) && SystemSettings.Instance.UseQualaraGateway)
                {
                    //Refresh subscription object as gateway setting has been changed
                    _activation = InitialiseActivationObject(ActivationInformationStoreType.XML);
                    // This replaces the cached activation object, so later reads of
                    // QualaraActivation see the reloaded subscription.
                    await _activation.LoadSubscriptionInfo();
                }
            }
        }

        internal static void OnPageSizeChanged(double width, double height)
        {
            PageWidth = width;
            PageHeight = height;
        }

        private static void LogException(Exception ex)
        {
            if (ex != null)
            {
                _qualaraLogger.Error(ex, ex.Message);
                if (ex.InnerException != null)
                {
                    _qualaraLogger.Error(ex.InnerException, ex.InnerException.Message);
                }
                _appCenterAnalytics.LogError(ex, _qualaraLogManager.LogFilePath);
            }
        }

        public static void LogAndReportException(Exception exception)
        {
            if (exception != null)
            {
                _qualaraLogger.Error(exception.Message, exception);
                _appCenterAnalytics.LogError(exception, _qualaraLogManager.LogFilePath);
            }
        }

#if QUALARA_MAUI_LOADDATA
        public static async Task<int> LoadData(IProgress<ProgressStatus> progressStatus)
        {
            int iErrorLoad = 0;
            string vendorLogoName = null;

            //Set the last status
            if (progressStatus != null)
            {
                progressStatus.Report(new ProgressStatus(Fennozo.Resources.Mobile.ResourceMobile.APPLICATION_STARTED));
            }

            CreateMissingFolder(LogosPath);
            _qualaraLogger.Debug($"RootPath = {RootPath}, SQLite = {File.Exists(Path.Combine(RootPath, DBFilename.DBFILENAME_CORE))}", nameof(LoadData));

            // This subscribes a new handler on every LoadData call, so calling LoadData twice
            // makes each activation-store change run the refresh twice.
            QualaraActivation.ActivationInformationStoreSubscriptionDataChanged += async (s, e) =>
            {
                _qualaraLogger.Info("CheckAndRefreshSettings:: Start updating config and database from activation store changed event..", nameof(LoadData));
                try
                {
                    bool requireRefreshDatabase = SystemSettings.Instance.HandleAzureConfigurationSyncEvents();

                    CreateMissingFolder(LogosPath);

                    _qualaraLogger.Debug($"ConfigurationSyncedWithAzure = {IsConfigurationSyncedWithAzure}", nameof(LoadData));

                    // Once the cloud sync has succeeded, the bundled or remote preset must not
                    // overwrite the settings it delivered, so the preset step runs only while no
                    // sync has happened yet.
                    if (IsConfigurationSyncedWithAzure)
                    {
                        _qualaraLogger.Info("CheckAndRefreshSettings:: config hashcode changed, don't overwrite with remote config server preset", nameof(LoadData));
                    }
                    else
                    {
                        CheckAndUpdatePreConfig(progressStatus);
                    }

                    _qualaraLogger.Info("CheckAndRefreshSettings:: Finished updating config from activation store changed event", nameof(LoadData));

                    // The database is reloaded only when the sync handler reports that the change
                    // needs it. The steps run in this order: sync settings, refresh the local
                    // source, make the temp copy, load, then notify listeners.
                    if (requireRefreshDatabase)
                    {
                        //Sync config with Azure
                        await SystemSettings.Instance.SyncWithAzure(new QUALARA.Mobile.App.Essentials.Implementations.AppConfiguration(SystemSettings.Instance.AppConfigurationAddress), CancellationToken.None);

                        await LocalSourceDatabaseHandling(progressStatus, true, vendorLogoName);

                        CheckAndCreateTempDBCopy();
                        var dataLoadingResult = Database.LoadData(progressStatus);

                        // A zero result means success, so only a nonzero code replaces the stored
                        // error. This code is set inside an async handler that runs after LoadData
                        // has already returned it.
                        if (dataLoadingResult != 0)
                        {
                            iErrorLoad = dataLoadingResult;
                        }
                        OnDatabaseChanged();
                    }
                }
                catch (System.Exception internalexc)
                {
                    _qualaraLogger.Error($"CheckAndRefreshSettings::Exception occurred while trying to update settings: {internalexc.Message}", internalexc);
                }
            };

            await CheckAndUpdatePreConfig(progressStatus);

            // Auto-start mode with silent processing allowed returns before the licence check and
            // before any data load.
            if (SystemSettings.Instance.AutoStartApplicationOnStartUp && TrySilentProcessing())
            {
                return iErrorLoad;
            }
            //Check for available license
            if (!QualaraActivation.IsSubscriptionValid() || QualaraActivation.SubscriptionInfo.SerialNumber == "TEST-LICENSE")
            {
                return iErrorLoad;
            }

            if (DBStatus == CRSDBStatus.DB_DATA_MISSING)
            {
                return iErrorLoad;
            }

            SignalRClientDevice scd = StoreSettings.Instance.GetSignalRClientDevice();
            // A device without a token gets one generated here. The registration check below still
            // reads the snapshot taken before that, so a newly generated token is not registered
            // until a later run.
            if (scd.DeviceToken == null)
            {
                StoreSettings.Instance.SetSignalRClientDevice();
            }
            // Push registration is requested only when the device is explicitly marked
            // unregistered and already has a token; a null registration flag skips it.
            if (scd.DeviceRegistered.HasValue && scd.DeviceRegistered.Value == false && scd.DeviceToken != null)
            {
                DependencyService.Get<IDependencyServiceNotificationRegistration>().RegisterPushNotification(scd.DeviceToken);
            }

            CheckAndCreateTempDBCopy();
            var dataLoadingResultX = Database.LoadData(progressStatus);

            if (dataLoadingResultX != 0)
            {
                iErrorLoad = dataLoadingResultX;
            }

            return iErrorLoad;
        }

#endif

        private static async void InternetAvailabilityChangedSyncWithAzureAsync(InternetAvailabilityEvent.InternetAvailabilityChangedArgs args)
        {
            _qualaraLogger.Info("InternetAvailabilityChangedSyncWithAzureAsync:: Internet availability changed, start sync Azure App Configuration");

            await TrySyncWithAzure();

            if (IsConfigurationSyncedWithAzure)
            {
                //Stop subscribing to the internet availability event 
                //because the configuration has been succesfully synced with configuration service.
                _qualaraLogger.Info("InternetAvailabilityChangedSyncWithAzureAsync:: Succesfully synced with Azure App Configuratio, removing Azure Sync event");
                // The handler removes itself after the first successful sync, so later
                // connectivity changes no longer trigger a sync. Failed attempts keep it
                // subscribed.
                InternetAvailabilityChanged -= InternetAvailabilityChangedSyncWithAzureAsync;
            }
        }

        private static void QUALARAFunctions_InternetAvailabilityChanged(InternetAvailabilityEvent.InternetAvailabilityChangedArgs args)
        {
            InternetAvailable = args.InternetAvailability;
        }

        private static int CopyVendorLogoToLogoDir(IProgress<ProgressStatus> progressStatus, string logoName)
        {
            int iErrorLoad = 0;
            Assembly assembly = typeof(QUALARAFunctions).GetTypeInfo().Assembly;
            //Copy vendor logo packages to writeable memory
            var logoPath = Path.Combine(LogosPath, logoName);
            var fileExists = File.Exists(logoPath);
            // An existing logo is never overwritten, so a changed bundled logo reaches the device
            // only after the old file is removed.
            if (!fileExists)
            {
                progressStatus.Report(new ProgressStatus(Fennozo.Resources.Mobile.ResourceMobile.COPY_VENDOR_LOGO_PACKAGE));
                try
                {
                    using (var zipStream = assembly.GetManifestResourceStream("QUALARA.Mobile.App.Images." + logoName))
                    {
                        using (var fileStream = File.Create(logoPath, (int)zipStream.Length))
                        {
                            // The whole resource is buffered in one array the size of the stream,
                            // which means the stream must report its Length. A null stream from a
                            // missing resource name throws here, and that throw becomes error
                            // 10009.
                            byte[] bundleDefaultDataBlob = new byte[zipStream.Length];
                            zipStream.Read(bundleDefaultDataBlob, 0, bundleDefaultDataBlob.Length);
                            fileStream.Write(bundleDefaultDataBlob, 0, bundleDefaultDataBlob.Length);
                        }
                    };
                }
                catch (Exception ex)
                {
                    LogException(ex);
                    // Error 10009 marks a failed logo copy. Callers treat any nonzero value as a
                    // load error.
                    iErrorLoad = 10009;
                }
            }

            return iErrorLoad;
        }

        private static bool ValidEmbeddedConfigFileAvailable()
        {
            return EmbeddedConfigFileExist() && EmbeddedConfigFileIsValid();
        }

        private static bool EmbeddedConfigFileIsValid()
        {
            // The file is read again on every call; nothing here caches it.
            var embeddedConfigworker = new EmbeddedConfigService(new LocalConfigReader(EmbeddedConfigFilePath));
            var embeddedConfigfile = embeddedConfigworker.Read();
            if (embeddedConfigfile != null)
            {
                // The embedded file counts as valid only when its licence code matches the loaded
                // subscription. This reads _activation directly, so the subscription must already
                // be initialised before this check runs.
                if (embeddedConfigfile.LicenceInfo?.IDCode == _activation.SubscriptionInfo.LicenseCode)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The startup path awaits this. The activation-store handler calls it without awaiting it,
        /// so that handler keeps going before the cloud sync and the preset steps finish, and its
        /// return code is dropped there.
        /// </summary>
        private static async Task<int> CheckAndUpdatePreConfig(IProgress<ProgressStatus> progressStatus = null, bool forceOnlinePreConfig = false)
        {
            int iErrorLoad = 0;
            string vendorLogoName;

            await TrySyncWithAzure();

            CreateMissingFolder(LogosPath);
            SystemTime.SetOnPlatform();

            // A device clock outside the fixed window makes every web-service decision here
            // unreliable, so the whole preset update is skipped and the local database and config
            // file are left as they are.
            if (SystemTime.GetDateTime() < SystemTime.DateTimeAndroidFixLimit.LowerLimit ||
                SystemTime.GetDateTime() > SystemTime.DateTimeAndroidFixLimit.UpperLimit)
            {
                _qualaraLogger.Warn($"System time is assumed wrong ({SystemTime.GetDateTime():g}): config web services not used, local data retained");
            }
            else
            {
                //Setup temp folder for decompression clientbundles
                var assetsDBExists = File.Exists(Path.Combine(RootPath, DBFilename.DBFILENAME_CORE));
                var configFilesExist = EmbeddedConfigFileExist();

                // A missing database or a missing config file both take the local source route.
                // Folders that depend on the config are set only after that source is unpacked,
                // and the default logo is copied last into those folders.
                if (!assetsDBExists || !configFilesExist)
                {
                    _qualaraLogger.Info($"{nameof(CheckAndUpdatePreConfig)}::DB or config-file not Exists on {RootPath}");
                    // The logo name returned here is ignored; the default logo name is used below
                    // instead.
                    vendorLogoName = await LocalSourceDatabaseHandling(progressStatus); //vendorLogoName should never be used hereafter
                    SetConfigDependentFolders();
                    iErrorLoad = CopyVendorLogoToLogoDir(progressStatus, LogoDisplay.GetDefaultLogoName());
                }
                else
                {
                    _qualaraLogger.Debug($"{nameof(CheckAndUpdatePreConfig)}::DB and config-file Exists on {RootPath}");
                    try
                    {
                        var embeddedConfigService = new EmbeddedConfigService(new LocalConfigReader(EmbeddedConfigFilePath));
                        bool configFileNeedsUpdate = embeddedConfigService.ConfigFileNeedsUpdate(SystemSettings.Instance.ConfigVersion);

                        if (configFileNeedsUpdate)
                        {
                            _qualaraLogger.Info($"The current config file needs to be updated");

                            // IsConfigServerReachable already checks for internet-availability.
                            // By not checking for internet-availabilty before calling this part of the code, the following situation occurs while performing an update:
                            // There is no internet-availability. IsConfigServerReachable returns false. The decision is made to use the local preconfig. 
                            // internet-availabilty is restored. But the local preconfig is installed and the rest of the process (retrieval of multiservice preconfig) will not start.
                            var configServerReachable = await IsConfigServerReachable();
                            _qualaraLogger.Debug($"configServerReachable = {configServerReachable}", nameof(CheckAndUpdatePreConfig));

                            if (configServerReachable)
                            {
                                try
                                {
                                    _qualaraLogger.Info($"The remote config server is reachable");


                                    configFileNeedsUpdate = true;
                                }
                                catch (System.Exception exception)
                                {
                                    _qualaraLogger.Warn($"{nameof(CheckAndUpdatePreConfig)}: Something unexpected happened while retrieving the configurations from the config server: {exception.Message}");
                                    return -1;
                                }
                            }
                            else
                            {
                                _qualaraLogger.Info($"Pre-Configuration could not be read from webservices, check local source");
                                ApplyLocalPreconfig(progressStatus, embeddedConfigService);
                            }
                        }
                        else
                        {
                            progressStatus?.Report(new ProgressStatus(Fennozo.Resources.Mobile.ResourceMobile.NO_NEWER_CONFIG_FILE_AVAILABLE));
                            _qualaraLogger.Info($"No newer config file is available. Current config version = {SystemSettings.Instance.ConfigVersion}");
                        }
                    }
                    catch (Exception ex)
                    {
                        _qualaraLogger.Error($"CheckAndUpdatePreConfig Exception occured: {ex.Message}");
                    }
                }
            }

            return iErrorLoad;
        }

        private static void CreateMissingFolder(string path)
        {
            if (!string.IsNullOrWhiteSpace(path) && !Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        /// <summary>
        /// The local source is the config bundled with the app: it is written to the config file
        /// when none is there (or a refresh is asked for) and applied. Returns the logo to show.
        /// </summary>
        private static Task<string> LocalSourceDatabaseHandling(IProgress<ProgressStatus> progressStatus, bool refresh = false, string vendorLogoName = null)
        {
            const string resourceConfig = "QUALARA.Mobile.App.Configurations.config.json";
            if ((refresh || !EmbeddedConfigFileExist()) && EmbeddedConfigService.ResourceConfigAvailable(resourceConfig))
            {
                var resourceConfigReader = new ResourceConfigReader(resourceConfig);
                new LocalConfigWriter(resourceConfigReader).WriteConfigToFile(EmbeddedConfigFilePath, resourceConfigReader.ReadConfigFile());
                ApplyLocalPreconfig(progressStatus, new EmbeddedConfigService(new LocalConfigReader(EmbeddedConfigFilePath)));
            }

            return Task.FromResult(vendorLogoName ?? LogoDisplay.GetDefaultLogoName());
        }

        /// <summary>
        /// The logos folder lives under the temp folder; the logo copy after this needs it.
        /// </summary>
        private static void SetConfigDependentFolders()
        {
            if (string.IsNullOrWhiteSpace(LogosPath) && !string.IsNullOrWhiteSpace(TempPath))
            {
                LogosPath = Path.Combine(TempPath, "Logos");
            }
            CreateMissingFolder(LogosPath);
        }

        /// <summary>
        /// TrySyncWithAzure
        /// - only connect to the service when there is internet and when we haven't succeded doing it before
        /// </summary>
        private static async Task TrySyncWithAzure()
        {
            // The sync runs only on a high-bandwidth connection and only until it has succeeded
            // once. After success, every later call skips the sync until the flag is cleared.
            if (InternetAvailable == InternetAvailability.AVAILABLE && BandWidth == ConnectivityLevel.HIGH_BANDWIDTH && !IsConfigurationSyncedWithAzure)
            {
                _qualaraLogger.Info($"{nameof(TrySyncWithAzure)}:: Start checking sync Azure App Configuration");

                CancellationTokenSource cancelTokenSource = new CancellationTokenSource();
                // Five seconds is a hard cap on the cloud sync, so a slow connection cannot block
                // startup beyond that.
                cancelTokenSource.CancelAfter(5000);

                IsConfigurationSyncedWithAzure = await SyncAzureConfiguration(cancelTokenSource.Token);
            }
            else
            {
                _qualaraLogger.Warn($"{nameof(TrySyncWithAzure)}:: Skip Azure App Configuration Sync. No working internet connection present or already synced");
            }

        }

        private static async Task<bool> SyncAzureConfiguration(CancellationToken cancellationToken)
        {
            bool result = false;
            using (var configuration = new QUALARA.Mobile.App.Essentials.Implementations.AppConfiguration(SystemSettings.Instance.AppConfigurationAddress))
            {
                if (configuration != null)
                {
                    await SystemSettings.Instance.SyncWithAzure(configuration, cancellationToken);
                    _qualaraLogger.Info($"{nameof(SyncAzureConfiguration)} IsCancellationRequested= {cancellationToken.IsCancellationRequested}");
                    // A sync that ran past the timeout is treated as failed. Its settings are not
                    // saved and the method returns false, so the next connectivity change retries
                    // it.
                    if (!cancellationToken.IsCancellationRequested)
                    {
                        SystemSettings.Instance.SaveSystemSettings();

                        result = true;
                    }
                }
            }
            return result;
        }

        private static async Task<bool> IsConfigServerReachable()
        {
            bool isConfigServerReachable = false;

            if (InternetAvailable != InternetAvailability.UNAVAILABLE)
            {
                var webProxy = DependencyService.Get<IProxyInfoProvider>().GetProxySettings();
                var configServerClient = new ConfigServiceClient(SystemSettings.Instance.ConfigBaseAddress, webproxy: webProxy);

                try
                {
                    isConfigServerReachable = await configServerClient.PredefinedQUALARAConfig.IsReachableAsync();
                }
                catch (Exception ex)
                {
                    LogException(ex);
                    isConfigServerReachable = false;
                }
            }

            return isConfigServerReachable;
        }

        private static void ApplyLocalPreconfig(IProgress<ProgressStatus> progressStatus, EmbeddedConfigService embeddedConfigService)
        {
            var newConfigfile = embeddedConfigService.Read();
            _qualaraLogger.Info($"New {newConfigfile?.GetType()} config-file verion found: {newConfigfile?.ConfigInfo?.ConfigVersion}");

            if (newConfigfile != null)
            {
                ProcessEmbeddedConfigFile(newConfigfile);
                if (progressStatus != null)
                {
                    progressStatus.Report(new ProgressStatus(Fennozo.Resources.Mobile.ResourceMobile.NEW_CONFIG_FILE_INSTALLED));
                }
            }
        }

        public static bool EmbeddedConfigFileExist()
        {
            // An unset root path counts as no file, which avoids calling Path.Combine with null.
            if (string.IsNullOrWhiteSpace(RootPath))
            {
                return false;
            }
            return File.Exists(EmbeddedConfigFilePath);
        }

        /// <summary>
        /// The returned task completes only when a button is pressed. OK yields the entered text
        /// after the modal closes, and Cancel cancels the task, so an awaiting caller must handle
        /// TaskCanceledException.
        /// </summary>
        public static Task<string> InputBox(INavigation navigation, string title, string label, bool passwordInput = false)
        {
            // Async Method Part
            var tcs = new TaskCompletionSource<string>();
            // Set by the first button press, so a second tap before the modal closes neither pops
            // again nor completes the task twice.
            var closing = false;

            var titleLabel = new Label { Text = title, FontAttributes = FontAttributes.Bold };
            var lblInput = new Label { Text = label };
            var txtInput = new Entry
            {
                Text = string.Empty,
                IsPassword = true

            };

            var okButton = new Button
            {
                Text = Fennozo.Resources.Mobile.ResourceMobile.OK,
                WidthRequest = 150,
                BackgroundColor = Color.FromRgb(.8, .8, .8),
            };
            // The modal is popped before the result is set, so code that continues after the await
            // runs on the page underneath.
            okButton.Clicked += async (s, e) => {
                if (closing)
                {
                    return;
                }
                closing = true;
                // Get input data and return output
                var ret = txtInput.Text;
                await navigation.PopModalAsync();

                tcs.SetResult(ret);
            };

            var cancelButton = new Button
            {
                Text = Fennozo.Resources.Mobile.ResourceMobile.CANCEL,
                WidthRequest = 150,
                BackgroundColor = Color.FromRgb(.8, .8, .8),
            };
            cancelButton.Clicked += async (s, e) => {
                if (closing)
                {
                    return;
                }
                closing = true;
                await navigation.PopModalAsync();
                tcs.SetCanceled();
            };

            var hLayBtn = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Children = {
                        okButton,
                        cancelButton
                    }
            };

            var layout = new StackLayout
            {
                Padding = new Thickness(0, 40, 0, 0),
                VerticalOptions = LayoutOptions.StartAndExpand,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Orientation = StackOrientation.Vertical,
                Children = {
                        titleLabel,
                        lblInput,
                        txtInput,
                        hLayBtn
                    }
            };
            var window = new ContentPage { Content = layout };
            // The push is not awaited, so focus may be requested before the modal page is shown.
            navigation.PushModalAsync(window);
            txtInput.Focus();
            return tcs.Task;
        }

        /// <summary>
        /// Only values present in the file overwrite settings; absent or null presets leave the
        /// current value unchanged. Everything is saved once at the end, and one SettingsChanged is
        /// raised.
        /// </summary>
        public static void ProcessEmbeddedConfigFile(EmbeddedConfigFile configFile)
        {
            Presets presets = null;
            Selection Selection = null;
            CountrySpecific CountrySpecific = null;
            RemoteService RemoteService = null;
            KnowledgeBase KnowledgeBase = null;
            DownloadUpdates DownloadUpdates = null;
            ICustomSettingsSerialiser customSettingsSerialiser = null;
            BelgiumCustomSettings belgiumCustomSettingsData = null;
            CustomSettingsBE customSettingsBE = null;
            ExtraSettings ExtraSettings = null;
            Server server = null;
            Server serverUpdate = null;

            if (configFile != null)
            {
                presets = configFile.Presets;

                //Update System configuration object
                if (Version.TryParse(configFile.ConfigInfo?.ConfigVersion, out var localVersion))
                {
                    SystemSettings.Instance.ConfigVersion = localVersion;
                }

                if (configFile.GetSelectionPresets(presets) != null)
                {
                    Selection = configFile.GetSelectionPresets(presets);

                    if (Selection.DatabaseRegion.HasValue)
                    {
                        SystemSettings.Instance.QUALARA_Region = Selection.DatabaseRegion.Value;
                    }
                    if (Selection.Language.HasValue)
                    {
                        SystemSettings.Instance.QUALARA_Language = Selection.Language.Value;
                    }
                    if (Selection.Country.HasValue)
                    {
                        SystemSettings.Instance.QUALARA_Country = Selection.Country.Value;
                    }
                    if (Selection.WorstCase.HasValue)
                    {
                        SystemSettings.Instance.WorstCase = Selection.WorstCase.Value;
                    }
                    if (Selection.QuickSelection.HasValue)
                    {
                        SystemSettings.Instance.QuickSelect = Selection.QuickSelection.Value;
                    }
                    if (Selection.SearchEnabled.HasValue)
                    {
                        SystemSettings.Instance.SearchEnabled = Selection.SearchEnabled.Value;
                    }
                    if (Selection.ManualSelectionSearchFieldEnabled.HasValue)
                    {
                        SystemSettings.Instance.ManualSelectionSearchFieldEnabled = Selection.ManualSelectionSearchFieldEnabled.Value;
                    }
                }

                if (configFile.GetCountrySpecificPresets(presets) != null)
                {
                    CountrySpecific = configFile.GetCountrySpecificPresets(presets);

                    if (CountrySpecific.EnableNumberPlate.HasValue)
                    {
                        SystemSettings.Instance.LPEnabled = CountrySpecific.EnableNumberPlate.Value;
                    }
                    if (CountrySpecific.EnableVIN.HasValue)
                    {
                        SystemSettings.Instance.VINEnabled = CountrySpecific.EnableVIN.Value;
                    }
                    if (CountrySpecific.EnableCRSID.HasValue)
                    {
                        SystemSettings.Instance.CRSIDEnabled = CountrySpecific.EnableCRSID.Value;
                    }
                    if (CountrySpecific.EnableOEMID.HasValue)
                    {
                        SystemSettings.Instance.OEMIDEnabled = CountrySpecific.EnableOEMID.Value;
                    }
                    if (CountrySpecific.ShowUKIdentifier.HasValue)
                    {
                        SystemSettings.Instance.ShowUKMYIdentifyer = CountrySpecific.ShowUKIdentifier.Value;
                    }

                    // Only the server entry with this exact name is used. SingleOrDefault throws
                    // if the list holds two entries with that name.
                    if (CountrySpecific.Servers.Count >= 1)
                    {
                        server = CountrySpecific.Servers.Where(s => s.Name == "Astrid").SingleOrDefault();
                        if (server != null)
                        {
                            if (!string.IsNullOrWhiteSpace(configFile.GetServerUrl((Server)server)))
                            {
                                SystemSettings.Instance.VrsServiceBaseAddressBelgium = configFile.GetServerUrl((Server)server);
                            }
                            if (configFile.GetServerPort((Server)server) != null)
                            {
                                SystemSettings.Instance.VrsServicePortBelgium = configFile.GetServerPort((Server)server).Value;
                            }
                            if (configFile.GetServerAuthentication(server) != null)
                            {
                                if (!string.IsNullOrWhiteSpace(configFile.GetAuthenticationUsername(server.Authentication)))
                                {
                                    SystemSettings.Instance.VrsServiceUsernameBelgium = configFile.GetAuthenticationUsername(server.Authentication);
                                }
                                if (!string.IsNullOrWhiteSpace(configFile.GetAuthenticationPassword(server.Authentication)) && !string.IsNullOrWhiteSpace(configFile.GetAuthenticationPassword(server.Authentication)))
                                {
                                    // Passwords in the config file are stored encrypted and are
                                    // decrypted before they are kept in the settings.
                                    SystemSettings.Instance.VrsServicePasswordBelgium = StringCryptoFunctions.Default.DecryptString(configFile.GetAuthenticationPassword(server.Authentication));
                                }
                            }
                        }
                    }

                    // The custom settings are serialised and saved as one XML block under the BE
                    // key. Blank fields keep the default of a new CustomSettingsBE, not a previous
                    // value.
                    if (CountrySpecific.BelgiumCustomSettings != null)
                    {
                        belgiumCustomSettingsData = CountrySpecific.BelgiumCustomSettings;
                        customSettingsSerialiser = new XmlCustomSettingsSerialiser();
                        customSettingsBE = new CustomSettingsBE();
                        if (!string.IsNullOrWhiteSpace(belgiumCustomSettingsData.UserNationalId))
                        {
                            customSettingsBE.UserNationalId = belgiumCustomSettingsData.UserNationalId;
                        }
                        if (!string.IsNullOrWhiteSpace(belgiumCustomSettingsData.UserId))
                        {
                            customSettingsBE.UserId = belgiumCustomSettingsData.UserId;
                        }
                        if (!string.IsNullOrWhiteSpace(belgiumCustomSettingsData.OrganisationCompanyId))
                        {
                            customSettingsBE.OrganisationCompanyId = belgiumCustomSettingsData.OrganisationCompanyId;
                        }
                        if (!string.IsNullOrWhiteSpace(belgiumCustomSettingsData.OrganisationId))
                        {
                            customSettingsBE.OrganisationId = belgiumCustomSettingsData.OrganisationId;
                        }
                        if (!string.IsNullOrWhiteSpace(belgiumCustomSettingsData.TargetOrganisationCompanyId))
                        {
                            customSettingsBE.TargetOrganisationCompanyId = belgiumCustomSettingsData.TargetOrganisationCompanyId;
                        }
                        if (!string.IsNullOrWhiteSpace(belgiumCustomSettingsData.TargetOrganisationId))
                        {
                            customSettingsBE.TargetOrganisationId = belgiumCustomSettingsData.TargetOrganisationId;
                        }
                        SystemSettings.Instance.SaveCustomSettings(QUALARACountry.CNTR_BEL, customSettingsSerialiser.Serialise(customSettingsBE));
                    }
                }

                if (configFile.GetRemoteServicePresets(presets) != null)
                {
                    RemoteService = configFile.GetRemoteServicePresets(presets);
                    if (RemoteService.EnableDispatchCentre.HasValue)
                    {
                        SystemSettings.Instance.DcResultsEnabled = RemoteService.EnableDispatchCentre.Value;
                    }
                    if (RemoteService.BypassSystemProxy.HasValue)
                    {
                        SystemSettings.Instance.BypassSystemProxy = RemoteService.BypassSystemProxy.Value;
                    }
                }

                if (configFile.GetKnowledgeBasePresets(presets) != null)
                {
                    KnowledgeBase = configFile.GetKnowledgeBasePresets(presets);
                    if (KnowledgeBase.EnableService.HasValue)
                    {
                        SystemSettings.Instance.KBEnabled = KnowledgeBase.EnableService.Value;
                    }
                    if (KnowledgeBase.Authentication != null)
                    {
                        if (!string.IsNullOrWhiteSpace(configFile.GetAuthenticationUsername(KnowledgeBase.Authentication)))
                        {
                            SystemSettings.Instance.KBServiceUsername = configFile.GetAuthenticationUsername(KnowledgeBase.Authentication);
                        }
                        if (!string.IsNullOrWhiteSpace(configFile.GetAuthenticationPassword(KnowledgeBase.Authentication)))
                        {
                            // This password is stored as read from the file, without the
                            // decryption used for the other services.
                            SystemSettings.Instance.KBServicePassword = configFile.GetAuthenticationPassword(KnowledgeBase.Authentication);
                        }
                    }
                }

                if (configFile.GetDownloadUpdatesPresets(presets) != null)
                {
                    DownloadUpdates = configFile.GetDownloadUpdatesPresets(presets);
                    if (DownloadUpdates.EnableDataUpdatesBackground.HasValue)
                    {
                        SystemSettings.Instance.DataUpdatesEnabled = DownloadUpdates.EnableDataUpdatesBackground.Value;
                    }
                    if (DownloadUpdates.AllowMobileDataForUpdates.HasValue)
                    {
                        SystemSettings.Instance.MobileDataEnabled = DownloadUpdates.AllowMobileDataForUpdates.Value;
                    }
                    if (DownloadUpdates.CheckLocalStorageFullDatabase.HasValue)
                    {
                        SystemSettings.Instance.CheckLocalStorageForInitialDB = DownloadUpdates.CheckLocalStorageFullDatabase.Value;
                    }
                    if (DownloadUpdates.RemoveLocalSourceData.HasValue)
                    {
                        SystemSettings.Instance.RemoveLocalSourceForInitialDB = DownloadUpdates.RemoveLocalSourceData.Value;
                    }
                    if (DownloadUpdates.ScheduledStartTime.HasValue)
                    {
                        SystemSettings.Instance.ScheduledUpdateStartTime = DownloadUpdates.ScheduledStartTime.Value;
                    }
                    if (DownloadUpdates.ScheduledEndTime.HasValue)
                    {
                        SystemSettings.Instance.ScheduledUpdateEndTime = DownloadUpdates.ScheduledEndTime.Value;
                    }
                    if (DownloadUpdates.Server != null)
                    {
                        serverUpdate = DownloadUpdates.Server;
                        if (configFile.GetServerAuthentication((Server)DownloadUpdates.Server) != null)
                        {
                            if (configFile.GetAuthenticationUsername(DownloadUpdates.Server.Authentication) != null)
                            {
                                SystemSettings.Instance.UpdateServerUsername = configFile.GetAuthenticationUsername(configFile.GetServerAuthentication(serverUpdate));
                            }
                            if ((configFile.GetAuthenticationPassword(DownloadUpdates.Server.Authentication) != null) && !String.IsNullOrWhiteSpace(configFile.GetAuthenticationPassword(configFile.GetServerAuthentication(serverUpdate))))
                            {
                                SystemSettings.Instance.UpdateServerPassword = StringCryptoFunctions.Default.DecryptString(configFile.GetAuthenticationPassword(configFile.GetServerAuthentication(serverUpdate)));
                            }
                        }
                    }
                }

                if (configFile.GetExtraSettings(presets) != null)
                {
                    ExtraSettings = configFile.GetExtraSettings(presets);
                    if (ExtraSettings.AllowAdvancedSettings.HasValue)
                    {
                        SystemSettings.Instance.AllowAdvancedSettings = ExtraSettings.AllowAdvancedSettings.Value;
                    }
                }

                //Default settings
                //Always set country if the configfile contains country presets
                if (configFile.GetExtraSettings(presets) != null)
                {
                    ExtraSettings = configFile.GetExtraSettings(presets);
                    // When custom-country-as-default is explicitly off, the preset country is
                    // applied again. This overrides any country set between the selection step and
                    // here.
                    if (ExtraSettings.UseCustomCountryAsDefault.HasValue
                        && !ExtraSettings.UseCustomCountryAsDefault.Value)
                    {
                        if (Selection == null && configFile.GetSelectionPresets(presets) != null)
                        {
                            Selection = configFile.GetSelectionPresets(presets);
                        }
                        if (Selection != null && Selection.Country.HasValue)
                        {
                            SystemSettings.Instance.QUALARA_Country = Selection.Country.Value;
                        }
                    }
                }


                //Autostart
                if (configFile.GetExtraSettings(presets) != null)
                {
                    ExtraSettings = configFile.GetExtraSettings(presets);
                    if (ExtraSettings.AutoStartApplicationOnStartUp.HasValue)
                    {
                        SystemSettings.Instance.AutoStartApplicationOnStartUp = ExtraSettings.AutoStartApplicationOnStartUp.Value;
                    }
                }

                SystemSettings.Instance.SaveSystemSettings();
                OnSettingsChanged();
            }
        }

        public static bool TrySilentProcessing()
        {
            // Silent processing applies only to a generic evaluation build that has an embedded
            // config, no data yet and no activation required.
            if (EmbeddedConfigFileExist()
                && DBStatus == CRSDBStatus.DB_DATA_MISSING
                && QualaraActivation.SubscriptionInfo.AppMode == AppMode.GenericEval
                && !RequireActivation
                )
            {
                return true;
            }
            return false;
        }
    }
}
