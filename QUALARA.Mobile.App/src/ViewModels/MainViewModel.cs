/*
 * Runs the app's main page. On the first successful appearance it checks phone permission, loads
 * data, checks the license and builds the main menu. On every later appearance it resets the
 * selected vehicle and then sends the user to activation, to the database download, or to the
 * normal header view. Events from QUALARAFunctions (settings, subscription, favourites, database)
 * and MessagingCenter messages (background tasks, database updates, URI activation) keep the menu
 * and header text up to date. Menu taps become page pushes, and IsBusy guards against a second tap
 * while one is still running. The FAQ opens in an online viewer page on Android and in a
 * downloaded PDF viewer page on other platforms.
 */
using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Threading.Tasks;
using Xamarin.Forms;
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.Models.Enums;
using QUALARA.Fennozo.Globals;
using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Fennozo.Subscription.Enums;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System.Collections.ObjectModel;
using QUALARA.Mobile.App.Essentials;
using QUALARA.Mobile.App.Essentials.Interfaces;
using QUALARA.Mobile.App.Views;
using QUALARA.Fennozo.Facade;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Data;
using QUALARA.Mobile.App.Essentials.Enum;
using SQLite;
using Xamarin.Essentials;

namespace QUALARA.Mobile.App.ViewModels
{
    public class MainViewModel : ViewModelBase
    {
        #region Private Variables
        /// <summary>
        /// Compared with Device.RuntimePlatform in the constructor. Only on this platform does
        /// MenuLabel get the management label; elsewhere it stays empty.
        /// </summary>
        private const string RuntimePlatformUWP = "UWP";
        /// <summary>
        /// Static, so every instance shares it. HasPhonePermission sets it while the permission
        /// check and prompt run, and onAppearing returns at once while it is set instead of
        /// starting a second start-up pass.
        /// </summary>
        private static bool _isPhonePermissionCheckBusy = false;
        /// <summary>
        /// Only StartingApp sets this to true, after a clean data load and a non-expired license.
        /// While it is false, every appearance tries the start-up pass again.
        /// </summary>
        private bool _initialized;
        private bool _isBusy;
        private bool _onLoading;
        /// <summary>
        /// While false, the first appearance that finds the database data missing opens update
        /// management without asking. Once true, later appearances ask the user first.
        /// QualaraSubscriptionChanged clears it again.
        /// </summary>
        private bool _hasNavigatedToUpdateManagement;
        private string _status = string.Empty;
        private string _errorStatus = string.Empty;
        private readonly QUALARAMainMenu _mainMenu;
        /// <summary>
        /// Created in the constructor only on platforms other than Android.
        /// createFAQDocumentViewerPageAsync, which reads it, is likewise called only on those
        /// platforms.
        /// </summary>
        private FennozoDocService _faqService;
        private string _databaseDescription = string.Empty;
        private string _title = string.Empty;
        private string _qualaraEdition = string.Empty;
        private string _menuLabel = string.Empty;
        private readonly IPermissionWrapper _permissionWrapper;
        private readonly IAppCenterAnalytics _appCenterAnalytics;
        private readonly IQualaraLogManager _qualaraLogManager;
        private ObservableCollection<QUALARAMainMenuItem> _mainMenuList;
        private QUALARAMainMenuItem _selectedMainPageItem;
        /// <summary>
        /// Stays null until the FAQ service returns a non-empty document path. While it is null,
        /// tapping the FAQ item on platforms other than Android shows the internet-required alert.
        /// </summary>
        private PDFViewerPage _documentViewerPage;
        /// <summary>
        /// The Android FAQ page is kept across taps so that CreateFaqPage can reuse it when the
        /// viewer URL has not changed. It is set to null while the device is offline.
        /// </summary>
        private ContentPage _faqPage;
        /// <summary>
        /// Static, so each new MainViewModel replaces the logger used by every instance.
        /// </summary>
        private static IQualaraLogger _qualaraLogger;
        #endregion

        #region Public Properties

        /// <summary>
        /// This and every bindable property below raise change notification only when the new value
        /// differs, so assigning the current value does not refresh bindings.
        /// </summary>
        public bool IsBusy
        {
            get => _isBusy;
            set
            {
                if (value != _isBusy)
                {
                    _isBusy = value;
                    RaisePropertyChanged("IsBusy");
                }
            }
        }

        public bool OnLoading
        {
            get => _onLoading;
            set
            {
                if (value != _onLoading)
                {
                    _onLoading = value;
                    RaisePropertyChanged("OnLoading");
                }
            }
        }

        public bool Initialized
        {
            get => _initialized;
            set
            {
                if (value != _initialized)
                {
                    _initialized = value;
                    RaisePropertyChanged("Initialized");
                }
            }
        }

        public string Title
        {
            get => _title;
            set
            {
                if (value != _title)
                {
                    _title = value;
                    RaisePropertyChanged("Title");
                }
            }
        }

        public string Status
        {
            get => _status;
            set
            {
                if (value != _status)
                {
                    _status = value;
                    RaisePropertyChanged("Status");
                }
            }
        }
        
        public string ErrorStatus
        {
            get => _errorStatus;
            set
            {
                if (value != _errorStatus)
                {
                    _errorStatus = value;
                    RaisePropertyChanged("ErrorStatus");
                }
            }
        }

        public string DatabaseDescription
        {
            get => _databaseDescription;
            set
            {
                if (value != _databaseDescription)
                {
                    _databaseDescription = value;
                    RaisePropertyChanged("DatabaseDescription");
                }
            }
        }

        public string QualaraEdition
        {
            get => _qualaraEdition;
            set
            {
                if (value != _qualaraEdition)
                {
                    _qualaraEdition = value;
                    RaisePropertyChanged("QualaraEdition");
                }
            }
        }

        /// <summary>
        /// CreateMenu and ReloadMenu assign a new collection instead of changing this one in place.
        /// The setter's reference check therefore sees a different value and raises the change for
        /// the bound menu.
        /// </summary>
        public ObservableCollection<QUALARAMainMenuItem> MainMenuList
        {
            get => _mainMenuList;
            set
            {
                if (value != _mainMenuList)
                {
                    _mainMenuList = value;
                    RaisePropertyChanged("MainMenuList");
                }
            }
        }

        public QUALARAMainMenuItem SelectedMainPageItem
        {
            get => _selectedMainPageItem;
            set
            {
                if (value != _selectedMainPageItem)
                {
                    _selectedMainPageItem = value;
                    RaisePropertyChanged("SelectedMainPageItem");
                }
            }
        }

        public string MenuLabel
        {
            get =>
                _menuLabel;
            set
            {
                if (value != _menuLabel)
                {
                    _menuLabel =
                        value;
                    RaisePropertyChanged("MenuLabel");
                }
            }
        }

        #endregion
        #region Commands

        /// <summary>
        /// Runs onAppearing each time the bound page appears. This is where start-up and the
        /// per-appearance routing happen.
        /// </summary>
        public RelayCommand AppearingCommand { get; }

        public RelayCommand QUALARAManagementCommand { get; }

        public RelayCommand LicenseManagementCommand { get; }

        /// <summary>
        /// Uses menuEnabled as its can-execute check. OnMenuItemTapped repeats the IsBusy test
        /// itself, so a call that skips the command is still blocked while busy.
        /// </summary>
        public RelayCommand<QUALARAMainMenuItem> MenuItemTappedCommand { get; }
        #endregion

        /// <summary>
        /// Both dependencies are checked before any event or message subscription, so a null
        /// argument throws ArgumentNullException and leaves no handlers attached.
        /// </summary>
        public MainViewModel(IPermissionWrapper wrapper, IAppCenterAnalytics appCenterAnalytics)
        {
            _permissionWrapper = wrapper ?? throw new ArgumentNullException(nameof(wrapper));
            _appCenterAnalytics = appCenterAnalytics ?? throw new ArgumentNullException(nameof(appCenterAnalytics));
            // OnLoading stays true until the end of the first onAppearing, which clears it on
            // every path, including refused phone permission.
            OnLoading = true;
            Initialized = false;
            Title = Fennozo.Resources.Mobile.ResourceMobile.QUALARA_CAMELCASE;
            MenuLabel = Device.RuntimePlatform == RuntimePlatformUWP ? Fennozo.Resources.Mobile.ResourceMobile.QUALARA_MGMT_MENU_LABEL : string.Empty;
            QualaraEdition = string.Empty;
            // Each command wraps an async Task method in an async lambda, so the command itself
            // does not wait for navigation or start-up to finish.
            AppearingCommand = new RelayCommand(async () => await onAppearing());
            QUALARAManagementCommand = new RelayCommand(async () => await openQUALARAManagement());
            LicenseManagementCommand = new RelayCommand(async () => await OpenLicenseManagementAsync());
            MenuItemTappedCommand = new RelayCommand<QUALARAMainMenuItem>(async (arg) => await OnMenuItemTapped(arg), menuEnabled);

            // On Android the FAQ is built from a viewer URL in CreateFaqPage, so no document
            // service is needed there.
            if (Device.RuntimePlatform != Device.Android) _faqService = new FennozoDocService(FennozoDocType.FAQ);

            // These handlers react to changes made elsewhere in QUALARAFunctions. Each one
            // rebuilds the menu or header text from the current subscription product and region.
            QUALARAFunctions.SettingsChanged += QualaraSettingsChanged;
            QUALARAFunctions.SubscriptionChanged += QualaraSubscriptionChanged;
            QUALARAFunctions.FavouritesChanged += QualaraFavouritesChanged;
            QUALARAFunctions.DatabaseChanged += QualaraDatabaseChanged;

            _qualaraLogManager = DependencyService.Get<IQualaraLogManager>();
            _qualaraLogger = _qualaraLogManager.GetLog("/Users/runner/work/1/s/QUALARA.Mobile.App/QUALARA.Mobile.App/ViewModels/MainViewModel.cs");

            _appCenterAnalytics.LogEvent("Starting QUALARA App, MainViewmodel constructor called.");
            _qualaraLogger.Info("Starting QUALARA App, MainViewmodel constructor called.");
            _mainMenu = new QUALARAMainMenu();

            // Turns background download status into a short toast: "Task in progress" while
            // InProgress is true, otherwise "Task completed".
            MessagingCenter.Subscribe<object, DownloadBackgroundTaskStatus>(this, "Background",
                (s, e) =>
                {
                    string message = string.Empty;

                    if (e.InProgress)
                        message = "Task in progress";
                    else
                        message = "Task completed";

                    DependencyService.Get<IToastMessage>().ShortAlert(message, "");
                });

            MessagingCenter.Subscribe<object>(this, "UpdateDB",
                (s) =>
                {
                    // Marshalled to the main thread because the handler changes bound properties
                    // and sends further messages.
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        QUALARAFunctions.DBStatus = CRSDBStatus.DB_UPTODATE;
                        SystemSettings.Instance.SyncIsBackgroundUpdateInProgress();

                        // Closes the pooled SQLite connections, so later queries open new
                        // connections to the updated database.
                        SQLiteAsyncConnection.ResetPool();

                        // The description, page-stack message and extranet check follow only when
                        // setting the database version reports no error; otherwise the old
                        // description stays.
                        if (await QUALARAFunctions.SetDatabaseVersion() == (int)QUALARAError.QUALARA_ERROR_NONE)
                        {
                            // Builds "<database label> <localised region> (<DBVersion>)". For
                            // example, with DBVersion 42 the text ends in " (42)".
                            DatabaseDescription = Fennozo.Resources.Mobile.ResourceMobile.CRSDATABASE_LABEL + " " +
                                                  DatabaseRegion.localisedDBRegion(SystemSettings.Instance.QUALARA_Region) +
                                                  " (" + QUALARAFunctions.DBVersion +
                                                  ")";
                            MessagingCenter.Send<object>(this, "UpdateDBPageStack");

                            await QUALARAFunctions.CheckExtranetVersions(null, false);
                        }
                    });
                });

            MessagingCenter.Subscribe<object>(this, "ProcessUriActivation",
                (s) =>
                {
                    // Skipped until onAppearing has finished once and set AppInitialized. Before
                    // then, onAppearing handles the start-up URI itself.
                    if (QUALARAFunctions.AppInitialized)
                    {
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            await QUALARAFunctions.ProcessStartUpUri();
                        });
                    }
                });
        }
        /// <summary>
        /// Can-execute check for MenuItemTappedCommand: taps are accepted only while no navigation
        /// or reload holds IsBusy.
        /// </summary>
        private bool menuEnabled(QUALARAMainMenuItem arg)
        {
            return !IsBusy;
        }
        /// <summary>
        /// Applies edition-specific settings, reloads the menu for the new product and region, then
        /// sets Title and DatabaseDescription for demo or full mode. IsBusy covers the reload.
        /// </summary>
        private async void QualaraSubscriptionChanged(object sender, EventArgs e)
        {
            QUALARAFunctions.SetQualaraEditionSpecificSettings();
            IsBusy = true;
            MainMenuList = await _mainMenu.GetMainMenuItems(QUALARAFunctions.QualaraActivation.SubscriptionInfo.Product,
                SystemSettings.Instance.QUALARA_Region);

            if (QUALARAFunctions.QualaraActivation.SubscriptionInfo.AppMode == AppMode.APPMODE_QUALARA_DEMO)
            {
                // The EndsWith check stops repeated subscription events from adding the demo
                // suffix again. QUALARA_CAMELCASE becomes QUALARA_CAMELCASE + " - " +
                // DEMO_CAMEL_CASE once, and later calls leave it as it is.
                if (!Title.EndsWith(Fennozo.Resources.Mobile.ResourceMobile.DEMO_CAMEL_CASE))
                    Title = Title + " - " + Fennozo.Resources.Mobile.ResourceMobile.DEMO_CAMEL_CASE;

                DatabaseDescription = Fennozo.Resources.Mobile.ResourceMobile.CRSDATABASE_LABEL + " " +
                                      DatabaseRegion.localisedDBRegion(SystemSettings.Instance.QUALARA_Region) +
                                      " - " + Fennozo.Resources.Mobile.ResourceMobile.DEMO_CAMEL_CASE +
                                      " (" + QUALARAFunctions.DBVersion +
                                      ")";
            }
            else
            {
                // Outside demo mode the plain title is assigned directly, which also removes any
                // demo suffix added earlier.
                Title = Fennozo.Resources.Mobile.ResourceMobile.QUALARA_CAMELCASE;
                DatabaseDescription = Fennozo.Resources.Mobile.ResourceMobile.CRSDATABASE_LABEL + " " +
                                      DatabaseRegion.localisedDBRegion(SystemSettings.Instance.QUALARA_Region) +
                                      " (" + QUALARAFunctions.DBVersion +
                                      ")";
            }

            // Cleared so that after a subscription change the next appearance with missing data
            // goes to update management without asking first.
            _hasNavigatedToUpdateManagement = false;
            IsBusy = false;
        }

        /// <summary>
        /// Restores app settings and then awaits the menu reload directly, rather than through
        /// CreateMenu, so IsBusy stays set until the new list is assigned.
        /// </summary>
        private async void QualaraSettingsChanged(object sender, EventArgs e)
        {
            _qualaraLogger.Info("QualaraSettingsChanged invoked");
            IsBusy = true;
            SystemSettings.Instance.RestoreAppSettings("", "");
            MainMenuList = await _mainMenu.GetMainMenuItems(QUALARAFunctions.QualaraActivation.SubscriptionInfo.Product,
                SystemSettings.Instance.QUALARA_Region);
            IsBusy = false;
        }

        private void QualaraFavouritesChanged(object sender, EventArgs e)
        {
            _qualaraLogger.Info("QualaraFavouritesChanged invoked");

            bool qualaraFavouritesOnMenu =
                MainMenuList.Any(m => m.MenuID == MainMenuItemID.MAINMENU_ITEM_ID_VEHICLE_FAVOURITES);

            // True only when the item's presence does not match whether favourites exist. No item
            // and one favourite gives true; an item and no favourites gives true; the other two
            // cases give false. && binds tighter than ||, so each pair is evaluated first.
            bool reCreateMenu = !qualaraFavouritesOnMenu &&
                                QUALARAFunctions.QUALARAFavourites.Any()
                                ||
                                qualaraFavouritesOnMenu &&
                                !QUALARAFunctions.QUALARAFavourites.Any();

            // need to re-create the main menu to ensure the favourites on the menu (item is added/removed depending on
            // whether there are any favourites or not).
            if (reCreateMenu)
                CreateMenu();
        }

        /// <summary>
        /// Every database change rebuilds the menu, because the item list depends on data read
        /// through _mainMenu for the current product and region.
        /// </summary>
        private void QualaraDatabaseChanged(object sender, EventArgs e)
        {
            _qualaraLogger.Info("QualaraDatabaseChanged invoked");
            CreateMenu();
        }

        private async Task openQUALARAManagement()
        {
            // Old progress and error lines are cleared before another page opens over this one.
            ClearStatusses();
            await Application.Current.MainPage.Navigation.PushAsync(new QUALARAManagementPage());
        }

        private async Task OpenLicenseManagementAsync()
        {
            ClearStatusses();
            await Application.Current.MainPage.Navigation.PushAsync(new ActivationPage());
        }

        /// <summary>
        /// Ignores a null item or a tap while busy. Otherwise it records the selection, holds
        /// IsBusy during navigation and releases it after the switch. Pushes are not animated on
        /// Android.
        /// </summary>
        public async Task OnMenuItemTapped(QUALARAMainMenuItem menuItem)
        {
            if (menuItem != null && !IsBusy)
            {
                ClearStatusses();
                SelectedMainPageItem = menuItem;
                IsBusy = true;
                var animated = true;

                if (Device.RuntimePlatform == Device.Android)
                    animated = false;

                // Each case awaits its push before IsBusy is cleared, so a second tap made during
                // the transition is ignored.
                switch (menuItem.MenuID)
                {
                    // Every vehicle category opens the same ManualSelectionPage. Only
                    // QUALARAVehicle.Instance.VehicleType, set first, differs between them.
                    case MainMenuItemID.MAINMENU_ITEM_ID_CARS_VANS:
                        QUALARAVehicle.Instance.VehicleType = VehicleType.VEHICLE_TYPE_CAR;
                        await Application.Current.MainPage.Navigation.PushAsync(new ManualSelectionPage(), animated);
                        break;

                    case MainMenuItemID.MAINMENU_ITEM_ID_TRUCKS:
                        QUALARAVehicle.Instance.VehicleType = VehicleType.VEHICLE_TYPE_TRUCK;
                        await Application.Current.MainPage.Navigation.PushAsync(new ManualSelectionPage(), animated);
                        break;

                    case MainMenuItemID.MAINMENU_ITEM_ID_BUSES:
                        QUALARAVehicle.Instance.VehicleType = VehicleType.VEHICLE_TYPE_BUS;
                        await Application.Current.MainPage.Navigation.PushAsync(new ManualSelectionPage(), animated);
                        break;

                    case MainMenuItemID.MAINMENU_ITEM_ID_SPECIAL_VEHICLES:
                        QUALARAVehicle.Instance.VehicleType = VehicleType.VEHICLE_TYPE_SPECIAL;
                        await Application.Current.MainPage.Navigation.PushAsync(new ManualSelectionPage(), animated);
                        break;

                    case MainMenuItemID.MAINMENU_ITEM_ID_CAMPERS:
                        QUALARAVehicle.Instance.VehicleType = VehicleType.VEHICLE_TYPE_CAMPER;
                        await Application.Current.MainPage.Navigation.PushAsync(new ManualSelectionPage(), animated);
                        break;


                    case MainMenuItemID.MAINMENU_ITEM_ID_MOTORS:                       
                        QUALARAVehicle.Instance.VehicleType = VehicleType.VEHICLE_TYPE_MOTOR;
                        await Application.Current.MainPage.Navigation.PushAsync(new ManualSelectionPage(), animated);
                        break;

                    case MainMenuItemID.MAINMENU_ITEM_ID_AGRICULTURAL_VEHICLES:
                        QUALARAVehicle.Instance.VehicleType = VehicleType.VEHICLE_TYPE_AGRICULTURAL_VEHICLE;
                        await Application.Current.MainPage.Navigation.PushAsync(new ManualSelectionPage(), animated);
                        break;

                    case MainMenuItemID.MAINMENU_ITEM_ID_CONSTRUCTION_VEHICLES:
                        QUALARAVehicle.Instance.VehicleType = VehicleType.VEHICLE_TYPE_CONSTRUCTION_VEHICLE;
                        await Application.Current.MainPage.Navigation.PushAsync(new ManualSelectionPage(), animated);
                        break;

                    case MainMenuItemID.MAINMENU_ITEM_ID_VESSELS:
                        QUALARAVehicle.Instance.VehicleType = VehicleType.VEHICLE_TYPE_VESSEL;
                        await Application.Current.MainPage.Navigation.PushAsync(new ManualSelectionPage(), animated);
                        break;


                    case MainMenuItemID.MAINMENU_ITEM_ID_TRAILERS:
                        QUALARAVehicle.Instance.VehicleType = VehicleType.VEHICLE_TYPE_TRAILER;
                        await Application.Current.MainPage.Navigation.PushAsync(new ManualSelectionPage(), animated);
                        break;


                    case MainMenuItemID.MAINMENU_ITEM_ID_ENERGY_STORAGE_SYSTEMS:
                        QUALARAVehicle.Instance.VehicleType = VehicleType.VEHICLE_TYPE_ENERGY_STORAGE_SYSTEMS;
                        await Application.Current.MainPage.Navigation.PushAsync(new ManualSelectionPage(), animated);
                        break;

                    // The identifier-based pages below are pushed without setting
                    // QUALARAVehicle.Instance.VehicleType first.
                    case MainMenuItemID.MAINMENU_ITEM_ID_LICENSE_PLATE_SELECTION:
                        await Application.Current.MainPage.Navigation.PushAsync(new LicensePlateSelectionPage(),
                            animated);
                        break;

                    case MainMenuItemID.MAINMENU_ITEM_ID_VIN_CODE_SELECTION:
                        await Application.Current.MainPage.Navigation.PushAsync(new VINCodeSelectionPage(), animated);
                        break;

                    case MainMenuItemID.MAINMENU_ITEM_ID_QR_CODE_SELECTION:
                        await Application.Current.MainPage.Navigation.PushAsync(new QRCodeSelectionPage(), animated);
                        break;

                    case MainMenuItemID.MAINMENU_ITEM_ID_QUALARA_ID_SELECTION:
                        await Application.Current.MainPage.Navigation.PushAsync(new CRSIDSelectionPage(), animated);
                        break;

                    case MainMenuItemID.MAINMENU_ITEM_ID_OEM_ID_SELECTION:
                        await Application.Current.MainPage.Navigation.PushAsync(new OEMIDSelectionPage(), animated);
                        break;

                    case MainMenuItemID.MAINMENU_ITEM_ID_VEHICLE_FAVOURITES:
                        await Application.Current.MainPage.Navigation.PushAsync(new VehicleFavouritesListPage(), animated);
                        break;

                    case MainMenuItemID.MAINMENU_ITEM_ID_DC_RESULTS:
                        await Application.Current.MainPage.Navigation.PushAsync(new DispatchCenterResultsPage(), animated);
                        break;
                    
                    // Android rebuilds or reuses the online viewer page on every tap and needs an
                    // internet connection. Other platforms show the PDF page prepared during
                    // start-up or appearance. Both fall back to the same alert.
                    case MainMenuItemID.MAINMENU_ITEM_ID_FAQ:
                        if (Device.RuntimePlatform == Device.Android)
                        {
                            _faqPage = CreateFaqPage();
                            // CreateFaqPage returns null when offline or when it has never built a
                            // page, so either condition leads to the alert.
                            if (_faqPage != null && QUALARAFunctions.InternetAvailable != InternetAvailability.UNAVAILABLE)
                            {
                                await Application.Current.MainPage.Navigation.PushAsync(_faqPage, animated);
                            }
                            else
                            {
                                await Application.Current.MainPage.DisplayAlert(
                                    Fennozo.Resources.Mobile.ResourceMobile.FAILED_TO_OPEN_FAQ,
                                    Fennozo.Resources.Mobile.ResourceMobile.INTERNET_CONNECTION_IS_REQUIRED,
                                    Fennozo.Resources.Mobile.ResourceMobile.OK);
                            }
                        }

                        else
                        {
                            if (_documentViewerPage != null)
                                await Application.Current.MainPage.Navigation.PushAsync(_documentViewerPage, animated);
                            else
                                await Application.Current.MainPage.DisplayAlert(
                                    Fennozo.Resources.Mobile.ResourceMobile.FAILED_TO_OPEN_FAQ,
                                    Fennozo.Resources.Mobile.ResourceMobile.INTERNET_CONNECTION_IS_REQUIRED,
                                    Fennozo.Resources.Mobile.ResourceMobile.OK);
                        }

                        break;

                    case MainMenuItemID.MAINMENU_ITEM_ID_SEARCH:
                        await Application.Current.MainPage.Navigation.PushAsync(new SearchPage(), animated);
                        break;

                    // Any menu ID without a case here throws instead of silently doing nothing.
                    default:
                        throw new ArgumentOutOfRangeException(nameof(menuItem.MenuID), menuItem.MenuID, null);
                }

                IsBusy = false;
            }
        }

        /// <summary>
        /// Returns _faqPage. It is null when offline. If anything throws, it keeps its previous
        /// value, which may be a page whose source was not refreshed.
        /// </summary>
        private ContentPage CreateFaqPage()
        {
            try
            {
                if (QUALARAFunctions.InternetAvailable != InternetAvailability.UNAVAILABLE)
                {
                    // Single throws if QUALARA_Language has no entry or has several. The catch below
                    // then keeps the previous page.
                    string languageAbbr = new Language().LanguageList
                        .Single(s => s.LanguageLocale == SystemSettings.Instance.QUALARA_Language).LanguageAbbreviation
                        .ToLower();
                    // If the matched language has no abbreviation, "enu" is used, so the URL
                    // always has a language segment.
                    if (string.IsNullOrEmpty(languageAbbr))
                    {
                        languageAbbr = "ENU".ToLower();
                    }

                    var docBaseAddress = SystemSettings.Instance.DocBaseAddress;
                    // Example: abbreviation "ENU" becomes "enu", giving
                    // "{docBaseAddress}/qualara-documents/faq/enu/faq_enu.pdf". That URL is embedded
                    // in the online viewer address.
                    var ftpPath = $"{docBaseAddress}/qualara-documents/faq/{languageAbbr}/faq_{languageAbbr}.pdf";

                    string source = $"https://drive.google.com/viewerng/viewer?embedded=true&url={ftpPath}";

                    // Reuse path: when the cached page already holds a viewer with a URL source,
                    // the same URL returns it unchanged and a different URL only swaps the source.
                    // Any other content leads to building a new page below.
                    if (_faqPage?.Content is GooglePdfViewer viewer)
                    {
                        if (viewer.Source is UrlWebViewSource urlWebViewSource)
                        {
                            if (urlWebViewSource.Url == source)
                            {
                                return _faqPage;       
                            }
                            viewer.HorizontalOptions = LayoutOptions.FillAndExpand;
                            viewer.VerticalOptions = LayoutOptions.FillAndExpand;
                            viewer.Source = source;
                            return _faqPage;
                        }
                    }
                    // Built when no reusable viewer exists, with the same fill layout and the
                    // computed source URL.
                    _faqPage = new ContentPage
                    { Title = Fennozo.Resources.Mobile.ResourceMobile.MENU_ITEM_FAQ,
                        Content = new GooglePdfViewer()
                        {
                            HorizontalOptions = LayoutOptions.FillAndExpand,
                            VerticalOptions = LayoutOptions.FillAndExpand,
                            Source = source
                        }
                    };

                    _qualaraLogger.Info("FAQ page source set to: " + source);

                }
                else
                {
                    // Dropping the cached page while offline makes the FAQ tap show the
                    // internet-required alert instead of a stale page.
                    _faqPage = null;
                }

            }
            catch (Exception e)
            {
                // Errors are only logged. The method then returns whatever _faqPage held before.
                _qualaraLogger.Error(e, e.Message);
            }
            return _faqPage;
        }

        /// <summary>
        /// Opens the overlay-permission page only when the wrapper reports the Android overlay
        /// permission as missing.
        /// </summary>
        private async Task CheckOverlayPermissions()
        {
            if (!await _permissionWrapper.CheckForPermissionsAsync(DeviceTypes.AndroidOverlay))
            {
                AskForOverlayPermission();
            }
        }

        private void AskForOverlayPermission()
        {
            // The push is queued on the main thread without animation, so CheckOverlayPermissions
            // returns before the page is shown.
            Device.BeginInvokeOnMainThread(async () =>
            {
                await Application.Current.MainPage.Navigation.PushAsync(new OverlayPermissionMissingPage(), false);
            });
        }

        /// <summary>
        /// Checks phone permission and asks for it if it is missing. On refusal it logs, shows the
        /// missing-permission text in Status and returns false. The shared busy flag is cleared
        /// before each return.
        /// </summary>
        private async Task<bool> HasPhonePermission()
        {
            _isPhonePermissionCheckBusy = true;
            bool hasPhonePermission =
                await _permissionWrapper.CheckForPermissionsAsync(DeviceTypes.Phone);
            //if false ask for permission now
            if (!hasPhonePermission)
            {
                hasPhonePermission =
                    await _permissionWrapper.AskForPermissionAsync(
                        DeviceTypes.Phone);
            }

            if (!hasPhonePermission)
            {
                _appCenterAnalytics.LogEvent("HasPhonePermission: QUALARA App is missing required phone permissions");
                _qualaraLogger.Info("HasPhonePermission: QUALARA App is missing required phone permissions");
                Status = Fennozo.Resources.Mobile.ResourceMobile.QUALARA_APP_MISSING_REQ_PERMISSIONS;
                _isPhonePermissionCheckBusy = false;
                return false;
            }

            _isPhonePermissionCheckBusy = false;
            return hasPhonePermission;
        }

        /// <summary>
        /// Clears the status lines, then returns a progress sink that routes each report to exactly
        /// one of the two status lines on the main thread.
        /// </summary>
        private Progress<ProgressStatus> CreateProgressStatus()
        {
            ClearStatusses();

            var progressStatus = new Progress<ProgressStatus>();
            progressStatus.ProgressChanged += (o, report) =>
            {
                Application.Current.Dispatcher.BeginInvokeOnMainThread(() =>
                {
                    // For a report with IsError true and Status "X", Status becomes empty and
                    // ErrorStatus becomes "X"; without the error flag the two are swapped.
                    Status = report.IsError ? string.Empty : report.Status;
                    ErrorStatus = report.IsError ? report.Status : string.Empty;
                });
            };

            return progressStatus;
        }

        private void ClearStatusses()
        {
            Status = string.Empty;
            ErrorStatus = string.Empty;
        }

        /// <summary>
        /// Runs on every appearance. While Initialized is false it tries the start-up pass; once
        /// Initialized is true it resets per-visit state and routes the user. The flags at the end
        /// are cleared on every path.
        /// </summary>
        private async Task onAppearing()
        {
            if (_isPhonePermissionCheckBusy)
            {
                return;
            }

            var shouldCheckOverlayPermission = false;
            // Starting value handed to StartingApp, which overwrites it with the load result.
            var error = (int) QUALARAError.QUALARA_ERROR_NONE;

            var progressStatus = CreateProgressStatus();

            if (!Initialized)
            {
                IsBusy = true;
                Status = string.Empty;

                // If permission is refused, StartingApp is skipped and Initialized stays false.
                // The block below is then skipped as well, and the next appearance tries again.
                if (await HasPhonePermission())
                {
                    error = await StartingApp(error, progressStatus);

                    // Computed only after a start-up attempt and used only in the normal-view
                    // branch, so the overlay check happens at most on the appearance that ran
                    // start-up.
                    shouldCheckOverlayPermission =
                        QUALARAFunctions.ShouldCheckOverlayPermissions(SystemSettings.Instance
                            .AutoStartApplicationOnStartUp);
                }
            }

            // True either from an earlier appearance or because StartingApp has just succeeded on
            // this one.
            if (Initialized)
            {
                // Reset the selected vehicle.
                QUALARAVehicle.Instance.ResetQUALARAVehicle();

                // Make sure localction and laguage has an initial value (e.g. for new installation).
                var language = new Language();
                // Single below throws unless exactly one entry matches QUALARA_Language. Falling back
                // to US English guarantees at least one match for a new installation or a removed
                // language.
                if (!language.LanguageList.Select(x => x.LanguageLocale).Contains(SystemSettings.Instance.QUALARA_Language))
                {
                    SystemSettings.Instance.QUALARA_Language = QUALARALocale.LOCALE_ENU;
                }

                // Copies region and language into the shared vehicle so the selection pages that
                // are opened later use the current settings.
                QUALARAVehicle.Instance.VehicleRegion = SystemSettings.Instance.QUALARA_Region;
                QUALARAVehicle.Instance.VehicleLanguageCode = language.LanguageList
                    .Single(s => s.LanguageLocale == SystemSettings.Instance.QUALARA_Language).LanguageAbbreviation
                    .ToLower();

                // Broadcast after the vehicle reset so subscribers can clear their views.
                MessagingCenter.Send<object>(this, "ResetView");

                // Refreshes the PDF FAQ page on every appearance on platforms other than Android,
                // replacing it when a document path is available.
                if (Device.RuntimePlatform != Device.Android)
                {
                    await createFAQDocumentViewerPageAsync();
                }

                // A true result from start-up URI processing skips the activation,
                // database-download and header logic below for this appearance.
                if (!await QUALARAFunctions.ProcessStartUpUri())
                {
                    if (QUALARAFunctions.RequireActivation)
                    {
                        // Queued on the main thread without animation. Activation takes priority
                        // over the missing-data and normal-view branches.
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            await Application.Current.MainPage.Navigation.PushAsync(new StoreSignInLandingPage(),
                                false);
                        });
                    }
                    else if (QUALARAFunctions.DBStatus == CRSDBStatus.DB_DATA_MISSING)
                    {
                        // The first time, handled starts true and the page opens without a prompt.
                        // Later, it starts false and only a Yes answer to the alert opens the
                        // page; No leaves the user here.
                        var handled = !_hasNavigatedToUpdateManagement;

                        if (!handled)
                        {
                            handled = await QUALARAFunctions.InvokeDisplayAlertAsync(
                                Fennozo.Resources.Mobile.ResourceMobile.FULL_DATABASE_DOWNLOAD_REQUIRED,
                                Fennozo.Resources.Mobile.ResourceMobile.DOWNLOAD_INSTALL_UPDATES_NOW,
                                Fennozo.Resources.Mobile.ResourceMobile.YES,
                                Fennozo.Resources.Mobile.ResourceMobile.NO);
                        }

                        if (handled)
                        {
                            _hasNavigatedToUpdateManagement = true;
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                await Application.Current.MainPage.Navigation.PushAsync(new UpdateManagementPage(), false);
                            });
                        }
                    }
                    else
                    {
                        // Header texts are refreshed on each appearance that reaches the normal
                        // view.
                        QualaraEdition = QUALARAFunctions.CreateQualaraEditionText(false);
                        DatabaseDescription = QUALARAFunctions.CreateDatabaseDescriptionText(false);

                        if (QUALARAFunctions.QualaraActivation.SubscriptionInfo.AppMode == AppMode.APPMODE_QUALARA_DEMO)
                        {
                            if (!Title.EndsWith(Fennozo.Resources.Mobile.ResourceMobile.DEMO_CAMEL_CASE))
                                Title = Title + " - " +
                                        Fennozo.Resources.Mobile.ResourceMobile.DEMO_CAMEL_CASE;
                        }
                        else
                        {
                            // The extranet status check runs only outside demo mode, before the
                            // plain title is restored.
                            await QUALARAFunctions.CheckAndUpdateExtranetStatus();

                            Title = Fennozo.Resources.Mobile.ResourceMobile.QUALARA_CAMELCASE;
                        }

                        // The overlay check runs only after a start-up pass that loaded data, and
                        // only when QUALARAFunctions asks for it based on the auto-start setting.
                        if (shouldCheckOverlayPermission)
                        {
                            await CheckOverlayPermissions();
                        }
                    }
                }
            }

            // Reached on every path. AppInitialized lets later ProcessUriActivation messages be
            // handled directly.
            OnLoading = false;
            QUALARAFunctions.AppInitialized = true;
            IsBusy = false;
        }

        /// <summary>
        /// The incoming error value is replaced by the LoadData result. Later steps run only when
        /// loading reported no error. An expired license opens activation and returns before the
        /// menu is built or Initialized is set.
        /// </summary>
        private async Task<int> StartingApp(int error,
            Progress<ProgressStatus> progressStatus)
        {
            error = await QUALARAFunctions.LoadData(progressStatus);
            
            if (error == (int) QUALARAError.QUALARA_ERROR_NONE)
            {
                if (Device.RuntimePlatform != Device.Android)
                {
                    await createFAQDocumentViewerPageAsync();
                }

                // License renewal and the extranet version check run only in full mode with
                // database data present.
                if (QUALARAFunctions.QualaraActivation.SubscriptionInfo.AppMode == AppMode.APPMODE_QUALARA_FULL && QUALARAFunctions.DBStatus != CRSDBStatus.DB_DATA_MISSING)
                {
                    await QUALARAFunctions.TryAutoLicenseRenewalAsync(progressStatus);
                    
                    // This result replaces the load error that is returned, but Initialized below
                    // depends only on the load check above.
                    error = await QUALARAFunctions.CheckExtranetVersions(null, true);
                }

                // Checked after the renewal attempt, so a license renewed above is no longer
                // reported as expired here.
                if (await QUALARAFunctions.GetLicenseValidityAsync() == LicenseValidity.EXPIRED)
                {
                    ClearStatusses();
                    await Application.Current.MainPage.Navigation.PushAsync(new ActivationPage());
                    return error;
                }

                QUALARAFunctions.SetQualaraEditionSpecificSettings();

                // CreateMenu only queues the rebuild on the main thread, so Initialized becomes
                // true before the new menu list is assigned.
                CreateMenu();

                Initialized = true;
            }

            return error;
        }

        // Use this when the only thing that changes in the menu structure is the enabled property.
        // This is the case when the pros/cons for a vehicle has been determined.
        public void ReloadMenu()
        {
            // Copies the same item objects into a new collection on the main thread. The new
            // reference makes the property raise a change, so bound views re-read each item's
            // state. A null list is left as it is.
            Device.BeginInvokeOnMainThread(() =>
            {
                ObservableCollection<QUALARAMainMenuItem> list = MainMenuList;
                if (list != null)
                {
                    MainMenuList = new ObservableCollection<QUALARAMainMenuItem>();
                    foreach (QUALARAMainMenuItem item in list)
                    {
                        MainMenuList.Add(item);
                    }
                }
            });
        }

        /// <summary>
        /// Logs, then queues the fetch and rebuild on the main thread and returns at once. A null
        /// list from _mainMenu leaves the current menu unchanged.
        /// </summary>
        private void CreateMenu()
        {
            _appCenterAnalytics.LogEvent("CreateMenu: Creating QUALARA Main Menu.");
            _qualaraLogger.Info("CreateMenu: Creating QUALARA Main Menu.");
            Device.BeginInvokeOnMainThread(async () =>
            {
                ObservableCollection<QUALARAMainMenuItem> list = await _mainMenu.GetMainMenuItems(QUALARAFunctions.QualaraActivation.SubscriptionInfo.Product, SystemSettings.Instance.QUALARA_Region);
                if (list != null)
                {
                    MainMenuList = new ObservableCollection<QUALARAMainMenuItem>();
                    foreach (QUALARAMainMenuItem item in list)
                    {
                        MainMenuList.Add(item);
                    }
                }
            });
        }

        /// <summary>
        /// Asks the FAQ service for the document and builds a PDF viewer page only when it returns
        /// a non-empty path. Otherwise the previous page, or null, stays. The cast yields null if
        /// the builder returns another page type.
        /// </summary>
        private async Task createFAQDocumentViewerPageAsync()
        {
            await _faqService.GetPathToDocument();
            if (!string.IsNullOrEmpty(_faqService.ModDocumentPath))
            {
                _documentViewerPage = new DocumentViewerBuilder()
                    .SetFilePath(_faqService.ModDocumentPath)
                    .SetTitle(Fennozo.Resources.Mobile.ResourceMobile.MENU_ITEM_FAQ)
                    .SetFileSize(_faqService.FileSize)
                    .Build() as PDFViewerPage;
            }
        }
    }
}
