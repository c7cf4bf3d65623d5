/*
 * Starts the Xamarin.Forms app and handles its lifecycle events. The constructor gets the service
 * locator and the logger, registers the OCR business services, publishes the locator through
 * DependencyService and builds the navigation root around MainPage. OnStart, OnSleep and OnResume
 * keep the shared foreground flag and the network-status subscription in step with the app state,
 * and send MessagingCenter messages that other code listens for. OnStart also starts AppCenter
 * crash reporting, which attaches the current log file to crash reports. Incoming app links are
 * filtered by scheme or prefix, saved in SystemSettings and announced with a message.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using QUALARA.Mobile.App.Extensions;
using QUALARA.Mobile.App.ViewModels;
using QUALARA.Mobile.App.Views;
using QUALARA.Mobile.App.Models;
using QUALARA.Fennozo.Globals;
using QUALARA.Mobile.Dependency;
using QUALARA.Mobile.Dependency.Interfaces;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Services;
using QUALARA.Mobile.App.Services.FennozoOcrApi;
using QUALARA.SvgParser;

using Microsoft.AppCenter;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Configuration.Json;
using Microsoft.Extensions.FileProviders;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using QUALARA.Fennozo.Resources.Mobile;
using System.IO;

namespace QUALARA.Mobile.App
{
    public partial class App : Application
    {
        /// <summary>
        /// Static so that the AppCenter crash-attachment callback, which is a static lambda, can
        /// read the log file path. The constructor sets it.
        /// </summary>
        private static IQualaraLogManager _qualaraLogManager = null;
        private static IQualaraLogger _qualaraLogger = null;
        public static string AppName = "QUALARA";

        /// <summary>
        /// Taken from MainPage's BindingContext in the constructor. It stays null if that context
        /// is not a MainViewModel.
        /// </summary>
        MainViewModel mainViewModel;
        NetworkStatus networkStatus;
        MainPage mainPage;
        #region Services

        /// <summary>
        /// The locator from Bootstrap. It is set once in the constructor and filled by
        /// ConfigureServices.
        /// </summary>
        private readonly ILocator services;

        #endregion

        public App()
        {
            // The locator must exist before ConfigureServices registers into it and before it is
            // registered as a DependencyService singleton below.
            services = Bootstrap.GetLocator();
            _qualaraLogManager = DependencyService.Get<IQualaraLogManager>(); // do not use the services here, to make sure we start the logging ASAP
            _qualaraLogger = _qualaraLogManager.GetLog();
            _qualaraLogger.Info("Starting QUALARA App, App constructor called.");
            ConfigureServices();

            // Other code can now fetch the same locator through DependencyService.
            DependencyService.RegisterSingleton(services);
            // The UI is built only when no root page exists yet, so a second App construction does
            // not replace a page that is already set.
            if (MainPage == null)
            {
                InitializeComponent();
                networkStatus = new NetworkStatus();
                mainPage = new MainPage();
                mainViewModel = mainPage.BindingContext as MainViewModel;
                MainPage = new NavigationPage(mainPage)
                {
                    BarTextColor = Color.White,
                    BarBackgroundColor = Color.FromHex("0069B3")
                };
            }
        }

        /// <summary>
        /// Registering the services.
        /// </summary>
        void ConfigureServices()
        {
            // The JSON file is read from the App assembly's embedded resources rather than the
            // file system, so appsettings.json must be built in as an embedded resource.
            var configuration = new ConfigurationBuilder()
                .AddJsonFile(jsonConfigurationSource =>
                {
                    jsonConfigurationSource.Path = "appsettings.json";
                    jsonConfigurationSource.FileProvider = new EmbeddedFileProvider(typeof(App).Assembly);
                })
                .Build();
            // Both OCR business services are registered by interface, so consumers resolve them
            // from the locator.
            services.Register<IVinOcrBusinessService, VinOcrBusinessService>();
            services.Register<INumberplateOcrBusinessService, NumberplateOcrBusinessService>();
        }

        protected override void OnStart()
        {
            /*********** AppCenter ************/
            if (DeviceInfo.Platform != DevicePlatform.iOS || (DeviceInfo.Platform == DevicePlatform.iOS && DeviceInfo.Version.Major > 10))
            {
                // AppCenter starts on every non-iOS platform, and on iOS only when the major
                // version is above 10. For example, iOS 10.3 has Major 10 and skips it, while iOS
                // 11.0 starts it.
                StartAppCenter();
            }
            QUALARAFunctions.IsAppOnForeground = true;
            _qualaraLogger?.Info("Xam App OnStart called");
            try
            {
                // The settings handler is attached on every OnStart and is never removed in this
                // class.
                QUALARAFunctions.SettingsChanged += SystemSettingsChanged;
                // Paired with the unregister in OnSleep. OnResume registers again.
                networkStatus.RegisterForNetworkStatusChangeNotification();
            }
            catch (Exception ex)
            {
                // The inner exception is logged separately so that its own message is kept.
                _qualaraLogger.Error(ex, ex.Message);
                if(ex.InnerException != null)
                {
                    _qualaraLogger.Error(ex.InnerException, ex.InnerException.Message);
                }
            }
        }


        private static void StartAppCenter()
        {
            AppCenter.Start("ios=<ios-app-secret>;android=<android-app-secret>;uwp=<uwp-app-secret>;", typeof(Analytics), typeof(Crashes));

            // On a crash report, the whole log file is attached as plain text under its own file
            // name. If the file is missing, a short text note naming the path is sent instead.
            Crashes.GetErrorAttachments = (ErrorReport report) =>
            {
                var logfilepath = _qualaraLogManager.LogFilePath;
                try
                {
                    return File.Exists(logfilepath)
                        ? new[] { ErrorAttachmentLog.AttachmentWithBinary(File.ReadAllBytes(logfilepath), Path.GetFileName(logfilepath), "text/plain") }
                        : new[] { ErrorAttachmentLog.AttachmentWithBinary(UTF8Encoding.UTF8.GetBytes("No log file on path " + logfilepath + " available"), "No logfile avialable.txt", "text/plain") };
                }
                catch
                {
                    // Any failure while reading the file, such as a locked or unreadable log,
                    // still yields one attachment, so the report is never sent without it.
                    return new[] { ErrorAttachmentLog.AttachmentWithBinary(UTF8Encoding.UTF8.GetBytes("Error occured while reading log file on path " + logfilepath + " available"), "No logfile avialable.txt", "text/plain") };
                }
            };
        }

        protected override void OnSleep()
        {
            _qualaraLogger?.Info("Xam App OnSleep called");
            QUALARAFunctions.IsAppOnForeground = false;
            try
            {
                // Listeners for "SaveData" persist their state before the app is suspended.
                MessagingCenter.Send<object>(this, "SaveData");
                // Stops change notifications while the app is in the background. OnResume
                // registers them again.
                networkStatus.UnRegisterForNetworkStatusChangeNotification();
            }
            catch (Exception ex)
            {
                _qualaraLogger.Error(ex, ex.Message);
                if (ex.InnerException != null)
                {
                    _qualaraLogger.Error(ex.InnerException, ex.InnerException.Message);
                }
            }
        }

        protected override async void OnResume()
        {
            _qualaraLogger?.Info("Xam App OnResume called");
            // If the background update check is allowed, listeners for "UpdateDB" are asked to
            // update the database.
            var allowStartBgService = await QUALARAFunctions.AllowStartCheckUpdateBackgroundService().ConfigureAwait(false);
            if (allowStartBgService == true)
                MessagingCenter.Send<object>(this, "UpdateDB");


            _qualaraLogger?.Info("Check network status");
            // The status object is created if missing, or otherwise refreshed, because the network
            // may have changed while the app slept. After that, notifications are registered
            // again.
            if (networkStatus == null)
                networkStatus = new NetworkStatus();
            else
                networkStatus.SetNetworkStatus();
            networkStatus.RegisterForNetworkStatusChangeNotification();
            QUALARAFunctions.IsAppOnForeground = true;
            // The foreground flag is set before OnAppResume runs, so that code sees the app as
            // active.
            QUALARAFunctions.OnAppResume();
        }

        protected override void OnAppLinkRequestReceived(Uri uri)
        {
            bool startApp = false;
            // For the custom scheme, the double slash after the scheme is rewritten to a single
            // slash before the link is stored. For example, a link with "//vehicle" after the
            // scheme keeps "/vehicle" instead.
            if (uri.AbsoluteUri.StartsWith("fennozo.qualara://"))
            {
                uri = new Uri(uri.OriginalString.Replace("fennozo.qualara://", "fennozo.qualara:/"));
                startApp = true;
            }

            if (uri.AbsoluteUri.StartsWith("https://app.example"))
            {
                startApp = true;
            }

            // Any other link is accepted only if, compared case-insensitively, it starts with the
            // http scheme followed by the lower-cased AppName as host. Otherwise it is ignored.
            if (!startApp)
            {
                var startUri = "http://" + AppName.ToLowerInvariant() + "/";
                if (!uri.ToString().ToLowerInvariant().StartsWith(startUri, StringComparison.Ordinal))
                {
                    return;
                }
            }

            // The accepted link is saved first, so that "ProcessUriActivation" listeners can read
            // it from SystemSettings.
            SystemSettings.Instance.StartUpUri = uri.AbsoluteUri;
            MessagingCenter.Send<object>(this, "ProcessUriActivation");
            base.OnAppLinkRequestReceived(uri);
        }

        private void SystemSettingsChanged(object sender, EventArgs e)
        {
            // Only the two-letter codes are compared, e.g. a "de-DE" selection gives "de". Single
            // needs exactly one LanguageList entry for QUALARA_Language, otherwise it throws.
            var currentLanguage = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
            var Langs = new Language();
            var selectedLanguage = Langs.LanguageList.Single(s => s.LanguageLocale == SystemSettings.Instance.QUALARA_Language).LanguageCultureInfo;
            // LanguageCultureInfo must have at least two characters. For example, "fr-FR" gives
            // "fr"; if the UI currently runs in "en", the two differ and SetUICulture is called.
            if (currentLanguage != selectedLanguage.Substring(0, 2))
            {
                QUALARAFunctions.SetUICulture();
            }

        }
    }
}
