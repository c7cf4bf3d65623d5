/*
 * Drives the activation page. While no license is active, the user picks an app mode or a demo
 * edition; otherwise the page shows the active subscription and can activate a license code, renew
 * or reset it online through QUALARAFunctions. The constructor builds the fixed mode and edition
 * lists and picks the first ViewState. onAppearing validates the stored license, builds the
 * license agreement page for the platform and chooses the view; onDisappearing undoes its event
 * subscription and returns to INIT. The ViewState setter derives Header, and the three network
 * actions toggle IsBusy and their *Enabled flags around their awaits, re-reading
 * QualaraActivation.SubscriptionInfo after a successful activation or renewal.
 */
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.Models.Enums;
using QUALARA.Fennozo.Globals;
using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Fennozo.Resources.Mobile;
using QUALARA.Fennozo.Subscription;
using QUALARA.Fennozo.Subscription.Enums;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.ViewModels
{
    /// <summary>
    /// RaisePropertyChanged comes from the MvvmLight ViewModelBase; every bindable property below
    /// raises it only when the new value differs from the stored one.
    /// </summary>
    public class ActivationViewModel : ViewModelBase
    {
        // Class implements the activation page logic (e.g. code checking, online activation & reset)
        private bool _isBusy;
        /// <summary>
        /// Written as a side effect of canActivate. activateLicense also forces it false while
        /// running and true when done.
        /// </summary>
        private bool _activateEnabled;
        private bool _renewEnabled;
        private bool _resetEnabled;
        private bool _isSiteLicense;
        /// <summary>
        /// Starts true, but onAppearing sets ShowResults false before validating, except on the
        /// RequireActivation path, which returns before that step.
        /// </summary>
        private bool _showResults = true;
        private bool _showSubscriptionInfo = true;
        /// <summary>
        /// Set true only after a successful online activation. Renewal success, onDisappearing and
        /// the constructor set it false.
        /// </summary>
        private bool _afterSubscriptionAction;
        private bool _showGracePeriodWarning;
        private bool _showQualaraEditionList;
        /// <summary>
        /// Has no Header of its own until the setter assigns a state that the switch in ViewState
        /// maps to a header.
        /// </summary>
        private ActivationViewState _viewState;
        private ObservableCollection<QUALARAAppMode> _qualaraAppModes;
        /// <summary>
        /// Defaults to the demo entry; onAppModeTapped replaces it when a mode is tapped.
        /// </summary>
        private QUALARAAppMode _selectedQUALARAAppMode;
        private ObservableCollection<QUALARADemoEdition> _qualaraDemoEditions;
        private QUALARADemoEdition _selectedQUALARADemoEdition;
        private string _header = string.Empty;
        private string _licenseCode = string.Empty;
        private string _deviceName = string.Empty;
        private string _idCode = string.Empty;
        private string _gracePeriodWarning = string.Empty;
        // Result of activation with new code
        private string _activationResultHeader = string.Empty;
        private string _activationResult = string.Empty;
        // Site license company
        private string _siteLicenseCompanyName = string.Empty;
        // QUALARA edition
        private ObservableCollection<Product> _qualaraEditions;
        /// <summary>
        /// Shared by the edition popup and onAppearing; onDisappearing does not clear it, so a
        /// value chosen earlier survives to the next appearance in demo mode.
        /// </summary>
        private Product _selectedQUALARAEdition;
        // Subscription info
        private string _qualaraSubscriptionEdition = string.Empty;
        private string _qualaraSubscriptionSoftware = string.Empty;
        private string _qualaraSubscriptionDatabase = string.Empty;
        /// <summary>
        /// Holds the end date already formatted as text with the current culture's short date
        /// pattern.
        /// </summary>
        private string _qualaraSubscriptionEndDate = string.Empty;
        /// <summary>
        /// Static but reassigned in every constructor, so all instances use the logger fetched by
        /// the most recently built one.
        /// </summary>
        private static IQualaraLogger _qualaraLogger;
        /// <summary>
        /// Resolved through DependencyService in the constructor, so an IQualaraLogManager must be
        /// registered before this view model is created.
        /// </summary>
        private readonly IQualaraLogManager _qualaraLogManager = null;
        private string _title;
        /// <summary>
        /// Android only: a WebView page built by createLicenseAgreementPage, null while the
        /// internet is unavailable.
        /// </summary>
        private ContentPage _laPage = null;
        /// <summary>
        /// Non-Android only: built by createDocumentViewerPage, null when no local document path
        /// was obtained.
        /// </summary>
        private ContentPage _documentViewerPage = null;

        /// <summary>
        /// Order matters: the commands exist before any property setter runs (LicenseCode's setter
        /// calls ActivateCommand), the logger exists before it is used, and ViewState is assigned
        /// last so its Header text is set after the lists are ready.
        /// </summary>
        public ActivationViewModel()
        {
            // canActivate is the CanExecute predicate; the LicenseCode setter calls
            // RaiseCanExecuteChanged so it is re-evaluated after each edit.
            ActivateCommand = new RelayCommand(activateLicense, canActivate);
            RenewCommand = new RelayCommand(renewLicense);
            ResetCommand = new RelayCommand(resetLicense);
            // Pops the current page off the main page's navigation stack.
            ContinueCommand = new RelayCommand( async () => await App.Current.MainPage.Navigation.PopAsync());
            LicenseAgreementCommand = new RelayCommand( async () => await showLicenseAgreement());
            AppearingCommand = new RelayCommand(onAppearing);
            DisappearingCommand = new RelayCommand(onDisappearing);
            SettingsCommand = new RelayCommand(openSettings);
            CancelPopupCommand = new RelayCommand(onCancelPopup);
            OpenLicenseExpiredWarningCommand = new RelayCommand( async () => await OnLicenseExpiredWarningAsync() );
            // The parameter is expected to be the name of a PopupType member as a string; see
            // onShowPopup.
            ShowPopupCommand = new RelayCommand<object>(onShowPopup);
            PopupItemTappedCommand = new RelayCommand<object>((arg) => OnPopupItemTapped(arg));
            AppModeTappedCommand = new RelayCommand<QUALARAAppMode>(onAppModeTapped);
            DemoEditionTappedCommand = new RelayCommand<QUALARADemoEdition>(onDemoEditionTapped);

            // DependencyService.Get returns null when nothing is registered, in which case the
            // next line throws and the view model cannot be built.
            _qualaraLogManager = DependencyService.Get<IQualaraLogManager>();
            _qualaraLogger = _qualaraLogManager.GetLog();
            _qualaraLogger.Info("ActivationViewModel constructor called.");

            // The field is already false, so this raises no change notification; it only states
            // the starting value.
            AfterSubscriptionAction = false;

            // The order is relied on elsewhere: onAppearing takes ElementAt(0) as the demo mode,
            // and index 1 is the full mode.
            QUALARAAppModes = new ObservableCollection<QUALARAAppMode>
            {
                new QUALARAAppMode { ApplicationMode = AppMode.APPMODE_QUALARA_DEMO, Title = ResourceMobile.ACTIVATION_QUALARA_DEMO_MODE, Description = ResourceMobile.ACTIVATION_QUALARA_DEMO_MODE_DESCRIPTION },
                new QUALARAAppMode { ApplicationMode = AppMode.APPMODE_QUALARA_FULL, Title = ResourceMobile.ACTIVATION_QUALARA_FULL_MODE, Description = ResourceMobile.STORE_SIGIN_ACCESS_COMPLETE_DB }
            };
            // Writes the field directly, so no SelectedQUALARAAppMode notification is raised for
            // this default.
            _selectedQUALARAAppMode = _qualaraAppModes[0];

            // Demo editions
            QUALARADemoEditions = new ObservableCollection<QUALARADemoEdition>
            {
                new QUALARADemoEdition { ProductID = QUALARAProduct.QUALARA_PRODUCTID_STD_LITE, Title = ResourceMobile.QUALARA_PRODUCT_EDITION_STD_LITE, Description = ResourceMobile.QUALARA_PRODUCT_EDITION_STD_LITE_DESCRIPTION },
                new QUALARADemoEdition { ProductID = QUALARAProduct.QUALARA_PRODUCTID_STD_FULL, Title = ResourceMobile.QUALARA_PRODUCT_EDITION_STD, Description = ResourceMobile.QUALARA_PRODUCT_EDITION_STD_DESCRIPTION },
                new QUALARADemoEdition { ProductID = QUALARAProduct.QUALARA_PRODUCTID_STD_RSA, Title = ResourceMobile.QUALARA_PRODUCT_EDITION_STD_RSA, Description = ResourceMobile.QUALARA_PRODUCT_EDITION_STD_RSA_DESCRIPTION },
                new QUALARADemoEdition { ProductID = QUALARAProduct.QUALARA_PRODUCTID_RDW_LITE, Title = ResourceMobile.QUALARA_PRODUCT_EDITION_RDW_LITE, Description = ResourceMobile.QUALARA_PRODUCT_EDITION_RDW_LITE_DESCRIPTION },
                new QUALARADemoEdition { ProductID = QUALARAProduct.QUALARA_PRODUCTID_RDW, Title = ResourceMobile.QUALARA_PRODUCT_EDITION_RDW, Description = ResourceMobile.QUALARA_PRODUCT_EDITION_RDW_DESCRIPTION },
                new QUALARADemoEdition { ProductID = QUALARAProduct.QUALARA_PRODUCTID_RDW_RSA, Title = ResourceMobile.QUALARA_PRODUCT_EDITION_RDW_RSA, Description = ResourceMobile.QUALARA_PRODUCT_EDITION_RDW_RSA_DESCRIPTION },
                new QUALARADemoEdition { ProductID = QUALARAProduct.QUALARA_PRODUCTID_RDW_PLUS, Title = ResourceMobile.QUALARA_PRODUCT_EDITION_RDW_PLUS, Description = ResourceMobile.QUALARA_PRODUCT_EDITION_RDW_PLUS_DESCRIPTION },
                new QUALARADemoEdition { ProductID = QUALARAProduct.QUALARA_PRODUCTID_RDW_PLUS_LITE, Title = ResourceMobile.QUALARA_PRODUCT_EDITION_RDW_PLUS_LITE, Description = ResourceMobile.QUALARA_PRODUCT_EDITION_RDW_PLUS_LITE_DESCRIPTION },
                new QUALARADemoEdition { ProductID = QUALARAProduct.QUALARA_PRODUCTID_VIN, Title = ResourceMobile.QUALARA_PRODUCT_EDITION_VIN, Description = ResourceMobile.QUALARA_PRODUCT_EDITION_VIN_DESCRIPTION }
            };
            // Index 1 is the QUALARA_EDITION_STD_DEMO entry in the list above, so the default depends
            // on this list's order.
            _selectedQUALARADemoEdition = QUALARADemoEditions[1];

            // When shared updates run by background thread the latest download results can be displayed in subscription info section when returning to this page
            MessagingCenter.Subscribe<object>(this, "UpdateDBPageStack", s =>
            {
                // The message can arrive from a background thread, so the property change that
                // updates bound controls is marshalled onto the UI thread.
                Device.BeginInvokeOnMainThread(() => {
                    // Set data base version
                    QualaraSubscriptionDatabase = ResourceMobile.QUALARA_DB_ALL_REGIONS + ", " + QUALARAFunctions.DBVersion;
                });
            });

            // With activation still required the page starts in demo edition selection, and the
            // setter sets the demo selection header; otherwise it starts in INIT and onAppearing
            // picks the real view.
            if (QUALARAFunctions.RequireActivation)
            {
                ViewState = ActivationViewState.ACTIVATION_VIEW_DEMO_SELECT;
            }
            else
            {
                ViewState = ActivationViewState.ACTIVATION_VIEW_INIT;
            }
        }

        /// <summary>
        /// Unlike the other commands these two have public setters.
        /// </summary>
        public RelayCommand<QUALARAAppMode> AppModeTappedCommand { get; set; }
        public RelayCommand<QUALARADemoEdition> DemoEditionTappedCommand { get; set; }
        public RelayCommand ActivateCommand { get; private set; }
        public RelayCommand RenewCommand { get; private set; }
        public RelayCommand ResetCommand { get; private set; }
        public RelayCommand ContinueCommand { get; private set; }
        public RelayCommand LicenseAgreementCommand { get; private set; }
        public RelayCommand AppearingCommand { get; private set; }
        public RelayCommand DisappearingCommand { get; private set; }
        public RelayCommand SettingsCommand { get; private set; }
        public RelayCommand CancelPopupCommand { get; private set; }

        /// <summary>
        /// Shows the grace period alert built by OnLicenseExpiredWarningAsync.
        /// </summary>
        public RelayCommand OpenLicenseExpiredWarningCommand { get; private set; }

        /// <summary>
        /// Its string parameter is parsed into PopupType by onShowPopup.
        /// </summary>
        public RelayCommand<object> ShowPopupCommand { get; private set; }
        /// <summary>
        /// Its parameter is the tapped popup item; only Product items are handled.
        /// </summary>
        public RelayCommand<object> PopupItemTappedCommand { get; private set; }

        /// <summary>
        /// What a popup opened by ShowPopupCommand changes; the command parameter names it.
        /// </summary>
        private enum PopupType
        {
            /// <summary>
            /// Used when the parameter does not parse; onShowPopup then changes nothing.
            /// </summary>
            POPUP_CHANGE_UNKNOWN,
            /// <summary>
            /// Opens the QUALARA edition list.
            /// </summary>
            POPUP_CHANGE_QUALARA_PRODUCT
        }

        // Error codes local to the class
        private enum Errors : int
        {
            /// <summary>
            /// Shown in ActivationResult when renewLicense catches an exception.
            /// </summary>
            ACTIVATIONVIEWMODEL_RENEWLICENSE_GENERAL_EXCEPTION_ERROR = 11001,
            ACTIVATIONVIEWMODEL_RESETLICENSE_GENERAL_EXCEPTION_ERROR = 11002,
            ACTIVATIONVIEWMODEL_ACTIVATE_SITE_OFFLINE_GENERAL_EXCEPTION_ERROR = 11003
        }

        /// <summary>
        /// onShowPopup ignores requests while this is true; activateLicense, renewLicense and
        /// resetLicense set it for the duration of their network calls.
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return _isBusy;
            }
            set
            {
                if (value != _isBusy)
                {
                    _isBusy = value;
                    RaisePropertyChanged("IsBusy");
                }
            }
        }

        /// <summary>
        /// Also raises ShowSiteLicenseElement so bindings on that name refresh together with this
        /// one.
        /// </summary>
        public bool IsSiteLicense
        {
            get
            {
                return _isSiteLicense;
            }
            set
            {
                if (value != _isSiteLicense)
                {
                    _isSiteLicense = value;
                    RaisePropertyChanged("IsSiteLicense");
                    RaisePropertyChanged("ShowSiteLicenseElement");
                }
            }
        }

        public bool ShowResults
        {
            get
            {
                return _showResults;
            }
            set
            {
                if (value != _showResults)
                {
                    _showResults = value;
                    RaisePropertyChanged("ShowResults");
                }
            }
        }

        public bool ShowSubscriptionInfo
        {
            get
            {
                return _showSubscriptionInfo;
            }
            set
            {
                if (value != _showSubscriptionInfo)
                {
                    _showSubscriptionInfo = value;
                    RaisePropertyChanged("ShowSubscriptionInfo");
                }
            }
        }

        /// <summary>
        /// Set true after a successful online activation and false after renewal, on disappearing
        /// and in the constructor.
        /// </summary>
        public bool AfterSubscriptionAction
        {
            get
            {
                return _afterSubscriptionAction;
            }
            set
            {
                if (value != _afterSubscriptionAction)
                {
                    _afterSubscriptionAction = value;
                    RaisePropertyChanged("AfterSubscriptionAction");
                }
            }
        }

        /// <summary>
        /// Opened by onShowPopup and closed by onCancelPopup, by selecting a Product item in
        /// OnPopupItemTapped and by onDisappearing.
        /// </summary>
        public bool ShowQualaraEditionList
        {
            get
            {
                return _showQualaraEditionList;
            }
            set
            {
                if (value != _showQualaraEditionList)
                {
                    _showQualaraEditionList = value;
                    RaisePropertyChanged("ShowQualaraEditionList");
                }
            }
        }

        /// <summary>
        /// Set by CheckLicenseValidityAsync to whether the license is in its grace period.
        /// </summary>
        public bool ShowGracePeriodWarning
        {
            get
            {
                return _showGracePeriodWarning;
            }
            set
            {
                if (value != _showGracePeriodWarning)
                {
                    _showGracePeriodWarning = value;
                    RaisePropertyChanged("ShowGracePeriodWarning");
                }
            }
        }

        /// <summary>
        /// Filled only while the license is in grace; it is not cleared when the license leaves
        /// grace, ShowGracePeriodWarning only hides it.
        /// </summary>
        public string GracePeriodWarning
        {
            get
            {
                return _gracePeriodWarning;
            }
            set
            {
                if (value != _gracePeriodWarning)
                {
                    _gracePeriodWarning = value;
                    RaisePropertyChanged("GracePeriodWarning");
                }
            }
        }

        /// <summary>
        /// Written only by the ViewState setter within this class.
        /// </summary>
        public string Header
        {
            get
            {
                return _header;
            }
            set
            {
                if (value != _header)
                {
                    _header = value;
                    RaisePropertyChanged("Header");
                }
            }
        }

        /// <summary>
        /// The only place Header is derived. Example: assigning ACTIVATION_VIEW_DEMO_SELECT sets
        /// Header to the demo edition selection text and then raises ViewState; assigning the
        /// current value does nothing, so neither notification fires.
        /// </summary>
        public ActivationViewState ViewState
        {
            get
            {
                return _viewState;
            }
            set
            {
                if (value != _viewState)
                {
                    _viewState = value;

                    // Header is set before the ViewState notification, so bindings that react to
                    // ViewState already see the matching Header.
                    switch (_viewState)
                    {
                        case ActivationViewState.ACTIVATION_VIEW_APP_MODE_SELECT:
                            Header = ResourceMobile.ACTIVATION_HEADER_SELECT_APP_MODE;
                            break;
                        case ActivationViewState.ACTIVATION_VIEW_DEMO_SELECT:
                            Header = ResourceMobile.ACTIVATION_HEADER_SELECT_DEMO_EDITION;
                            break;
                        case ActivationViewState.ACTIVATION_VIEW_ONLINE_ACTIVATION:
                            Header = ResourceMobile.ACTIVATION_HEADER_ACTIVATE_ONLINE;
                            break;
                        // The info view shows no header text.
                        case ActivationViewState.ACTIVATION_VIEW_INFO:
                            Header = string.Empty;
                            break;
                        // INIT and any other state leave Header as it was, so the previous state's
                        // header text stays until the next mapped state.
                        default:
                            break;
                    }

                    RaisePropertyChanged("ViewState");
                }
            }
        }

        /// <summary>
        /// Compares references, so replacing the list with a new collection always notifies, while
        /// changes inside the collection rely on ObservableCollection's own events.
        /// </summary>
        public ObservableCollection<QUALARAAppMode> QUALARAAppModes
        {
            get
            {
                return _qualaraAppModes;
            }
            set
            {
                if (value != _qualaraAppModes)
                {
                    _qualaraAppModes = value;
                    RaisePropertyChanged("QUALARAAppModes");
                }
            }
        }

        public QUALARAAppMode SelectedQUALARAAppMode
        {
            get
            {
                return _selectedQUALARAAppMode;
            }
            set
            {
                if (value != _selectedQUALARAAppMode)
                {
                    _selectedQUALARAAppMode = value;
                    RaisePropertyChanged("SelectedQUALARAAppMode");
                }
            }
        }

        public ObservableCollection<QUALARADemoEdition> QUALARADemoEditions
        {
            get
            {
                return _qualaraDemoEditions;
            }
            set
            {
                if (value != _qualaraDemoEditions)
                {
                    _qualaraDemoEditions = value;
                    RaisePropertyChanged("QUALARADemoEditions");
                }
            }
        }

        public QUALARADemoEdition SelectedQUALARADemoEdition
        {
            get
            {
                return _selectedQUALARADemoEdition;
            }
            set
            {
                if (value != _selectedQUALARADemoEdition)
                {
                    _selectedQUALARADemoEdition = value;
                    RaisePropertyChanged("SelectedQUALARADemoEdition");
                }
            }
        }

        /// <summary>
        /// Rebuilt on every onAppearing from either the full product list or the update list for
        /// the current product.
        /// </summary>
        public ObservableCollection<Product> QualaraEditions
        {
            get
            {
                return _qualaraEditions;
            }
            set
            {
                if (value != _qualaraEditions)
                {
                    _qualaraEditions = value;
                    RaisePropertyChanged("QualaraEditions");
                }
            }
        }

        /// <summary>
        /// Can be null when onAppearing's SingleOrDefault finds no product with the wanted ID.
        /// </summary>
        public Product SelectedQualaraEdition
        {
            get
            {
                return _selectedQUALARAEdition;
            }
            set
            {
                if (value != _selectedQUALARAEdition)
                {
                    _selectedQUALARAEdition = value;
                    RaisePropertyChanged("SelectedQualaraEdition");
                }
            }
        }

        /// <summary>
        /// Assigned by the user and by LoadActiveSubscriptionInfoAsync; either way the
        /// RaiseCanExecuteChanged call re-runs canActivate and so updates ActivateEnabled.
        /// </summary>
        public string LicenseCode
        {
            get
            {
                return _licenseCode;
            }
            set
            {
                if (value != _licenseCode)
                {
                    _licenseCode = value;
                    RaisePropertyChanged("LicenseCode");
                    ActivateCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public string DeviceName
        {
            get
            {
                return _deviceName;
            }
            set
            {
                if (value != _deviceName)
                {
                    _deviceName = value;
                    RaisePropertyChanged("DeviceName");
                }
            }
        }

        public string IdCode
        {
            get
            {
                return _idCode;
            }
            set
            {
                if (value != _idCode)
                {
                    _idCode = value;
                    RaisePropertyChanged("IdCode");
                }
            }
        }
        
        /// <summary>
        /// Normally derived by canActivate from LicenseCode; activateLicense overrides it while
        /// running.
        /// </summary>
        public bool ActivateEnabled
        {
            get
            {
                return _activateEnabled;
            }
            set
            {
                if (value != _activateEnabled)
                {
                    _activateEnabled = value;
                    RaisePropertyChanged("ActivateEnabled");
                }
            }
        }

        /// <summary>
        /// Set false while renewLicense runs and true afterwards.
        /// </summary>
        public bool RenewEnabled
        {
            get
            {
                return _renewEnabled;
            }
            set
            {
                if (value != _renewEnabled)
                {
                    _renewEnabled = value;
                    RaisePropertyChanged("RenewEnabled");
                }
            }
        }

        /// <summary>
        /// Set false while resetLicense runs and true afterwards.
        /// </summary>
        public bool ResetEnabled
        {
            get
            {
                return _resetEnabled;
            }
            set
            {
                if (value != _resetEnabled)
                {
                    _resetEnabled = value;
                    RaisePropertyChanged("ResetEnabled");
                }
            }
        }

        /// <summary>
        /// Cleared on each onAppearing outside the RequireActivation path, then set by
        /// activateLicense to the success or failure header.
        /// </summary>
        public string ActivationResultHeader
        {
            get
            {
                return _activationResultHeader;
            }
            set
            {
                if (value != _activationResultHeader)
                {
                    _activationResultHeader = value;
                    RaisePropertyChanged("ActivationResultHeader");
                }
            }
        }

        /// <summary>
        /// Holds the end date message after activation, or an error description; renewLicense's
        /// exception path also writes it.
        /// </summary>
        public string ActivationResult
        {
            get
            {
                return _activationResult;
            }
            set
            {
                if (value != _activationResult)
                {
                    _activationResult = value;
                    RaisePropertyChanged("ActivationResult");
                }
            }
        }
        
        /// <summary>
        /// Filled from SubscriptionInfo.CompanyName by LoadActiveSubscriptionInfoAsync.
        /// </summary>
        public string SiteLicenseCompanyName
        {
            get
            {
                return _siteLicenseCompanyName;
            }
            set
            {
                if (value != _siteLicenseCompanyName)
                {
                    _siteLicenseCompanyName = value;
                    RaisePropertyChanged("SiteLicenseCompanyName");
                }
            }
        }

        public string QualaraSubscriptionEdition
        {
            get
            {
                return _qualaraSubscriptionEdition;
            }
            set
            {
                if (value != _qualaraSubscriptionEdition)
                {
                    _qualaraSubscriptionEdition = value;
                    RaisePropertyChanged("QualaraSubscriptionEdition");
                }
            }
        }

        public string QualaraSubscriptionSoftware
        {
            get
            {
                return _qualaraSubscriptionSoftware;
            }
            set
            {
                if (value != _qualaraSubscriptionSoftware)
                {
                    _qualaraSubscriptionSoftware = value;
                    RaisePropertyChanged("QualaraSubscriptionSoftware");
                }
            }
        }

        /// <summary>
        /// Also refreshed by the UpdateDBPageStack message handler registered in the constructor.
        /// </summary>
        public string QualaraSubscriptionDatabase
        {
            get
            {
                return _qualaraSubscriptionDatabase;
            }
            set
            {
                if (value != _qualaraSubscriptionDatabase)
                {
                    _qualaraSubscriptionDatabase = value;
                    RaisePropertyChanged("QualaraSubscriptionDatabase");
                }
            }
        }

        public string QualaraSubscriptionEndDate
        {
            get
            {
                return _qualaraSubscriptionEndDate;
            }
            set
            {
                if (value != _qualaraSubscriptionEndDate)
                {
                    _qualaraSubscriptionEndDate = value;
                    RaisePropertyChanged("QualaraSubscriptionEndDate");
                }
            }
        }

        public string Title
        {
            get { return _title; }
            set
            {
                if (value != _title)
                {
                    _title = value;
                    RaisePropertyChanged("Title");
                }
            }
        }

        /// <summary>
        /// async void because it runs as a command handler; the caller does not wait, and bound
        /// properties change as each await completes.
        /// </summary>
        private async void onAppearing()
        {
            Title = ResourceMobile.MY + " " + ResourceMobile.QUALARA_CAMELCASE;

            // While activation is required, the page opens straight into demo edition selection.
            // The return skips the network subscription and validation below; the license
            // agreement page is still built, since its button shows in demo edition selection.
            if (QUALARAFunctions.RequireActivation)
            {
                // The agreement page is built here because the demo selection view offers the
                // agreement button.
                if (Device.RuntimePlatform == Device.Android)
                    createLicenseAgreementPage();
                else
                    await createDocumentViewerPage();
                // Index 0 is the demo mode, so this sets ViewState to demo selection; after
                // onDisappearing has reset ViewState to INIT this is a real change, so the header
                // is raised again.
                onAppModeTapped(QUALARAAppModes.ElementAt(0));
                return;
            }

            // Writes the field, not the property, so no IsBusy notification is raised here.
            _isBusy = false;
            // Clears any result left from a previous visit before validation starts.
            ActivationResultHeader = string.Empty;
            ActivationResult = string.Empty;
            ShowResults = false;

            // Paired with the removal in onDisappearing, so each appearance adds one handler and
            // each disappearance removes one; removing a handler that was never added, as after
            // the RequireActivation return, has no effect.
            QUALARAFunctions.InternetAvailabilityChanged += NetworkStatusChanged;

            // Validate license & get active subscription info
            bool valid = await QUALARAFunctions.ValidateLicense();

            // This variable is used to show edition names for QUALARA edition popup
            Product qualaraProduct = new Product();

            // The agreement page is rebuilt on each appearance, whatever the validation result.
            if (Device.RuntimePlatform == Device.Android)
            {
                createLicenseAgreementPage();
            }
            else
            {
                await createDocumentViewerPage();
            }

            if (valid)
            {
                // A valid demo license leads back to mode selection so the user can choose another
                // edition or the full mode.
                if (QUALARAFunctions.QualaraActivation.SubscriptionInfo.AppMode == AppMode.APPMODE_QUALARA_DEMO)
                {
                    QualaraEditions = new ObservableCollection<Product>(qualaraProduct.GetProductList());

                    // Keeps an edition chosen earlier, since onDisappearing does not clear it.
                    // SingleOrDefault gives null when no product has the ID and throws when more
                    // than one does.
                    if (SelectedQualaraEdition == null)
                    {
                        SelectedQualaraEdition = QualaraEditions.Where(c => c.PRODUCTID == QUALARAFunctions.QualaraActivation.SubscriptionInfo.Product).SingleOrDefault();
                    }

                    ViewState = ActivationViewState.ACTIVATION_VIEW_APP_MODE_SELECT;
                }
                else
                {
                    // Non demo
                    QualaraEditions = new ObservableCollection<Product>(qualaraProduct.GetUpdateProductList(QUALARAFunctions.QualaraActivation.SubscriptionInfo.Product));

                    if (SelectedQualaraEdition == null)
                    {
                        SelectedQualaraEdition = QualaraEditions.Where(c => c.PRODUCTID == QUALARAFunctions.QualaraActivation.SubscriptionInfo.Product).SingleOrDefault();
                    }

                    IdCode = QUALARAFunctions.QualaraActivation.SubscriptionInfo.DeviceID;

                    if (QUALARAFunctions.QualaraActivation.SubscriptionInfo.LicenseType == LicenseType.SITE)
                    {
                        IsSiteLicense = true;
                    }
                    else
                    {
                        IsSiteLicense = false;
                    }

                    // Loaded before switching to the info view so that view first appears with
                    // filled subscription fields.
                    await LoadActiveSubscriptionInfoAsync();

                    ViewState = ActivationViewState.ACTIVATION_VIEW_INFO;
                }
            }
            else
            {
                // Without a valid license the full list is offered and RDW is preselected,
                // replacing any earlier selection.
                QualaraEditions = new ObservableCollection<Product>(qualaraProduct.GetProductList());
                SelectedQualaraEdition = QualaraEditions.Where(c => c.PRODUCTID == QUALARAProduct.QUALARA_PRODUCTID_RDW).SingleOrDefault();

                ViewState = ActivationViewState.ACTIVATION_VIEW_APP_MODE_SELECT;
            }
        }

        /// <summary>
        /// Undoes onAppearing's event subscription so a page no longer shown stops rebuilding its
        /// agreement page on network changes.
        /// </summary>
        private void onDisappearing()
        {
            QUALARAFunctions.InternetAvailabilityChanged -= NetworkStatusChanged;

            // Going back to INIT makes the next ViewState assignment in onAppearing a real change,
            // so Header and the ViewState notification fire again. SelectedQualaraEdition is not
            // cleared here, so a demo selection survives to the next appearance.
            ViewState = ActivationViewState.ACTIVATION_VIEW_INIT;
            // Closes an open edition popup so it is not shown on return.
            ShowQualaraEditionList = false;
            AfterSubscriptionAction = false;
        }
        /// <summary>
        /// Rebuilds the agreement page whenever connectivity changes; on Android this sets _laPage
        /// to null while offline, so the agreement button shows the offline alert. The event
        /// arguments are not read.
        /// </summary>
        private async void NetworkStatusChanged(Models.InternetAvailabilityEvent.InternetAvailabilityChangedArgs args)
        {
            if (Device.RuntimePlatform == Device.Android)
            {
                createLicenseAgreementPage();
            }
            else
            {
                await createDocumentViewerPage();
            }
        }

        /// <summary>
        /// Called by RelayCommand each time CanExecute is queried. It stores the result in
        /// ActivateEnabled and returns that stored value.
        /// </summary>
        private bool canActivate()
        {
            ActivateEnabled = QUALARAFunctions.QualaraActivation.ValidLicenseCode(LicenseCode);
            return _activateEnabled;
        }

        private async Task OnLicenseExpiredWarningAsync()
        {
            // The days left value is awaited while the arguments are built, before the alert is
            // shown. The message is formatted with LicenseCode and that number.
            await App.Current.MainPage.DisplayAlert(ResourceMobile.ACTIVATION_SUBSCRIPTION_LICENSE_EXPIRED, 
                                                    string.Format(ResourceMobile.ACTIVATION_SUBSCRIPTION_GRACE_PERIOD_WARNING, LicenseCode, await QUALARAFunctions.GetGracePeriodDaysLeft()),
                                                    ResourceMobile.OK);
        }

        /// <summary>
        /// Handles items of the generic popup; app modes and demo editions have their own commands.
        /// </summary>
        private void OnPopupItemTapped(object selectedOption)
        {
            // This function is used to fetch data from the popup elements which are not qualara app mode or demo editions
            if (selectedOption != null)
            {
                try
                {
                    // Exact type comparison: an instance of a type derived from Product does not
                    // match and is ignored.
                    if (selectedOption.GetType() == typeof(Product))
                    {
                        SelectedQualaraEdition = selectedOption as Product;
                        ShowQualaraEditionList = false;
                    }
                }
                catch (Exception ex)
                {
                    _qualaraLogger.Error(ex, ex.Message);
                }
            }
        }

        /// <summary>
        /// Ignored while IsBusy, so the edition popup cannot open during a network action.
        /// </summary>
        private void onShowPopup(object popupType)
        {
            if (!IsBusy)
            {
                var type = PopupType.POPUP_CHANGE_UNKNOWN;
                try
                {
                    // A non-string parameter becomes null and fails to parse, leaving UNKNOWN.
                    // Enum.TryParse also accepts numbers, so "1" parses to
                    // POPUP_CHANGE_QUALARA_PRODUCT just as the member name does.
                    if (Enum.TryParse(popupType as string, out PopupType res))
                    {
                        type = res;
                    }
                    if (type == PopupType.POPUP_CHANGE_QUALARA_PRODUCT)
                    {
                        ShowQualaraEditionList = true;
                    }
                }
                catch (Exception ex)
                {
                    _qualaraLogger.Error(ex, ex.Message);
                }
            }
        }

        /// <summary>
        /// Closes the edition popup without changing SelectedQualaraEdition.
        /// </summary>
        private void onCancelPopup()
        {
            ShowQualaraEditionList = false;
        }

        private async Task showLicenseAgreement()
        {
            // This flag is passed as PushAsync's second argument, which is the animated parameter,
            // so the push is not animated on Android and is animated elsewhere.
            bool shouldShowStatusBar = true;
            if (Device.RuntimePlatform == Device.Android)
            {
                shouldShowStatusBar = false;
            }

            if (Device.RuntimePlatform == Device.Android)
            {
                // Needs both a built page and current connectivity, because the Android page loads
                // its document from the web.
                if (_laPage != null && QUALARAFunctions.InternetAvailable != InternetAvailability.UNAVAILABLE)
                {
                    await App.Current.MainPage.Navigation.PushAsync(_laPage, shouldShowStatusBar);
                }
                else
                {
                    // Shown both when the page was never built and when connectivity has dropped
                    // since it was built.
                    await Application.Current.MainPage.DisplayAlert(ResourceMobile.FAILED_TO_OPEN_LICENSE_AGREEMENT, ResourceMobile.INTERNET_CONNECTION_IS_REQUIRED, ResourceMobile.OK);
                }
            }
            else
            {
                // On other platforms the viewer page uses a local path from FennozoDocService, so
                // only its existence is checked here.
                if (_documentViewerPage != null)
                {
                    await App.Current.MainPage.Navigation.PushAsync(_documentViewerPage, shouldShowStatusBar);
                }
                else
                {
                    await Application.Current.MainPage.DisplayAlert(ResourceMobile.FAILED_TO_OPEN_LICENSE_AGREEMENT, ResourceMobile.INTERNET_CONNECTION_IS_REQUIRED, ResourceMobile.OK);
                }
            }
        }

        /// <summary>
        /// Used on non-Android platforms. GetPathToDocument must finish before ModDocumentPath and
        /// FileSize are read.
        /// </summary>
        private async Task createDocumentViewerPage()
        {
            FennozoDocService licenseAgreementService = new FennozoDocService(FennozoDocType.LICENSE_AGREEMENT);
            await licenseAgreementService.GetPathToDocument();

            if (!string.IsNullOrEmpty(licenseAgreementService.ModDocumentPath))
            {
                _documentViewerPage = new DocumentViewerBuilder().SetFilePath(licenseAgreementService.ModDocumentPath)
                                        .SetTitle(ResourceMobile.LICENSE_AGREEMENT)
                                        .SetFileSize(licenseAgreementService.FileSize)
                                        .Build();
            }
            else
            {
                // Cleared so showLicenseAgreement shows the failure alert instead of a page left
                // from an earlier build.
                _documentViewerPage = null;
            }
        }

        /// <summary>
        /// Android path: builds a page whose WebView loads the agreement PDF for the configured
        /// language. While offline it sets _laPage to null. Any exception is only logged, and
        /// _laPage keeps whatever value it held when the exception occurred.
        /// </summary>
        private void createLicenseAgreementPage()
        {
            try
            {
                if (QUALARAFunctions.InternetAvailable != InternetAvailability.UNAVAILABLE)
                {
                    // Setup license agreement
                    _laPage = new ContentPage();
                    _laPage.Title = ResourceMobile.LICENSE_AGREEMENT;

                    WebView laView = new WebView();
                    laView.HorizontalOptions = LayoutOptions.FillAndExpand;
                    laView.VerticalOptions = LayoutOptions.FillAndExpand;

                    Language language = new Language();
                    // Single throws when no entry, or more than one entry, matches the configured
                    // locale; the catch below then logs it.
                    string languageAbbr = language.LanguageList.Single(s => s.LanguageLocale == SystemSettings.Instance.QUALARA_Language).LanguageAbbreviation.ToLower();
                    // Falls back to "enu" when the matched entry has no abbreviation.
                    if (string.IsNullOrEmpty(languageAbbr))
                    {
                        languageAbbr = "ENU".ToLower();
                    }

                    // Example with the fallback: DocBaseAddress +
                    // "/qualara-documents/license_agreements/enu/license_agreement_enu.pdf".
                    string laURL = SystemSettings.Instance.DocBaseAddress + "/qualara-documents/license_agreements/" + languageAbbr + 
                                   "/license_agreement_" + languageAbbr + ".pdf";

                    // The PDF is shown inside the WebView through a hosted document viewer, with
                    // laURL passed as its url query parameter.
                    laView.Source = "https://drive.google.com/viewerng/viewer?embedded=true&url=" + laURL;

                    _qualaraLogger.Info(string.Format("License agreement page source set to: {0}", laView.Source));

                    _laPage.Content = laView;
                }
                else
                {
                    _laPage = null;
                }
            }
            catch (Exception ex)
            {
                _qualaraLogger.Error(ex, ex.Message);
            }
        }
        /// <summary>
        /// A demo tap switches to demo edition selection; a full tap opens the store sign-in page.
        /// A null argument only logs an empty title.
        /// </summary>
        private async void onAppModeTapped(QUALARAAppMode selectedAppMode)
        {
            _qualaraLogger.Info("QUALARA App mode '" + selectedAppMode?.Title + "' tapped");

            if (selectedAppMode != null)
            {
                SelectedQUALARAAppMode = selectedAppMode;
                if (selectedAppMode.ApplicationMode == AppMode.APPMODE_QUALARA_DEMO)
                {
                    ViewState = ActivationViewState.ACTIVATION_VIEW_DEMO_SELECT;
                }
                else if (selectedAppMode.ApplicationMode == AppMode.APPMODE_QUALARA_FULL)
                {
                    await App.Current.MainPage.Navigation.PushAsync(new Views.StoreSignInPage());
                }
            }
        }

        /// <summary>
        /// The error code returned by activateDemoProduct is not read here; on success that method
        /// clears the navigation stack.
        /// </summary>
        private async void onDemoEditionTapped(QUALARADemoEdition selectedDemoEdition)
        {
            _qualaraLogger.Info("Demo edition '" + selectedDemoEdition?.Title + "' tapped");

            if (selectedDemoEdition != null)
            {
                await activateDemoProduct(selectedDemoEdition.ProductID);
            }
        }
        /// <summary>
        /// Copies SubscriptionInfo into the display properties, refreshes the grace warning, logs
        /// the values and shows the subscription section. Callers must have a current
        /// SubscriptionInfo.
        /// </summary>
        private async Task LoadActiveSubscriptionInfoAsync()
        {
            // Assigning LicenseCode also re-runs canActivate through its setter.
            LicenseCode = QUALARAFunctions.QualaraActivation.SubscriptionInfo.LicenseCode;

            SiteLicenseCompanyName = QUALARAFunctions.QualaraActivation.SubscriptionInfo.CompanyName;
            DeviceName = DependencyService.Get<IDeviceInfo>().GetDeviceInfo().DeviceName;
            IdCode = QUALARAFunctions.QualaraActivation.SubscriptionInfo.DeviceID;

            // Find returns null when the subscription's product is not in GetProductList; the
            // ToString call below needs a match.
            Product qualaraProduct = new Product().GetProductList().Find(ap => ap.PRODUCTID == QUALARAFunctions.QualaraActivation.SubscriptionInfo.Product);
            string swVersion = DependencyService.Get<IDeviceInfo>().GetSoftwareVersion();
            string devicePlatform = Device.RuntimePlatform;

            QualaraSubscriptionEdition = qualaraProduct.ToString();
            // Example: on Android this gives "QUALARA MP App (Android) v" followed by the installed
            // software version.
            QualaraSubscriptionSoftware = string.Format("{0} ({1}) v{2}", "QUALARA MP App", devicePlatform, swVersion);
            QualaraSubscriptionDatabase = string.Format("{0}, {1}", ResourceMobile.QUALARA_DB_ALL_REGIONS, QUALARAFunctions.DBVersion);
            // Uses the current culture's short date pattern, for example month/day/year under
            // en-US.
            QualaraSubscriptionEndDate = QUALARAFunctions.QualaraActivation.SubscriptionInfo.EndDate.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern);

            // Runs before the log line and before ShowSubscriptionInfo is set, so the grace
            // warning is current when the section shows.
            await CheckLicenseValidityAsync();

            _qualaraLogger.Info("LoadActiveSubscriptionInfoAsync :: Active subscription info, Company name: " + SiteLicenseCompanyName + ", Device name: " + DeviceName +
                ", Id code: " + IdCode + ", Edition: " + QualaraSubscriptionEdition + ", Software version: " + QualaraSubscriptionSoftware + ", Database version: " + QualaraSubscriptionDatabase +
                ", Subscription end date: " + QualaraSubscriptionEndDate);

            ShowSubscriptionInfo = true;
        }

        /// <summary>
        /// Sets ShowGracePeriodWarning from the validity check and fills GracePeriodWarning only in
        /// the grace case; the message uses the current LicenseCode.
        /// </summary>
        private async Task CheckLicenseValidityAsync()
        {
            LicenseValidity licenseValidity = await QUALARAFunctions.GetLicenseValidityAsync();

            // Assignment inside the condition: the property takes the comparison result and the
            // branch runs only when it is true.
            if (ShowGracePeriodWarning = (licenseValidity == LicenseValidity.GRACE))
            {
                GracePeriodWarning = string.Format(ResourceMobile.ACTIVATION_SUBSCRIPTION_GRACE_PERIOD_WARNING, LicenseCode, await QUALARAFunctions.GetGracePeriodDaysLeft());
            }
        }

        /// <summary>
        /// Returns 0 on success or the first non-zero error. CheckData runs only after Activate
        /// succeeds, and the subscription change notice and navigation stack clearing happen only
        /// when both return 0.
        /// </summary>
        private async Task<int> activateDemoProduct(QUALARAProduct qualaraProduct)
        {
            int demoActivationError = 0;

            QUALARABuildType buildType = QUALARABuildType.QUALARA_BUILDTYPE_OEM;

            // The demo activation uses the fixed code shown, the tapped product, DateTime.MaxValue
            // as end date, the OEM build type and an empty last argument.
            ActivationInformation demoActivationInformation = QUALARAFunctions.GenerateActivationInformation("99999954", qualaraProduct, DateTime.MaxValue, buildType, "");

            demoActivationError = await QUALARAFunctions.QualaraActivation.Activate(demoActivationInformation);

            if (demoActivationError == 0)
            {
                demoActivationError = await QUALARAFunctions.CheckData(QUALARAFunctions.QualaraActivation);
                if (demoActivationError == 0)
                {
                    QUALARAFunctions.OnSubscriptionChanged();
                    Utils.ClearNavigationStack();
                }
            }

            return demoActivationError;

        }

        /// <summary>
        /// async void command handler. Activation goes online only when the internet is not marked
        /// unavailable and the subscription service answers; otherwise the user gets an alert and
        /// the view does not change.
        /// </summary>
        private async void activateLicense()
        {
            int activationError = 0;
            bool isOnline = false;

            try
            {
                // The button is disabled and IsBusy set before the first await so a second tap
                // cannot start another activation.
                ActivateEnabled = false;
                IsBusy = true;

                // Check that internet is available
                if (QUALARAFunctions.InternetAvailable != InternetAvailability.UNAVAILABLE)
                {
                    // And that subscription service is reachable
                    isOnline = await QUALARAFunctions.QualaraActivation.IsSubscriptionServiceReachable();
                }


                if (isOnline)
                {
                    // Online
                    activationError = await QUALARAFunctions.ActivateOnline(LicenseCode, null);
                    if (activationError == 0)
                    {
                        // Store subscription check time to settings file
                        SystemSettings.Instance.LastSubscriptionCheck = DateTime.Now;
                        AfterSubscriptionAction = true;
                        ShowResults = true;

                        // Show result successful activation
                        ActivationResultHeader = ResourceMobile.ACTIVATION_RESULT_HEADER_SUCCESS;
                        // The end date is formatted through the resource format string, not the
                        // short date pattern used in LoadActiveSubscriptionInfoAsync.
                        ActivationResult = string.Format(ResourceMobile.ACTIVATION_RESULT_SUBSCRIPTION_END_DATE, QUALARAFunctions.QualaraActivation.SubscriptionInfo.EndDate);

                        if (QUALARAFunctions.QualaraActivation.SubscriptionInfo.LicenseType == LicenseType.SITE)
                        {
                            IsSiteLicense = true;
                            SystemSettings.Instance.SLC_Status = SiteLicenseStatus.SITE_LICENCE_ACTIVATED_ONLINE;
                        }
                        else
                        {
                            IsSiteLicense = false;
                        }

                        // Setup ok no require activation required
                        QUALARAFunctions.RequireActivation = false;
                        await LoadActiveSubscriptionInfoAsync();
                    }
                    else
                    {
                        // Error
                        ShowSubscriptionInfo = false;
                        ShowResults = true;

                        // Show result activation failed
                        if (QUALARAFunctions.QualaraActivation.IsSubscriptionServiceError(activationError))
                        {
                            ActivationResultHeader = ResourceMobile.ACTIVATION_RESULT_HEADER_FAILED;

                            // "new" selects the activation wording. Example: a service error
                            // without a description shows the generic activation message with the
                            // code, a line break and the support text.
                            string subscriptionServiceErrorDescription = QUALARAFunctions.GetSubscriptionServiceErrorDescription(activationError, "new");
                            if (!string.IsNullOrWhiteSpace(subscriptionServiceErrorDescription))
                            {
                                ActivationResult = subscriptionServiceErrorDescription;
                            }
                            else
                            {
                                ActivationResult = string.Format(ResourceMobile.MESSAGE_SUBSCRIPTION_SERVICE_ACTIVATION_ERROR, activationError, Environment.NewLine, ResourceMobile.CONTACT_FENNOZO_FOR_SUPPORT);
                            }
                        }
                        else
                        {
                            ActivationResult = string.Format(ResourceMobile.MESSAGE_SUBSCRIPTION_SERVICE_ACTIVATION_ERROR, activationError, Environment.NewLine, ResourceMobile.CONTACT_FENNOZO_FOR_SUPPORT);
                        }
                    }

                    // Both success and failure end in the info view when online; the offline
                    // branch leaves the view unchanged.
                    ViewState = ActivationViewState.ACTIVATION_VIEW_INFO;
                }
                else
                {
                    await Application.Current.MainPage.DisplayAlert(ResourceMobile.ACTIVATION_QUALARA_LICENSE_ACTIVATION, ResourceMobile.ACCESS_TO_QUALARA_SUBSCR_SERVER_FAILED, ResourceMobile.OK);
                }
            }
            finally
            {
                // ActivateEnabled is set true here without consulting canActivate; the next
                // CanExecute query recomputes it from LicenseCode.
                IsBusy = false;
                ActivateEnabled = true;
            }
        }

        /// <summary>
        /// async void command handler. Renewal runs only when the subscription service is
        /// reachable; outcomes are reported through alerts and the log, and a success reloads the
        /// subscription section.
        /// </summary>
        private async void renewLicense()
        {
            _qualaraLogger.Trace("Executing renewLicense");

            int activationError = 0;
            bool isOnline = false;

            try
            {
                RenewEnabled = false;
                IsBusy = true;
                // Check that internet is available
                if (QUALARAFunctions.InternetAvailable != InternetAvailability.UNAVAILABLE)
                {
                    // And that subscription service is reachable
                    isOnline = await QUALARAFunctions.QualaraActivation.IsSubscriptionServiceReachable();
                }

                if (isOnline)
                {
                    _qualaraLogger.Info("renewLicense :: Subscription service is reachable");

                    // Online
                    activationError = await QUALARAFunctions.RenewOnline();
                    if (activationError == 0)
                    {
                        _qualaraLogger.Info("renewLicense :: License succesfully renewed online");
                        AfterSubscriptionAction = false;
                        ShowSubscriptionInfo = true;

                        // The alert is awaited, so the subscription info reloads only after the
                        // user dismisses it.
                        await App.Current.MainPage.DisplayAlert(ResourceMobile.REFRESH, ResourceMobile.STORE_MESSAGE_REFRESH_SUCCESSFUL, ResourceMobile.OK);

                        if (QUALARAFunctions.QualaraActivation.SubscriptionInfo.LicenseType == LicenseType.SITE)
                        {
                            _qualaraLogger.Info("renewLicense :: Setting SLC_Status to Renewed Online");
                            // Only site licenses record the renewal in settings.
                            SystemSettings.Instance.SLC_Status = SiteLicenseStatus.SITE_LICENCE_RENEWED_ONLINE;
                        }

                        _qualaraLogger.Info("renewLicense :: Reload active subscription info");
                        await LoadActiveSubscriptionInfoAsync();
                    }
                    else
                    {
                        _qualaraLogger.Error(string.Format("{0} :: Failed to renew license online, errorcode: {1}", nameof(renewLicense), activationError));

                        // After a failed renewal the existing subscription section stays visible
                        // and the results area is hidden.
                        ShowSubscriptionInfo = true;
                        ShowResults = false;

                        if (QUALARAFunctions.QualaraActivation.IsSubscriptionServiceError(activationError))
                        {
                            _qualaraLogger.Info(string.Format("{0} :: Error: {1} is subscription service error", nameof(renewLicense), activationError));

                            if (activationError == 326)
                            {
                                await App.Current.MainPage.DisplayAlert(ResourceMobile.REFRESH, ResourceMobile.STORE_MESSAGE_NO_UPDATED_INFO_AVAILABLE, ResourceMobile.OK);
                            }

                            // 1715 and 1716 get the too-old version message with the code; other
                            // service errors get the generic refresh problem message.
                            if (activationError == 1715 || activationError == 1716)
                            {
                                await App.Current.MainPage.DisplayAlert(ResourceMobile.REFRESH, string.Format(ResourceMobile.MESSAGE_SUBSCRIPTION_SERVICE_QUALARA_VERSION_TOO_OLD, activationError), ResourceMobile.OK);
                            }
                            else
                            {
                                await App.Current.MainPage.DisplayAlert(ResourceMobile.REFRESH, ResourceMobile.STORE_MESSAGE_PROBLEM_REFRESH, ResourceMobile.OK);
                            }
                            
                            // "renewal" selects the renewal wording; the description is only
                            // written to the log, not shown.
                            string subscriptionServiceErrorDescription = QUALARAFunctions.GetSubscriptionServiceErrorDescription(activationError, "renewal");
                            
                            if (!string.IsNullOrWhiteSpace(subscriptionServiceErrorDescription))
                            {
                                _qualaraLogger.Error(subscriptionServiceErrorDescription);
                            }
                            else
                            {
                                string logError = string.Format(ResourceMobile.MESSAGE_SUBSCRIPTION_SERVICE_RENEWAL_ERROR, activationError, Environment.NewLine, ResourceMobile.CONTACT_FENNOZO_FOR_SUPPORT);
                                _qualaraLogger.Error(logError);
                            }
                        }
                        else
                        {
                            _qualaraLogger.Info(string.Format("{0} :: Error: {1} is not a subscription service error", nameof(renewLicense), activationError));

                            await App.Current.MainPage.DisplayAlert(ResourceMobile.REFRESH, ResourceMobile.STORE_MESSAGE_PROBLEM_REFRESH, ResourceMobile.OK);

                            string logError = string.Format(ResourceMobile.MESSAGE_SUBSCRIPTION_SERVICE_RENEWAL_ERROR, activationError, Environment.NewLine, ResourceMobile.CONTACT_FENNOZO_FOR_SUPPORT);
                            _qualaraLogger.Error(logError);
                        }
                    }
                }
                else
                {
                    _qualaraLogger.Warn("renewLicense :: Subscription service unreachable");
                    // Shown when the internet is unavailable or the service does not answer.
                    await App.Current.MainPage.DisplayAlert(ResourceMobile.NETWORK_ERROR, ResourceMobile.STORE_MESSAGE_PROBLEM_REFRESH, ResourceMobile.TRY_AGAIN);
                }
                
            }
            catch (Exception ex)
            {
                // Logs the exception and its inner exception, then puts the class error code 11001
                // into the renewal error message.
                LogException(ex);

                activationError = (int)Errors.ACTIVATIONVIEWMODEL_RENEWLICENSE_GENERAL_EXCEPTION_ERROR;
                ActivationResult = string.Format(ResourceMobile.MESSAGE_SUBSCRIPTION_SERVICE_RENEWAL_ERROR, activationError, Environment.NewLine, ResourceMobile.CONTACT_FENNOZO_FOR_SUPPORT);
            }
            finally
            {
                RenewEnabled = true;
                IsBusy = false;
            }
        }

        /// <summary>
        /// async void command handler. An online reset switches the app to the demo database,
        /// clears the site license status and pops to the root page; failures and unreachability
        /// produce alerts, and exceptions are logged and shown with their message.
        /// </summary>
        private async void resetLicense()
        {
            _qualaraLogger.Trace("Executing resetLicense");

            int deactivationError = 0;
            bool isOnline = false;

            try
            {
                ResetEnabled = false;
                IsBusy = true;
                // Hides any earlier result before the reset starts.
                ShowResults = false;

                // Refreshes the grace warning with the current license before resetting.
                await CheckLicenseValidityAsync();

                // Set before the reachability check, so it stays false even when the reset does
                // not happen.
                QUALARAFunctions.MDMAutoReactiveAfterUnsubscribe = false;

                // Check that internet is available
                if (QUALARAFunctions.InternetAvailable != InternetAvailability.UNAVAILABLE)
                {
                    // And that subscription service is reachable
                    isOnline = await QUALARAFunctions.QualaraActivation.IsSubscriptionServiceReachable();
                }

                if (isOnline)
                {
                    _qualaraLogger.Info("resetLicense :: Subscription service reachable");

                    // Online
                    deactivationError = await QUALARAFunctions.ResetOnline();
                    if (deactivationError == 0)
                    {
                        _qualaraLogger.Info("resetLicense :: Succesfully online deactivated");

                        // Move app to demo mode
                        QUALARAFunctions.DBPath = Path.Combine(QUALARAFunctions.DataPath, "qualara_demo.sqlite");
                        QUALARAFunctions.DBStatus = CRSDBStatus.DB_DEMO;

                        // Reset view attributes
                        IsSiteLicense = false;
                        SystemSettings.Instance.SLC_Status = SiteLicenseStatus.SITE_LICENCE_NOT_ACTIVATED;

                        // Return to main menu
                        _qualaraLogger.Info("resetLicense :: Local status resetted, navigating back to main menu");

                        // Leaves this page; the state it holds is not reused until it appears
                        // again.
                        await App.Current.MainPage.Navigation.PopToRootAsync(true);
                    }
                    else
                    {
                        _qualaraLogger.Error(String.Format("{0} :: {1} returned errorcode: {2}", nameof(resetLicense), nameof(QUALARAFunctions.ResetOnline), deactivationError));
                        // The alert shows the returned error code through MESSAGE_ERROR_OCCURRED.
                        await Application.Current.MainPage.DisplayAlert(ResourceMobile.SIGN_OFF_ERROR, string.Format(ResourceMobile.MESSAGE_ERROR_OCCURRED, deactivationError), ResourceMobile.TRY_AGAIN);
                    }
                }
                else
                {
                    _qualaraLogger.Info("resetLicense :: Subscription service not reachable");
                    await Application.Current.MainPage.DisplayAlert(ResourceMobile.NETWORK_ERROR, ResourceMobile.STORE_MESSAGE_PROBLEM_SIGN_OFF, ResourceMobile.TRY_AGAIN);
                }
            }
            catch (Exception ex)
            {
                LogException(ex);
                // The raw exception message is shown to the user after logging.
                await Application.Current.MainPage.DisplayAlert(ResourceMobile.SIGN_OFF_ERROR, ex.Message, ResourceMobile.TRY_AGAIN);
            }
            finally
            {
                IsBusy = false;
                ResetEnabled = true;
            }
        }

        private void openSettings()
        {
            // PushAsync is not awaited, so this returns before navigation completes and any
            // failure of the push is not observed here.
            App.Current.MainPage.Navigation.PushAsync(new Views.SettingsPage());
        }

        /// <summary>
        /// Logs the exception and one level of InnerException; deeper inner exceptions are not
        /// logged separately. A null argument logs nothing.
        /// </summary>
        private void LogException(Exception ex)
        {
            if (ex != null)
            {
                _qualaraLogger.Error(ex, ex.Message);
                if (ex.InnerException != null)
                {
                    _qualaraLogger.Error(ex.InnerException, ex.InnerException.Message);
                }
            }
        }
    }
}
