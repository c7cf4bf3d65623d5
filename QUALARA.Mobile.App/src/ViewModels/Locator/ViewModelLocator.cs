/*
 * Exposes view models as static properties that XAML bindings read. Each getter calls Single with
 * its own static field and a factory. The factory runs only while the field is null, and the
 * result is kept for the rest of the process. A page opened again therefore gets the object with
 * whatever state it still holds. Factories that need platform services ask the ILocator, which is
 * resolved through the Xamarin.Forms DependencyService at the moment of creation; the other view
 * models are built with no arguments.
 */
using System;
using QUALARA.Mobile.App.Essentials.Interfaces;
using QUALARA.Mobile.Dependency.Interfaces;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.ViewModels.Locator
{
    /// <summary>
    /// The view models the pages bind (BindingContext="{x:Static locator:ViewModelLocator.X}").
    /// Each is made once, on first use, and shared by every page of that kind; what a view model's
    /// constructor needs comes from the app's service locator (registered by App as ILocator).
    /// </summary>
    public static class ViewModelLocator
    {
        /// <summary>
        /// Resolved on each access rather than cached, so ILocator must be registered before the
        /// first view model that needs a service is created.
        /// </summary>
        private static ILocator Services => DependencyService.Resolve<ILocator>();

        /// <summary>
        /// Takes the field by reference so one helper serves every property. create runs only when
        /// the field is null, so it must not return null, or the next access would create again.
        /// </summary>
        private static T Single<T>(ref T instance, Func<T> create) where T : class => instance ?? (instance = create());

        /// <summary>
        /// One static field per view model, null until its property is first read.
        /// </summary>
        private static MainViewModel _mainViewModel;
        private static ManualSelectionViewModel _manualSelection;
        private static SearchViewModel _search;
        private static QRCodeSelectionViewModel _qrCodeSelection;
        private static CRSIDSelectionViewModel _crsIdSelection;
        private static OEMIDSelectionViewModel _oemIdSelection;
        private static LicensePlateSelectionViewModel _licensePlateSelection;
        private static VINCodeSelectionViewModel _vinCodeSelection;
        private static DispatchCenterResultsViewModel _dispatchCenterResults;
        private static VrsResultViewModel _vrsResult;
        private static RegisterDataViewModel _registerData;
        private static VehicleGraphicViewModel _vehicleGraphic;
        private static VehicleFavouritesListViewModel _vehicleFavouritesList;
        private static UpdateManagementViewModel _updateManagement;
        private static DownloadUpdateViewModel _downloadUpdate;
        private static DownloadFileDetailsViewModel _downloadFileDetails;
        private static WebDocumentViewerViewModel _documentViewer;
        private static PDFDocumentViewerViewModel _pdfDocumentViewer;
        private static DiagInfoViewModel _diagInfo;
        private static QUALARAManagementViewModel _qualaraManagement;
        private static ActivationViewModel _activation;
        private static SettingsViewModel _settings;
        private static StoreSignInLandingViewModel _storeSignInLanding;
        private static StoreSignInViewModel _storeSignIn;
        private static StoreSignUpStartViewModel _storeSignUpStart;
        private static StoreSignUpCreateAccountViewModel _storeSignUpCreateAccount;
        private static StoreHelpViewModel _storeHelp;
        private static UpdateServerViewModel _updateServer;
        /// <summary>
        /// global:: starts the name lookup at the root namespace, so the name is not resolved
        /// against the enclosing namespaces.
        /// </summary>
        private static global::com.fennozo.QUALARA.ViewModels.QualaraGatewayViewModel _qualaraGateway;
        private static ProxyServerViewModel _proxyServer;
        private static VrsGermanyViewModel _vrsGermany;
        private static VrsBelgiumViewModel _vrsBelgium;
        private static CustomSettingsBelgiumViewModel _customSettingsBelgium;
        private static OverlayPermissionMissingViewModel _overlayPermissionMissing;

        /// <summary>
        /// Receives a permission wrapper and an analytics service from the locator when first
        /// created.
        /// </summary>
        public static MainViewModel MainViewModel => Single(ref _mainViewModel, () => new MainViewModel(Services.GetInstance<IPermissionWrapper>(), Services.GetInstance<IAppCenterAnalytics>()));
        public static ManualSelectionViewModel ManualSelection => Single(ref _manualSelection, () => new ManualSelectionViewModel());
        public static SearchViewModel Search => Single(ref _search, () => new SearchViewModel());
        /// <summary>
        /// This view model and those for licence plate, VIN, settings and missing overlay
        /// permission each receive an IPermissionWrapper from the locator when created.
        /// </summary>
        public static QRCodeSelectionViewModel QRCodeSelection => Single(ref _qrCodeSelection, () => new QRCodeSelectionViewModel(Services.GetInstance<IPermissionWrapper>()));
        public static CRSIDSelectionViewModel CRSIDSelection => Single(ref _crsIdSelection, () => new CRSIDSelectionViewModel());
        public static OEMIDSelectionViewModel OEMIDSelection => Single(ref _oemIdSelection, () => new OEMIDSelectionViewModel());
        public static LicensePlateSelectionViewModel LicensePlateSelection => Single(ref _licensePlateSelection, () => new LicensePlateSelectionViewModel(Services.GetInstance<IPermissionWrapper>()));
        public static VINCodeSelectionViewModel VINCodeSelection => Single(ref _vinCodeSelection, () => new VINCodeSelectionViewModel(Services.GetInstance<IPermissionWrapper>()));
        public static DispatchCenterResultsViewModel DispatchCenterResults => Single(ref _dispatchCenterResults, () => new DispatchCenterResultsViewModel());
        public static VrsResultViewModel VrsResult => Single(ref _vrsResult, () => new VrsResultViewModel());
        public static RegisterDataViewModel RegisterData => Single(ref _registerData, () => new RegisterDataViewModel());
        /// <summary>
        /// Receives a share wrapper; DiagInfo below gets one too, together with a clipboard
        /// wrapper.
        /// </summary>
        public static VehicleGraphicViewModel VehicleGraphic => Single(ref _vehicleGraphic, () => new VehicleGraphicViewModel(Services.GetInstance<IShareWrapper>()));
        public static VehicleFavouritesListViewModel VehicleFavouritesList => Single(ref _vehicleFavouritesList, () => new VehicleFavouritesListViewModel());
        public static UpdateManagementViewModel UpdateManagement => Single(ref _updateManagement, () => new UpdateManagementViewModel());
        /// <summary>
        /// Shared, so the rows and status from the last check are still there when its page is
        /// opened again.
        /// </summary>
        public static DownloadUpdateViewModel DownloadUpdate => Single(ref _downloadUpdate, () => new DownloadUpdateViewModel());
        public static DownloadFileDetailsViewModel DownloadFileDetails => Single(ref _downloadFileDetails, () => new DownloadFileDetailsViewModel());
        /// <summary>
        /// The property is named DocumentViewer, but it returns a WebDocumentViewerViewModel.
        /// </summary>
        public static WebDocumentViewerViewModel DocumentViewer => Single(ref _documentViewer, () => new WebDocumentViewerViewModel());
        public static PDFDocumentViewerViewModel PDFDocumentViewer => Single(ref _pdfDocumentViewer, () => new PDFDocumentViewerViewModel());
        public static DiagInfoViewModel DiagInfo => Single(ref _diagInfo, () => new DiagInfoViewModel(Services.GetInstance<IClipboardWrapper>(), Services.GetInstance<IShareWrapper>()));
        public static QUALARAManagementViewModel QUALARAManagement => Single(ref _qualaraManagement, () => new QUALARAManagementViewModel());
        public static ActivationViewModel Activation => Single(ref _activation, () => new ActivationViewModel());
        public static SettingsViewModel Settings => Single(ref _settings, () => new SettingsViewModel(Services.GetInstance<IPermissionWrapper>()));
        public static StoreSignInLandingViewModel StoreSignInLanding => Single(ref _storeSignInLanding, () => new StoreSignInLandingViewModel());
        public static StoreSignInViewModel StoreSignIn => Single(ref _storeSignIn, () => new StoreSignInViewModel());
        public static StoreSignUpStartViewModel StoreSignUpStart => Single(ref _storeSignUpStart, () => new StoreSignUpStartViewModel());
        public static StoreSignUpCreateAccountViewModel StoreSignUpCreateAccount => Single(ref _storeSignUpCreateAccount, () => new StoreSignUpCreateAccountViewModel());
        public static StoreHelpViewModel StoreHelp => Single(ref _storeHelp, () => new StoreHelpViewModel());
        public static UpdateServerViewModel UpdateServer => Single(ref _updateServer, () => new UpdateServerViewModel());
        public static global::com.fennozo.QUALARA.ViewModels.QualaraGatewayViewModel QualaraGateway => Single(ref _qualaraGateway, () => new global::com.fennozo.QUALARA.ViewModels.QualaraGatewayViewModel());
        public static ProxyServerViewModel ProxyServer => Single(ref _proxyServer, () => new ProxyServerViewModel());
        public static VrsGermanyViewModel VrsGermany => Single(ref _vrsGermany, () => new VrsGermanyViewModel());
        public static VrsBelgiumViewModel VrsBelgium => Single(ref _vrsBelgium, () => new VrsBelgiumViewModel());
        /// <summary>
        /// Shared between visits, so its onAppearing reloads the stored values each time to replace
        /// what the previous visit left.
        /// </summary>
        public static CustomSettingsBelgiumViewModel CustomSettingsBelgium => Single(ref _customSettingsBelgium, () => new CustomSettingsBelgiumViewModel());
        public static OverlayPermissionMissingViewModel OverlayPermissionMissing => Single(ref _overlayPermissionMissing, () => new OverlayPermissionMissingViewModel(Services.GetInstance<IPermissionWrapper>()));
    }
}
