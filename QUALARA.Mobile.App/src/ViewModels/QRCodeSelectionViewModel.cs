/*
 * Runs the QR-code search page. The scanner command checks camera permission and pushes a ZXing
 * page limited to QR codes. On a result, the handler pops that page and passes the text to
 * SearchQRCodeAsync. That method asks the local database for matching record IDs and lists each
 * vehicle, marking whether the current licence covers it. Tapping an item either shows the warning
 * popup or copies the vehicle into the shared QUALARAVehicle.Instance and opens
 * VehicleGraphicPage. The permission and licence warnings share one popup state: ShowWarning,
 * WarningHeader and WarningMessage.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using QUALARA.Mobile.App.Data;
using QUALARA.Mobile.App.Data.Enums;
using QUALARA.Mobile.App.Data.Interfaces;
using QUALARA.Mobile.App.Essentials.Enum;
using QUALARA.Mobile.App.Essentials.Interfaces;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.Views;
using QUALARA.Fennozo.Globals;
using QUALARA.Fennozo.Resources.Mobile;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Xamarin.Forms;
using ZXing.Mobile;
using ZXing.Net.Mobile.Forms;

namespace QUALARA.Mobile.App.ViewModels
{
    /// <summary>
    /// Scans the QR code on a vehicle (ZXing scanner page) and lists the QUALARA vehicles the code
    /// stands for (005 GetRecIDsFromQRCode); tapping one opens its rescue sheet.
    /// </summary>
    public class QRCodeSelectionViewModel : ViewModelBase
    {
        #region private members...

        /// <summary>
        /// Injected, and used only to check and request camera access before scanning.
        /// </summary>
        private readonly IPermissionWrapper _permissionWrapper;

        private ObservableCollection<ManualSelectionItem> _qualaraVehicleList = new ObservableCollection<ManualSelectionItem>();
        private bool _isBusy;
        private string _qualaraEdition = string.Empty;
        private string _databaseDescription = string.Empty;
        private bool _showWarning;
        private string _warningHeader = string.Empty;
        private string _warningMessage = string.Empty;

        #endregion

        #region Logger members...

        /// <summary>
        /// This field is static, so each new instance replaces the logger that all instances share.
        /// </summary>
        private static IQualaraLogger _qualaraLogger;

        #endregion

        #region public members...

        public RelayCommand AppearingCommand { get; private set; } = null;
        public RelayCommand DisappearingCommand { get; private set; } = null;
        public RelayCommand ScannerCameraCommand { get; private set; } = null;
        public RelayCommand<ManualSelectionItem> ItemTappedCommand { get; private set; } = null;
        public RelayCommand CancelPopupCommand { get; private set; } = null;

        public ObservableCollection<ManualSelectionItem> QualaraVehicleList
        {
            get { return _qualaraVehicleList; }
            set
            {
                if (value != _qualaraVehicleList)
                {
                    _qualaraVehicleList = value;
                    RaisePropertyChanged("QualaraVehicleList");
                }
            }
        }

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                if (value != _isBusy)
                {
                    _isBusy = value;
                    RaisePropertyChanged("IsBusy");
                }
            }
        }

        public string QualaraEdition
        {
            get { return _qualaraEdition; }
            set
            {
                if (value != _qualaraEdition)
                {
                    _qualaraEdition = value;
                    RaisePropertyChanged("QualaraEdition");
                }
            }
        }

        public string DatabaseDescription
        {
            get { return _databaseDescription; }
            set
            {
                if (value != _databaseDescription)
                {
                    _databaseDescription = value;
                    RaisePropertyChanged("DatabaseDescription");
                }
            }
        }

        public bool ShowWarning
        {
            get { return _showWarning; }
            set
            {
                if (value != _showWarning)
                {
                    _showWarning = value;
                    RaisePropertyChanged("ShowWarning");
                }
            }
        }

        public string WarningHeader
        {
            get { return _warningHeader; }
            set
            {
                if (value != _warningHeader)
                {
                    _warningHeader = value;
                    RaisePropertyChanged("WarningHeader");
                }
            }
        }

        public string WarningMessage
        {
            get { return _warningMessage; }
            set
            {
                if (value != _warningMessage)
                {
                    _warningMessage = value;
                    RaisePropertyChanged("WarningMessage");
                }
            }
        }

        #endregion

        public QRCodeSelectionViewModel(IPermissionWrapper permissionWrapper)
        {
            _permissionWrapper = permissionWrapper;
            _qualaraLogger = DependencyService.Get<IQualaraLogManager>().GetLog();
            AppearingCommand = new RelayCommand(onAppearing);
            // Hides any open warning when the page is left. This also lets later warnings appear,
            // because showWarning does nothing while one is open.
            DisappearingCommand = new RelayCommand(() => ShowWarning = false);
            ScannerCameraCommand = new RelayCommand(async () => await openScannerCamera());
            ItemTappedCommand = new RelayCommand<ManualSelectionItem>(async (arg) => await onItemTapped(arg));
            CancelPopupCommand = new RelayCommand(() => ShowWarning = false);
        }

        private void onAppearing()
        {
            // Worked out on every appearance rather than once in the constructor.
            QualaraEdition = QUALARAFunctions.CreateQualaraEditionText();
            DatabaseDescription = QUALARAFunctions.CreateDatabaseDescriptionText();
        }

        private async Task openScannerCamera()
        {
            // Without camera permission the scanner page is never pushed, and the warning popup is
            // shown instead.
            if (!await _permissionWrapper.CheckAndAskPermission(DeviceTypes.Camera))
            {
                showWarning(ResourceMobile.MSG_TITLE_WARNING, ResourceMobile.PLEASE_GRANT_CAMERA_PERMISSION);
                return;
            }

            // Only QR codes are decoded, and auto-rotation is turned off.
            var options = new MobileBarcodeScanningOptions { AutoRotate = false };
            options.PossibleFormats.Add(ZXing.BarcodeFormat.QR_CODE);
            var scanPage = new ZXingScannerPage(options, new ZXingDefaultOverlay());
            scanPage.OnScanResult += (result) =>
            {
                // Stops scanning before anything else, so that no further results are reported
                // while the page is closing. Navigation and the search are then moved onto the
                // main thread.
                scanPage.IsScanning = false;
                Device.BeginInvokeOnMainThread(async () =>
                {
                    await Application.Current.MainPage.Navigation.PopAsync();
                    // A null result gives a null code, which SearchQRCodeAsync treats as blank: it
                    // only clears the list.
                    await SearchQRCodeAsync(result?.Text);
                });
            };
            await Application.Current.MainPage.Navigation.PushAsync(scanPage);
        }

        /// <summary>
        /// Lists the vehicles a scanned QR code stands for; an unknown code shows "no match".
        /// </summary>
        public async Task SearchQRCodeAsync(string qrCode)
        {
            // Clears the list before the blank check, so an empty scan also removes earlier
            // results.
            QualaraVehicleList.Clear();
            if (string.IsNullOrWhiteSpace(qrCode))
                return;

            IsBusy = true;
            try
            {
                _qualaraLogger.Info($"QR code scanned: {qrCode}");
                // Creates the local data access fresh for each search and initialises it with the
                // current language abbreviation. The factory result is cast with as.
                var qualaraDB = new QUALARADataAccessFactory().Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;
                string lng_abbr = Utils.GetCompatibleLanguageAbbreviation(null);
                qualaraDB.Initialise(QUALARAFunctions.DBPath, lng_abbr);

                List<uint> rec_ids = await qualaraDB.GetRecIDsFromQRCode(qrCode);
                // A null ID list is treated as no matches.
                foreach (uint rec_id in rec_ids ?? new List<uint>())
                {
                    var result = await qualaraDB.GetQualaraVehicleInfo(rec_id);
                    // Lists only records that resolve to exactly one vehicle row. Missing or
                    // ambiguous records are skipped without notice.
                    if (result == null || result.Count != 1)
                        continue;

                    var qualaraVehicle = FromVehicle(result[0], lng_abbr);
                    // An item counts as licensed when the subscription is not the lite edition, or
                    // when the vehicle is a car. For example, a truck found under the lite edition
                    // is still listed but is blocked when tapped.
                    QualaraVehicleList.Add(new ManualSelectionItem
                    {
                        ItemObject = qualaraVehicle,
                        ItemDescription = qualaraVehicle.ToString(),
                        ItemDetails = "ID: " + rec_id,
                        IsIncludedInLicense = !QUALARAFunctions.QualaraActivation.SubscriptionInfo.InLiteEdition() || qualaraVehicle.VehicleType == QUALARA.Fennozo.Globals.Enums.VehicleType.VEHICLE_TYPE_CAR
                    });
                }

                // The toast service is reached with a null-conditional call, so nothing is shown
                // if no service is registered.
                if (QualaraVehicleList.Count == 0)
                    DependencyService.Get<IToastMessage>()?.ShortAlert(ResourceMobile.NO_MATCH_FOUND + " " + ResourceMobile.MSG_TRY_ANOTHER_SEARCH_METHOD, "");
            }
            catch (Exception ex)
            {
                // Errors are only logged. The list keeps any items added before the failure, and
                // the finally block still resets IsBusy.
                _qualaraLogger.Error(ex, ex.Message);
            }
            finally
            {
                IsBusy = false;
            }
        }

        /// <summary>A selection vehicle filled from a database vehicle row.</summary>
        internal static QUALARAVehicle FromVehicle(Vehicle vehicle, string lng_abbr)
        {
            var qualaraVehicle = new QUALARAVehicle
            {
                VehicleRegion = vehicle.VehicleRegion,
                VehicleType = vehicle.VehicleType,
                VehicleGraphic = vehicle.VehicleGraphic,
                VehicleMake = vehicle.VehicleMake,
                VehicleModel = vehicle.VehicleModel,
                VehicleModelInfo = vehicle.VehicleModelInfo,
                VehicleExtraModelInfo = vehicle.VehicleExtraModelInfo,
                VehicleBodyStyle = vehicle.VehicleBodyStyle,
                VehicleBodyStyleInfo = vehicle.VehicleBodyStyleInfo,
                VehicleRooftopType = vehicle.VehicleRooftopType,
                VehicleModelYear = vehicle.VehicleModelYear,
                VehicleLanguageCode = lng_abbr
            };
            // Gives a model info with an empty name the empty-model caption; a null model info
            // stays null.
            if (string.IsNullOrEmpty(qualaraVehicle.VehicleModelInfo?.ModelInfoName) && qualaraVehicle.VehicleModelInfo != null)
                qualaraVehicle.VehicleModelInfo.ModelInfoName = ResourceMobile.EMPTY_MODEL_INFO_CAPTION;
            return qualaraVehicle;
        }

        /// <summary>Makes the tapped vehicle the shared one and opens its rescue sheet.</summary>
        internal static async Task OpenVehicleAsync(QUALARAVehicle qualaraVehicle)
        {
            // Copies each field into the shared singleton instead of replacing the instance.
            // VehicleRegInfo is copied as well, though FromVehicle never sets it.
            var instance = QUALARAVehicle.Instance;
            instance.VehicleRegion = qualaraVehicle.VehicleRegion;
            instance.VehicleType = qualaraVehicle.VehicleType;
            instance.VehicleLanguageCode = qualaraVehicle.VehicleLanguageCode;
            instance.VehicleGraphic = qualaraVehicle.VehicleGraphic;
            instance.VehicleMake = qualaraVehicle.VehicleMake;
            instance.VehicleModel = qualaraVehicle.VehicleModel;
            instance.VehicleModelInfo = qualaraVehicle.VehicleModelInfo;
            instance.VehicleExtraModelInfo = qualaraVehicle.VehicleExtraModelInfo;
            instance.VehicleBodyStyle = qualaraVehicle.VehicleBodyStyle;
            instance.VehicleBodyStyleInfo = qualaraVehicle.VehicleBodyStyleInfo;
            instance.VehicleRooftopType = qualaraVehicle.VehicleRooftopType;
            instance.VehicleModelYear = qualaraVehicle.VehicleModelYear;
            instance.VehicleRegInfo = qualaraVehicle.VehicleRegInfo;
            await Application.Current.MainPage.Navigation.PushAsync(new VehicleGraphicPage());
        }

        private async Task onItemTapped(ManualSelectionItem tappedItem)
        {
            if (tappedItem == null)
                return;

            // Unlicensed items stay in the list, but tapping them only shows the licence warning.
            if (!tappedItem.IsIncludedInLicense)
            {
                showWarning(ResourceMobile.MESSAGE_VRS_REQUEST_WARNING, ResourceMobile.VEHICLE_UNAVAILABLE_IN_CURRENT_LICENSE);
                return;
            }

            // Items whose ItemObject is not a QUALARAVehicle are ignored.
            if (tappedItem.ItemObject is QUALARAVehicle qualaraVehicle)
                await OpenVehicleAsync(qualaraVehicle);
        }

        private void showWarning(string header, string message)
        {
            // Keeps a warning that is already open and drops the new one rather than overwriting
            // its text.
            if (ShowWarning)
                return;
            WarningHeader = header;
            WarningMessage = message;
            // Set last, so the header and message are in place before the popup is shown.
            ShowWarning = true;
        }
    }
}
