/*
 * Looks up a vehicle by VIN: the user picks a country, then types, scans or photographs a
 * 17-character VIN and submits it to the vehicle registration service, through the gateway or the
 * direct service as the settings choose. The reply's registrations become grouped list items, and
 * each matching local record is checked against the local database and the licence. Tapping an
 * item loads that record into the shared QUALARAVehicle and opens the graphic page. The long
 * operations are numbered state loops that stop at the first nonzero error code, and IsBusy gates
 * the submit command throughout. Warnings are shown by raising ShowWarning and polling until the
 * view's cancel command clears it.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using QUALARA.Mobile.App.Data;
using QUALARA.Mobile.App.Data.Enums;
using QUALARA.Mobile.App.Data.Interfaces;
using QUALARA.Mobile.App.Essentials.Enum;
using QUALARA.Mobile.App.Essentials.Interfaces;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Fennozo.Globals;
using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Fennozo.Resources.Mobile;
using QUALARA.Fennozo.Subscription;
using QUALARA.Fennozo.Subscription.Enums;
using QUALARA.Fennozo.VRS;
using QUALARA.Fennozo.VRS.Api.Exceptions;
using QUALARA.Fennozo.VRS.Models;
using QUALARA.Fennozo.VRS.Models.Builders;
using QUALARA.Fennozo.VRS.Models.VRSReply;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Xamarin.Forms;
using ZXing.Mobile;
using ZXing.Net.Mobile.Forms;
using VehicleRegistrationInfo = QUALARA.Fennozo.Globals.VehicleRegistrationInfo;
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.Models.Enums;
using QUALARA.Mobile.App.Models.VRS;
using QUALARA.Mobile.App.Views;

namespace QUALARA.Mobile.App.ViewModels
{
    /// <summary>
    /// View model for VIN entry. It picks the country, sends the VIN to the registration service
    /// and lists the matching local QUALARA records.
    /// </summary>
    public class VINCodeSelectionViewModel : ViewModelBase
    {
        #region Fields
        /// <summary>
        /// Required by the constructor; openScannerCamera and OpenOcrCameraVin ask it for camera
        /// permission before opening any camera.
        /// </summary>
        IPermissionWrapper _permissionWrapper;
        /// <summary>
        /// Starts empty rather than null. Writes normally go through VinCode so that a blank value
        /// also clears the results and the submit command is re-evaluated.
        /// </summary>
        private string _vinCode = string.Empty;
        /// <summary>
        /// The grouped results bound to the list view. showVehicleRegistrationResults replaces it
        /// with a new collection, while resetVinResults and submitVinCode clear it in place.
        /// </summary>
        private ObservableCollection<GroupedVRSSelectionItems> _vehicleRegistrationList;
        private IList<VinCountry> _vinCodeCountries;
        /// <summary>
        /// Once set, it is never null again, because the SelectedCountry setter ignores null;
        /// onDisappearing and QualaraSettingsChanged read its Country without a check.
        /// </summary>
        private VinCountry _selectedCountry;
        private string _countryName;
        private bool _isBusy;
        private bool _showScannerCamera;
        private bool _showWarning;
        private bool _showCountryList;
        private string _warningHeader = "";
        private string _warningMessage = "";
        private string _footerStatus = string.Empty;
        private string _footerExtendedStatus = string.Empty;
        private string _qualaraEdition = string.Empty;
        private string _databaseDescription = string.Empty;
        /// <summary>
        /// Loaded lazily by onAppearing or VinCodeByUriFired. While it is null, both
        /// request-settings builders return null settings.
        /// </summary>
        private DeviceProperties _devProperties;
        /// <summary>
        /// The last VIN reply. It is cleared at the start of each submit and set by
        /// SetFennozoVRSClient only on success. The result display and getRegistrationData read it
        /// afterwards, so registration data is looked up against the most recent VIN reply.
        /// </summary>
        private IVINReply _vinReply;

        /// <summary>
        /// Static, so every instance shares one logger, and each constructor reassigns it from the
        /// log manager.
        /// </summary>
        static IQualaraLogger _qualaraLogger;
        readonly IQualaraLogManager _qualaraLogManager;
        #endregion
        #region Construction/Destruction
        /// <summary>
        /// Wires the commands, builds the country list sorted by name without CNTR_INVALID, and
        /// picks the initial country. The choice falls back from the last used country to the
        /// configured system country, then to France. It then subscribes to the settings and URI
        /// events and to the ResetView and ScanResultReceived messages.
        /// </summary>
        public VINCodeSelectionViewModel(IPermissionWrapper wrapper)
        {
            _permissionWrapper = wrapper ?? throw new ArgumentNullException("wrapper");
            // canSubmit decides whether this command can run; the VinCode and IsBusy setters call
            // RaiseCanExecuteChanged so the button follows both.
            SubmitCommand = new RelayCommand(async () => await submitVinCode(), canSubmit);
            ItemTappedCommand = new RelayCommand<VRSSelectionItem>(async (arg) => await onItemTapped(arg));
            AppearingCommand = new RelayCommand(onAppearing);
            DisappearingCommand = new RelayCommand(onDisappearing);
            GetRegDataCommand = new RelayCommand<string>(async (arg) => await getRegistrationData(arg));
            ScannerCameraCommand = new RelayCommand(async () => await openScannerCamera());
            OpenVinOcrScannerCommand = new RelayCommand(async () => await OpenOcrCameraVin());
            CancelPopupCommand = new RelayCommand(onCancelPopup);
            ShowScannerCamera = false;
            _vinReply = null;
            VinCountry vinCountry = new VinCountry();

            // The logger must be resolved here, before the first Info call on the next lines.
            _qualaraLogManager = DependencyService.Get<IQualaraLogManager>();
            _qualaraLogger = _qualaraLogManager.GetLog();
            _qualaraLogger.Info("VINCodeSelectionViewModel constructor called.");
            // Sorting before filtering keeps the visible list alphabetical by VinCountryName with
            // the invalid entry already left out.
            var tempVinCodeCountries = vinCountry.VinCountryList.OrderBy(c => c.VinCountryName);
            VinCodeCountries = new List<VinCountry>();
            foreach (var v in tempVinCodeCountries)
            {
                if (v.Country != QUALARACountry.CNTR_INVALID)
                {
                    VinCodeCountries.Add(v);
                }
            }

            // Fallback example: if the stored last-used country is not in the filtered list,
            // FirstOrDefault yields null, so the system country is tried next and then France. If
            // none match, SelectedCountry stays null.
            SelectedCountry = VinCodeCountries.Where(c => c.Country == SystemSettings.Instance.LastUsedVinCodeSelectionCountry).FirstOrDefault();

            if (SelectedCountry == null)
            {
                SelectedCountry = VinCodeCountries.Where(c => c.Country == SystemSettings.Instance.QUALARA_Country).FirstOrDefault();
            }

            if (SelectedCountry == null)
            {
                SelectedCountry = SelectedCountry = VinCodeCountries.Where(c => c.Country == QUALARACountry.CNTR_FRA).FirstOrDefault();
            }

            // Created after the country selection above. The SelectedCountry setter has already
            // called resetVinResults by then, which is why that method checks the list with a
            // null-conditional.
            VehicleRegistrationList = new ObservableCollection<GroupedVRSSelectionItems>();
            QUALARAFunctions.SettingsChanged += QualaraSettingsChanged;
            QUALARAFunctions.ResetOnVinCodeByUriFired();
            QUALARAFunctions.VinCodeByUriFired += VinCodeByUriFired;
            // ResetView clears the VIN and results. ScanResultReceived carries the normalised
            // barcode that openScannerCamera sends from its scan handler.
            MessagingCenter.Subscribe<object>(this, "ResetView", s =>
            {
                resetVinResults();
            });
            MessagingCenter.Subscribe<object, string>(this, "ScanResultReceived", (sender, arg) =>
            {
                // Goes through the setter, so a scan that did not yield 17 characters, sent as an
                // empty string, clears the results, and a valid one enables submit.
                VinCode = arg;
            });
        }
        #endregion
        #region MVVM
        #region Commands
        public RelayCommand SubmitCommand { get; }
        public RelayCommand<VRSSelectionItem> ItemTappedCommand { get; private set; }
        public RelayCommand AppearingCommand { get; private set; }
        public RelayCommand DisappearingCommand { get; private set; }
        public RelayCommand<string> GetRegDataCommand { get; private set; }
        public RelayCommand ScannerCameraCommand { get; private set; }
        public RelayCommand OpenVinOcrScannerCommand { get; }
        public RelayCommand CancelPopupCommand { get; private set; }
        #endregion

        #region Properties

        /// <summary>
        /// The setter acts only on a real change. A blank value clears the footer and list, and
        /// every change re-evaluates the submit command before notifying the view.
        /// </summary>
        public string VinCode
        {
            get { return _vinCode; }
            set
            {
                if (value != _vinCode)
                {
                    _vinCode = value;
                    if (string.IsNullOrWhiteSpace(_vinCode))
                    {
                        // resetVinResults sets VinCode to empty again. For example, clearing "ABC"
                        // stores "" first, so the nested set sees an equal value and returns at
                        // once, and the recursion stops.
                        resetVinResults();
                    }

                    SubmitCommand.RaiseCanExecuteChanged();
                    RaisePropertyChanged("VinCode");
                }
            }
        }

        public ObservableCollection<GroupedVRSSelectionItems> VehicleRegistrationList
        {
            get { return _vehicleRegistrationList; }
            set
            {

                if (value != _vehicleRegistrationList)
                {
                    _vehicleRegistrationList = value;
                    RaisePropertyChanged("VehicleRegistrationList");
                }
            }
        }

        /// <summary>
        /// Raising CanExecuteChanged here keeps submit disabled while a request, OCR read or popup
        /// wait is in progress.
        /// </summary>
        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {

                if (value != _isBusy)
                {
                    _isBusy = value;
                    RaisePropertyChanged("IsBusy");
                    SubmitCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public IList<VinCountry> VinCodeCountries
        {
            get { return _vinCodeCountries; }
            set
            {
                if (value != _vinCodeCountries)
                {
                    _vinCodeCountries = value;
                    RaisePropertyChanged("VinCodeCountries");
                }
            }
        }

        /// <summary>
        /// Changing the country discards the current VIN and results, since the next request sends
        /// the selected country in its settings.
        /// </summary>
        public VinCountry SelectedCountry
        {
            get { return _selectedCountry; }
            set
            {

                if (value != _selectedCountry && value != null)
                {

                    _selectedCountry = value;
                    RaisePropertyChanged("SelectedCountry");
                    // If the VIN was non-empty, this already resets through the VinCode setter.
                    // The explicit resetVinResults below still clears the footer and list when the
                    // VIN was already empty.
                    VinCode = string.Empty;
                    CountryName = _selectedCountry.VinCountryName;
                    resetVinResults();
                }
            }
        }

        public string CountryName
        {
            get { return _countryName; }
            set
            {
                if (value != _countryName)
                {
                    _countryName = value;
                    RaisePropertyChanged("CountryName");
                }
            }
        }

        public bool ShowScannerCamera
        {
            get { return _showScannerCamera; }
            set
            {
                if (value != _showScannerCamera)
                {
                    _showScannerCamera = value;
                    RaisePropertyChanged("ShowScannerCamera");
                }
            }
        }

        /// <summary>
        /// Also acts as the popup-open flag. showWarning and showVehicleResultWarning poll it and
        /// continue only after onCancelPopup sets it to false.
        /// </summary>
        public bool ShowWarning
        {
            get
            {
                return _showWarning;
            }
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
            get
            {
                return _warningHeader;
            }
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
            get
            {
                return _warningMessage;
            }
            set
            {
                if (value != _warningMessage)
                {
                    _warningMessage = value;
                    RaisePropertyChanged("WarningMessage");
                }
            }
        }

        public string FooterStatus
        {
            get
            {
                return _footerStatus;
            }
            set
            {
                if (value != _footerStatus)
                {
                    _footerStatus = value;
                    RaisePropertyChanged("FooterStatus");
                }
            }
        }

        public string FooterExtendedStatus
        {
            get
            {
                return _footerExtendedStatus;
            }
            set
            {
                if (value != _footerExtendedStatus)
                {
                    _footerExtendedStatus = value;
                    RaisePropertyChanged("FooterExtendedStatus");
                }
            }
        }

        public string QualaraEdition
        {
            get
            {
                return _qualaraEdition;
            }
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
            get
            {
                return _databaseDescription;
            }
            set
            {
                if (value != _databaseDescription)
                {
                    _databaseDescription = value;
                    RaisePropertyChanged("DatabaseDescription");
                }
            }
        }

        /// <summary>
        /// True only for a VIN of exactly 17 characters that is not all whitespace, and only while
        /// not busy. For example, 16 characters gives false, and 17 spaces fail IsNullOrWhiteSpace.
        /// </summary>
        private bool canSubmit()
        {
            bool result = false;
            if (!string.IsNullOrWhiteSpace(_vinCode) && _vinCode.Length == 17)
            {
                result = true;
            }
            return result && !IsBusy;
        }


        /// <summary>
        /// Error codes written to the local error variables of the state loops. Any nonzero value
        /// ends the loop before the next state.
        /// </summary>
        private enum Errors
        {
            VINCODESELECTIONVIEWMODEL_SUBMITVINCODE_CREATEVINREQUESTINFO_ERROR = 19001,
            VINCODESELECTIONVIEWMODEL_SHOWVEHICLEREGISTRATIONRESULTS_EMPTY_REPLY = 19002,
            VINCODESELECTIONVIEWMODEL_ONITEMTAPPED_DBVEHICLE_IS_NULL = 19003,
            VINCODESELECTIONVIEWMODEL_GRD_CREATEVRDREQUESTINFO_ERROR = 19004,
            VINCODESELECTIONVIEWMODEL_GRD_RETRIEVEVRD_EXCEPTION = 19005
        };

        #endregion
        #region Commands
        /// <summary>
        /// After camera permission, pushes a ZXing scanner page with its own cancel button. The
        /// result comes back through the ScanResultReceived message, not as a return value. Without
        /// permission, the scanner button is hidden.
        /// </summary>
        private async Task openScannerCamera()
        {
            if (await _permissionWrapper.CheckAndAskPermission(DeviceTypes.Camera))
            {
                // The results are cleared on the main thread because they are bound to the view.
                Device.BeginInvokeOnMainThread(() =>
                {
                    resetVinResults();
                });

                var options = new MobileBarcodeScanningOptions
                {
                    AutoRotate = false,
                };

                var overlay = new ZXingDefaultOverlay
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand
                };

                var cancelButton = new Button()
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    VerticalOptions = LayoutOptions.EndAndExpand,
                    Text = ResourceMobile.CANCEL,
                    TextColor = Color.White,
                    WidthRequest = 215,
                    HeightRequest = 50,
                    CornerRadius = 8,
                    BackgroundColor = UIConstants.FennozoRed,
                    FontSize = UIConstants.DefaultButtonFontSize,
                    Padding = new Thickness(10, 5),
                    Margin = new Thickness(10)
                };
                // ZXingDefaultOverlay is a grid, so this puts the cancel button in column 0, row
                // 2.
                overlay.Children.Add(cancelButton, 0, 2);


                var scanPage = new ZXingScannerPage(options, overlay);
                scanPage.OnScanResult += (result) =>
                {
                    scanPage.IsScanning = false;
                    if (!string.IsNullOrWhiteSpace(result?.Text))
                    {
                        _qualaraLogger.Info($"Barcode ScanResult received: Format: {result.BarcodeFormat}, Text: {result.Text}");

                        string barCode = string.Empty;
                        if (result.Text.Length == 17)
                        {
                            barCode = result.Text;
                        }
                        else if (result.Text.Length == 18 && result.Text.ToUpper()[0] == 'I')
                        {
                            barCode = result.Text.Substring(1);
                        }

                        // The scan callback may run off the UI thread, so the message and the page
                        // pop are marshalled to the main thread.
                        Device.BeginInvokeOnMainThread(async () =>
                        {
                            MessagingCenter.Send<object, string>(this, "ScanResultReceived", barCode);
                            await Application.Current.MainPage.Navigation.PopAsync();
                        });
                    }
                    else
                    {
                        // An empty result is only logged and the scanner page is not popped.
                        _qualaraLogger.Info($"Barcode ScanResult received empty text: Format: {result.BarcodeFormat}");
                    }
                };

                // Stops scanning and pops the page without sending any message, so the current VIN
                // and results stay as they were.
                cancelButton.Clicked += async (sender, e) =>
                {
                    scanPage.IsScanning = false;
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        await Application.Current.MainPage.Navigation.PopAsync();
                    });
                };

                // Returns once the page is pushed, not when a scan completes.
                await Application.Current.MainPage.Navigation.PushAsync(scanPage);
            }
            else
            {
                ShowScannerCamera = false;
            }
        }

        /// <summary>
        /// Needs camera permission and the full app mode; other modes get a warning without
        /// waiting. While OCR runs, IsBusy is true, and it is reset on the no-camera path and after
        /// the read.
        /// </summary>
        private async Task OpenOcrCameraVin()
        {
            DependencyService.Get<IDeviceInfo>();
            if (await _permissionWrapper.CheckAndAskPermission(DeviceTypes.Camera))
            {
                if (QUALARAFunctions.QualaraActivation.SubscriptionInfo.AppMode != AppMode.APPMODE_QUALARA_FULL)
                {
                    string warningMessage = ResourceMobile.MESSAGE_VRS_REQUEST_NO_REG_MATCH_INVALID_SUBSCRIPTION + Environment.NewLine + ResourceMobile.CONTACT_FENNOZO_FOR_SUPPORT;
                    await showWarning(ResourceMobile.MSG_TITLE_WARNING, warningMessage, false);
                }
                else
                {
                    IsBusy = true;
                    // When no camera is found, the method waits for the warning to be dismissed,
                    // clears IsBusy and returns before any reset, so the existing results stay.
                    if (!OCRRequest.IsCameraAvailable)
                    {
                        string warningMessage = ResourceMobile.MSG_OCR_NO_CAMERAS_FOUND;
                        await showWarning(ResourceMobile.MSG_TITLE_WARNING, warningMessage, true);
                        IsBusy = false;
                        return;
                    }

                    Device.BeginInvokeOnMainThread(resetVinResults);
                    // Assigned through the setter, so a blank OCR result also clears the results
                    // before the warning is shown.
                    VinCode = await OCRRequest.GetVinFromOcr();
                    if (string.IsNullOrWhiteSpace(VinCode))
                    {
                        string warningMessage = ResourceMobile.MSG_OCR_NO_CHARACTERS_FOUND + Environment.NewLine + ResourceMobile.MSG_OCR_TRY_AGAIN_OR_MANUAL_INPUT;
                        await showWarning(ResourceMobile.MSG_TITLE_WARNING, warningMessage, true);
                    }
                    IsBusy = false;
                }
            }
            else
            {
                ShowScannerCamera = false;
            }
        }

        /// <summary>
        /// Clears the VIN, both footer texts and the list. The list is cleared in place so the view
        /// keeps the same bound collection, and the null-conditional allows the call during
        /// construction.
        /// </summary>
        private void resetVinResults()
        {
            VinCode = string.Empty;
            FooterStatus = string.Empty;
            FooterExtendedStatus = string.Empty;
            if (VehicleRegistrationList?.Count > 0)
            {
                VehicleRegistrationList.Clear();
            }
        }

        /// <summary>
        /// Clearing ShowWarning also ends any polling loop in showWarning or
        /// showVehicleResultWarning that waits on it.
        /// </summary>
        private void onCancelPopup()
        {
            ShowWarning = false;
        }

        /// <summary>
        /// Three states: check the connection and build the request, call the registration data
        /// service, then open RegisterDataPage with the reply. A nonzero error ends the loop.
        /// Setting STATE to NUM_STATES makes the closing increment exit the loop. IsBusy is set on
        /// entry and cleared on each path.
        /// </summary>
        private async Task getRegistrationData(string regId)
        {
            VrdDataRequestInfo VrdDataRequestInfo = null;
            string vehicledescription = string.Empty;
            IVrdDataReply VrdDataReply = null;
            string serverPortAddress = string.Empty;
            string vrsUsername = string.Empty;
            string vrsPassword = string.Empty;
            bool viaQUALARAGateway = false;
            IsBusy = true;

            _qualaraLogger.Info("getRegistrationData called");
            int STATE = 1;
            int error = 0;
            const int NUM_STATES = 3;

            while (STATE <= NUM_STATES && error == 0)
            {
                switch (STATE)
                {
                    case 1:
                        // The warning is shown on the main thread without waiting. STATE becomes 3
                        // here and the increment makes it 4, so no later state runs.
                        if (QUALARAFunctions.InternetAvailable == InternetAvailability.UNAVAILABLE)
                        {
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                IsBusy = false;
                                string warningMessage = ResourceMobile.NO_INTERNET_CONNECTION + Environment.NewLine +
                                                        ResourceMobile.INTERNET_CONNECTION_IS_REQUIRED + Environment.NewLine +
                                                        ResourceMobile.ESTABLISH_INTERNET_CONNECTION;

                                await showWarning(ResourceMobile.NO_CONNCECTION, warningMessage, false);
                            });
                            STATE = NUM_STATES;
                        }
                        else
                        {
                            try
                            {
                                // A failure here is logged with its inner exception and stops the
                                // loop with code 19004.
                                VrdDataRequestInfo = createVrdRequestInfo(regId);
                            }
                            catch (Exception e)
                            {
                                LogException(e);
                                error = (int)Errors.VINCODESELECTIONVIEWMODEL_GRD_CREATEVRDREQUESTINFO_ERROR;
                                IsBusy = false;
                            }
                        }
                        break;
                    case 2:
                        viaQUALARAGateway = SystemSettings.Instance.UseQualaraGateway;
                        if (viaQUALARAGateway)
                        {
                            serverPortAddress = $"{SystemSettings.Instance.QualaraGatewayBaseAddress}:{SystemSettings.Instance.QualaraGatewayPort}";
                            vrsUsername = SystemSettings.Instance.QualaraGatewayUsername;
                            vrsPassword = SystemSettings.Instance.QualaraGatewayPassword;
                        }
                        else
                        {
                            serverPortAddress = $"{SystemSettings.Instance.VrsServiceBaseAddress}:{SystemSettings.Instance.VrsServicePort}";
                            vrsUsername = "vrs-user";
                            vrsPassword = "<VRS_PASSWORD>";
                        }
                        try
                        {
                            // ConfigureAwait(false) lets the continuation run off the UI thread,
                            // which is why IsBusy is cleared and the page is pushed through
                            // BeginInvokeOnMainThread.
                            VrdDataReply = await new FennozoVRSClientBuilder()
                                                 .ConnectViaQUALARAGateway(viaQUALARAGateway)
                                                 .SetBypassSystemProxy(SystemSettings.Instance.BypassSystemProxy)
                                                 .SetVRSServer(serverPortAddress, vrsUsername, vrsPassword)
                                                 .Build()
                                                 .RegistrationData
                                                 .RetrieveRegistrationDataAsync(VrdDataRequestInfo)
                                                 .ConfigureAwait(false);
                        }
                        catch (VehicleRegistrationServiceException e)
                        {
                            // Either exception type ends the loop with code 19005. The service
                            // exception also logs its HTTP status.
                            error = (int)Errors.VINCODESELECTIONVIEWMODEL_GRD_RETRIEVEVRD_EXCEPTION;
                            LogException(e);
                            _qualaraLogger.Error($"HTTP: {e.HttpStatusCode} Message: {e.Message}");
                        }
                        catch (Exception e)
                        {
                            error = (int)Errors.VINCODESELECTIONVIEWMODEL_GRD_RETRIEVEVRD_EXCEPTION;
                            LogException(e);
                        }
                        finally
                        {
                            // Runs on success and on failure alike, so IsBusy is always cleared
                            // after the call.
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                IsBusy = false;
                            });
                        }

                        break;
                    case 3:
                        // An empty or missing result skips navigation and ends the loop without
                        // any message to the user.
                        if (VrdDataReply != null && VrdDataReply.VrdDataInfo != null && !string.IsNullOrWhiteSpace(VrdDataReply.VrdDataInfo.VrdResult))
                        {
                            // The description depends on the country. NLD and POL take the result
                            // whose RegistrationId equals regId, FRA takes the first result, and
                            // any other country keeps an empty description. All of these read
                            // _vinReply from the preceding VIN submit.
                            switch (SelectedCountry.Country)
                            {
                                case QUALARACountry.CNTR_NLD:
                                case QUALARACountry.CNTR_POL:
                                    vehicledescription = _vinReply.VINInfo.Results.Where(x => x.RegistrationId == regId)
                                                                                  .Select(v => v.RegistrationDescription)
                                                                                  .FirstOrDefault();
                                    break;
                                case QUALARACountry.CNTR_FRA:
                                    vehicledescription = _vinReply.VINInfo.Results[0].RegistrationDescription;
                                    break;
                            }
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                // The message is sent only after the push completes. It carries
                                // the description, the current VIN as the registration and the raw
                                // reply.
                                await Application.Current.MainPage.Navigation.PushAsync(new RegisterDataPage());
                                MessengerInstance.Send(new GenericMessage<VrdDataMessage>(new VrdDataMessage() { VehicleDescription = vehicledescription, VehicleRegistration = this.VinCode, VrdDataReply = VrdDataReply }));
                            });
                        }
                        else
                        {
                            STATE = NUM_STATES;
                        }
                        break;
                }
                STATE++;
            }
        }

        /// <summary>
        /// Combines the request settings with a request for the given registration id at VRD
        /// version "1.0". The settings are null if device properties have not been loaded.
        /// </summary>
        private VrdDataRequestInfo createVrdRequestInfo(string regId)
        {
            VehicleRequestSettings requestSettings = createVrdRequestSettings();

            VrdRequestInfo vrdRequestInfo = new VrdRequestInfoBuilder()
                                                .SetRegistrationId(regId)
                                                .SetVrdVersion("1.0")
                                                .Build();

            // Build the VRDDataRequestinfo
            return new VrdDataRequestInfoBuilder()
                       .SetVrdRequestInfo(vrdRequestInfo)
                       .SetVrdRequestSettings(requestSettings)
                       .Build();
        }

        /// <summary>
        /// Collects the selected country, language, database version, device properties,
        /// subscription device ID and platform. It returns null when _devProperties is not yet
        /// loaded.
        /// </summary>
        private VehicleRequestSettings createVrdRequestSettings()
        {
            VehicleRequestSettings requestSettings = null;
            if (_devProperties != null)
            {
                // Build the VehicleRequestSettings expand builder with all info for the upcoming vin and regno code requests
                requestSettings = new VehicleRequestSettingsDefaultBuilder()
                                        .SetCountry((int)SelectedCountry.Country)
                                        .SetQUALARALanguage((int)SystemSettings.Instance.QUALARA_Language)
                                        .SetDatabaseVersion(QUALARAFunctions.DBVersion)
                                        .SetSofwareVersion(_devProperties.SoftwareVersion)
                                        .SetIdentificationCode(QUALARAFunctions.QualaraActivation.SubscriptionInfo.DeviceID)
                                        .SetDevice(_devProperties.DeviceName)
                                        .SetOSVersion(Device.RuntimePlatform)
                                        .Build();
            }
            return requestSettings;
        }

        /// <summary>
        /// async void because it is an event handler. It loads device properties first, so the
        /// request settings are not null when it submits. Country and number come from
        /// QUALARAFunctions.registrationInfoMessage, which is cleared before the submit starts.
        /// </summary>
        private async void VinCodeByUriFired(object sender, EventArgs e)
        {
            if (_devProperties == null)
            {
                _devProperties = QUALARAFunctions.GetDeviceProperties();
            }

            SelectedCountry = VinCodeCountries.Where(c => c.Country == QUALARAFunctions.registrationInfoMessage.regCountry).SingleOrDefault();

            if (SelectedCountry != null)
            {
                VinCode = QUALARAFunctions.registrationInfoMessage.regNr;
                QUALARAFunctions.registrationInfoMessage.Clear();
                // Submitting directly skips canSubmit, so the VIN length and the busy state are
                // not checked on this path.
                await submitVinCode();
            }
        }

        /// <summary>
        /// Shows the scanner button only on Android, iOS and UWP. It loads device properties once
        /// and refreshes the edition and database texts on every appearance.
        /// </summary>
        private void onAppearing()
        {
            switch (Device.RuntimePlatform)
            {
                case Device.Android:
                    ShowScannerCamera = true;
                    break;
                case Device.iOS:
                    ShowScannerCamera = true;
                    break;
                case Device.UWP:
                    ShowScannerCamera = true;
                    break;
                default:
                    ShowScannerCamera = false;
                    break;
            }

            if (_devProperties == null)
            {
                _devProperties = QUALARAFunctions.GetDeviceProperties();
            }

            QualaraEdition = QUALARAFunctions.CreateQualaraEditionText();
            DatabaseDescription = QUALARAFunctions.CreateDatabaseDescriptionText();
        }

        /// <summary>
        /// Stores the selected country so that the next constructor selects it first. On non-phone
        /// idioms an open popup is also closed.
        /// </summary>
        private void onDisappearing()
        {
            if (Device.Idiom != TargetIdiom.Phone)
            {
                onCancelPopup();
            }

            SystemSettings.Instance.LastUsedVinCodeSelectionCountry = _selectedCountry.Country;
        }

        #endregion

        /// <summary>
        /// Its only effect is to remove an entry whose country is CNTR_INVALID from
        /// VinCodeCountries, and it does so only when the configured system country is valid.
        /// </summary>
        private void QualaraSettingsChanged(object sender, EventArgs e)
        {
            var currentCountry = SelectedCountry.Country;

            if (SystemSettings.Instance.QUALARA_Country != QUALARACountry.CNTR_INVALID || VinCodeCountries.Where(lpc => lpc.Country == QUALARACountry.CNTR_INVALID).Count() > 0)
            {
                if (SystemSettings.Instance.QUALARA_Country != QUALARACountry.CNTR_INVALID)
                {
                    if (VinCodeCountries.Where(lpc => lpc.Country == QUALARACountry.CNTR_INVALID).Count() > 0)
                    {
                        var countryToRemove = VinCodeCountries.Where(vcc => vcc.Country == QUALARACountry.CNTR_INVALID).ToList().SingleOrDefault();
                        if (countryToRemove != null)
                        {
                            VinCodeCountries.Remove(countryToRemove);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// IsBusy is set, the footer and list are cleared, and then three states run: check the
        /// connection and build the request, send it, then branch on the reply status. Each outcome
        /// shows its result or warning and then clears IsBusy. Outcomes that wait for a popup clear
        /// it only after dismissal.
        /// </summary>
        private async Task submitVinCode()
        {
            IsBusy = true;
            FooterStatus = string.Empty;
            FooterExtendedStatus = string.Empty;
            VehicleRegistrationList.Clear();
            string serverPortAddress = string.Empty;
            string vrsUsername = string.Empty;
            string vrsPassword = string.Empty;
            FennozoVRSClient fennozoVRSClient = null;
            VehicleRequestInfo requestInfo = null;
            string extStatusDesc = string.Empty;
            bool viaQUALARAGateway = false;

            // Build up the needed objects
            int STATE = 1;
            int error = 0;
            const int NUM_STATES = 3;

            while (STATE <= NUM_STATES && error == 0)
            {
                switch (STATE)
                {
                    case 1:
                        if (QUALARAFunctions.InternetAvailable == InternetAvailability.UNAVAILABLE)
                        {
                            // awaitResult is true, so IsBusy stays set and submit stays disabled
                            // until the user closes the popup.
                            await showWarning
                                (ResourceMobile.NO_CONNCECTION,
                                 ResourceMobile.NO_INTERNET_CONNECTION + Environment.NewLine +
                                 ResourceMobile.INTERNET_CONNECTION_IS_REQUIRED + Environment.NewLine +
                                 ResourceMobile.ESTABLISH_INTERNET_CONNECTION, true);
                            IsBusy = false;
                            STATE = NUM_STATES;
                        }
                        else
                        {
                            try
                            {
                                // Cleared first so that a failed request leaves it null, which
                                // state 3 treats as a failure instead of showing a reply for an
                                // earlier VIN.
                                _vinReply = null;
                                // Build the VehicleRequestInfo
                                requestInfo = createVinCodeRequestInfo();
                            }
                            catch (Exception e)
                            {
                                // Logged with the exception message and the loop stops with code
                                // 19001 before any request is sent.
                                error = (int)Errors.VINCODESELECTIONVIEWMODEL_SUBMITVINCODE_CREATEVINREQUESTINFO_ERROR;
                                IsBusy = false;
                                _qualaraLogger.Error(e, e.Message);
                            }
                        }
                        break;
                    case 2:
                        viaQUALARAGateway = SystemSettings.Instance.UseQualaraGateway;
                        if (SystemSettings.Instance.UseQualaraGateway)
                        {
                            serverPortAddress = $"{SystemSettings.Instance.QualaraGatewayBaseAddress}:{SystemSettings.Instance.QualaraGatewayPort}";
                            vrsUsername = SystemSettings.Instance.QualaraGatewayUsername;
                            vrsPassword = SystemSettings.Instance.QualaraGatewayPassword;
                        }
                        else
                        {

                            serverPortAddress = $"{SystemSettings.Instance.VrsServiceBaseAddress}:{SystemSettings.Instance.VrsServicePort}";
                            vrsUsername = "vrs-user";
                            vrsPassword = "<VRS_PASSWORD>";
                        }

                        // On success, the description is returned unchanged and _vinReply is set.
                        // On failure, _vinReply stays null and the returned text holds the error
                        // details shown in the final state.
                        extStatusDesc = await SetFennozoVRSClient(fennozoVRSClient, requestInfo, serverPortAddress, vrsUsername, vrsPassword, extStatusDesc, viaQUALARAGateway); 
                        break;
                    case 3:
                        if (_vinReply != null)
                        {
                            // The numeric status code is read as a BasicStatus to choose between
                            // the match, no-match and other branches.
                            switch ((BasicStatus)_vinReply.VINInfo.RequestStatus.StatusCode)
                            {
                                case BasicStatus.RegistrationMatch:
                                    error = await OnRegistrationMatch(_vinReply, extStatusDesc, error);
                                    break;
                                case BasicStatus.NoRegistrationMatch:
                                    // The reason text is derived from the request status, the VIN
                                    // request type, the selected country and the extended status
                                    // code. It is shown and awaited before IsBusy is cleared.
                                    extStatusDesc = VRSFunctions.GetNoRegistrationReason(_vinReply.VINInfo.RequestStatus, VRSRequestType.VinCodeRequest, SelectedCountry.Country, _vinReply.VINInfo.RequestStatus.StatusCodeExt);
                                    Device.BeginInvokeOnMainThread(async () =>
                                    {
                                        await showWarning(ResourceMobile.MESSAGE_VRS_REQUEST_WARNING, extStatusDesc, true);
                                        IsBusy = false;
                                    });
                                    break;
                                default:
                                    // For other statuses, any text already in extStatusDesc is
                                    // shown. If it is blank, a generic service error followed by
                                    // an unknown-failure line is shown instead.
                                    Device.BeginInvokeOnMainThread(async () =>
                                    {
                                        await showWarning(ResourceMobile.MESSAGE_VRS_REQUEST_WARNING,
                                                          !string.IsNullOrWhiteSpace(extStatusDesc)
                                                          ? extStatusDesc
                                                          : ResourceMobile.MESSAGE_VRS_REQUEST_SERVICE_ERROR
                                                            + Environment.NewLine
                                                            + ResourceMobile.UNKNOWN_FAILURE, true);
                                        IsBusy = false;
                                    });
                                    break;
                            }
                        }
                        else
                        {
                            // No reply means the request threw. extStatusDesc then holds the error
                            // text built in SetFennozoVRSClient.
                            Device.BeginInvokeOnMainThread(async () =>
                                {
                                    await showWarning(ResourceMobile.REQUEST_FAILED,
                                                      extStatusDesc, true);
                                    IsBusy = false;
                                });
                        }

                        break;
                }
                STATE++;
            }
        }
        #region VRS / VIN Code Requests

        /// <summary>
        /// Builds the client from the settings and the given server, sends the VIN request and
        /// stores the reply in _vinReply. On an exception, it returns error text in place of
        /// extStatusDesc; on success, it returns the text it was given.
        /// </summary>
        private async Task<string> SetFennozoVRSClient(FennozoVRSClient fennozoVRSClient, VehicleRequestInfo requestInfo, string vrsServer, string vrsUserName, string vrsPassword, string extStatusDesc, bool viaQUALARAGateway)
        {
            try
            {
                // Submit the VRSRequest
                fennozoVRSClient = new FennozoVRSClientBuilder()
                                        .ConnectViaQUALARAGateway(viaQUALARAGateway)
                                        .SetBypassSystemProxy(SystemSettings.Instance.BypassSystemProxy)
                                        .SetVRSServer(vrsServer, vrsUserName, vrsPassword)
                                        .Build();
                // ConfigureAwait(false) lets submitVinCode continue off the UI thread, so its
                // state 3 marshals popups and IsBusy changes to the main thread.
                IVINReply vinReply = await fennozoVRSClient.VIN.RequestVIN(requestInfo).ConfigureAwait(false);
                _vinReply = vinReply;
            }
            catch (VehicleRegistrationServiceException e)
            {
                LogException(e);
                _qualaraLogger.Error($"HTTP: {e.HttpStatusCode} Message: {e.Message}");
                // Example of the resulting text: the service-error line, then "HTTP: 503", then
                // the exception-info label and a colon, then the exception message, each on its
                // own line.
                extStatusDesc = $"{ResourceMobile.MESSAGE_VRS_REQUEST_SERVICE_ERROR}{Environment.NewLine}HTTP: {e.HttpStatusCode}{Environment.NewLine}{ResourceMobile.EXCEPTION_INFO}:{Environment.NewLine}{e.Message}";
            }
            catch (Exception e)
            {
                LogException(e);
                extStatusDesc = ResourceMobile.MESSAGE_VRS_REQUEST_SERVICE_ERROR + Environment.NewLine +
                                ResourceMobile.EXCEPTION_INFO + ":" + Environment.NewLine +
                                e.Message;
            }

            return extStatusDesc;
        }

        /// <summary>
        /// The parameter has the same name as the field and hides it inside this method.
        /// submitVinCode passes the field itself, so both refer to the same reply.
        /// </summary>
        private async Task<int> OnRegistrationMatch(IVINReply _vinReply, string extStatusDesc, int error)
        {
            // Outcomes: one registration with at least one QUALARA match shows the list. One
            // registration without a match shows a warning with the reason and its description.
            // More than one registration always shows the list.
            if (_vinReply.VINInfo.RegistrationQuantity == 1)
            {
                // Got 1 registration, check for QUALARA matches
                if (_vinReply.VINInfo.Results[0].QUALARAQuantity >= 1)
                {
                    // So got some QUALARA Match(es), show them
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                    error = await showVehicleRegistrationResults();
                        IsBusy = false;
                    });
                }
                else
                {
                    // Got a registration with no QUALARA match - show it
                    if (_vinReply.VINInfo.Results != null)
                    {
                        foreach (var result in _vinReply.VINInfo.Results)
                        {
                            await showVehicleResultWarning(result);
                        }
                    }

                    // The final message is the no-match reason, a blank line, then the labelled
                    // registration description of the first result.
                    string registerInfo = ResourceMobile.MESSAGE_VRS_REQUEST_NO_QUALARA_MATCH_REGISTRATION_DESCRIPTION + ":" + Environment.NewLine +
                                          _vinReply.VINInfo.Results[0].RegistrationDescription;
                    extStatusDesc = VRSFunctions.GetNoQualaraReason(_vinReply.VINInfo.Results[0].QUALARAStatus);
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        string warningMessage = extStatusDesc + Environment.NewLine + Environment.NewLine + registerInfo;
                        await showWarning(ResourceMobile.MESSAGE_VRS_REQUEST_WARNING, warningMessage, true);
                        IsBusy = false;
                    });
                }
            }
            else
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    error = await showVehicleRegistrationResults();
                    IsBusy = false;
                });
            }
            return error;
        }

        /// <summary>
        /// Four states: set the footer for multiple registrations and enable status in group
        /// headers, build one group per result, publish the list, then show each result's warning
        /// in turn. If the reply or its info is missing, the loop stops with code 19002 and the
        /// list is left unchanged.
        /// </summary>
        private async Task<int> showVehicleRegistrationResults()
        {
            var groupedResults = new ObservableCollection<GroupedVRSSelectionItems>();
            bool includeStatusInGroupHeader = false;

            int STATE = 1;
            int error = 0;
            const int NUM_STATES = 4;

            while (STATE <= NUM_STATES && error == 0)
            {
                switch (STATE)
                {
                    case 1:
                        if (_vinReply != null && _vinReply.VINInfo != null)
                        {
                            if (_vinReply.VINInfo.RegistrationQuantity > 1)
                            {
                                // For example, with 3 registrations the footer reads the
                                // multiple-vehicles label followed by " (3)".
                                FooterStatus = $"{ResourceMobile.STATUS_VRS_REQUEST_MULTIPLE_VEHICLES_REGISTERED} ({_vinReply.VINInfo.RegistrationQuantity})";
                                includeStatusInGroupHeader = true;
                            }
                            else
                            {
                                VehicleResult result = _vinReply.VINInfo.Results[0];
                                includeStatusInGroupHeader = true;
                            }
                        }
                        else
                        {
                            error = (int)Errors.VINCODESELECTIONVIEWMODEL_SHOWVEHICLEREGISTRATIONRESULTS_EMPTY_REPLY;
                        }
                        break;
                    case 2:
                        // A null group ends this foreach. Groups already added are kept and the
                        // later states still run.
                        foreach (var result in _vinReply.VINInfo.Results)
                        {
                            var groupedResult = await getGroupedVRSSelectionItems(result, includeStatusInGroupHeader);
                            if (groupedResult == null)
                            {
                                break;
                            }

                            // Add to grouped list
                            groupedResults.Add(groupedResult);
                        }
                        break;
                    case 3:
                        // Update the observable list for list view.
                        VehicleRegistrationList = groupedResults;
                        break;
                    case 4:
                        // Show any warnings for each VehicleResult
                        foreach (var result in _vinReply.VINInfo.Results)
                        {
                            // Each warning waits for the user to close it before the next result
                            // is checked.
                            await showVehicleResultWarning(result);
                        }
                        break;
                }
                STATE++;
            }
            return error;
        }

        /// <summary>
        /// The warning text comes from VRSFunctions. When there are several registrations, the
        /// registration description is put first so the user can tell which vehicle it belongs to.
        /// Unlike showWarning, it does not first check whether a popup is already open.
        /// </summary>
        private async Task showVehicleResultWarning(VehicleResult vehicleResult)
        {
            string warningMessage = VRSFunctions.GetVehicleResultWarning(vehicleResult);
            if (!string.IsNullOrWhiteSpace(warningMessage))
            {
                WarningHeader = ResourceMobile.MESSAGE_VRS_REQUEST_WARNING;
                if (_vinReply.VINInfo.RegistrationQuantity > 1)
                {
                    WarningMessage = vehicleResult.RegistrationDescription + Environment.NewLine + Environment.NewLine + warningMessage;
                }
                else
                {
                    WarningMessage = warningMessage;
                }

                ShowWarning = true;

                // Polls every 100 milliseconds until onCancelPopup clears ShowWarning.
                while (ShowWarning)
                {
                    await Task.Delay(100);
                }
            }
        }

        /// <summary>
        /// Does nothing when the message is blank or a popup is already open, so the first warning
        /// stays on screen. With awaitResult false, it returns as soon as the popup is raised.
        /// </summary>
        private async Task showWarning(string warningTitle, string warningMessage, bool awaitResult)
        {
            if (!string.IsNullOrWhiteSpace(warningMessage) && !ShowWarning)
            {
                WarningHeader = warningTitle;
                WarningMessage = warningMessage;

                ShowWarning = true;

                if (awaitResult)
                {
                    while (ShowWarning)
                    {
                        await Task.Delay(100);
                    }
                }
            }
        }

        /// <summary>
        /// Subscription info is loaded fresh from the XML store on every call. Four states build
        /// the header and status, create the group, check region-specific descriptions, and then
        /// add one item per local match, or a single placeholder item when there is none. A nonzero
        /// code from the region check returns the group without items.
        /// </summary>
        private async Task<GroupedVRSSelectionItems> getGroupedVRSSelectionItems(VehicleResult vehicleResult, bool includeStatusInGroupHeader)
        {
            string groupHeader = string.Empty;
            string weightInKg = string.Empty;
            GroupedVRSSelectionItems vehicleRegistration = null;
            string groupedStatus = string.Empty;
            string groupedExtendedStatus = string.Empty;

            ICRSDataAccessFactory qualaraFactory = null;
            ILocalQUALARADataAccess qualaraDB = null;

            Activation currentActivation = QUALARAFunctions.InitialiseActivationObject(ActivationInformationStoreType.XML);
            // A nonzero code here is only logged. The same variable is reset to 0 before the state
            // loop starts.
            int error = await currentActivation.LoadSubscriptionInfo();
            if (error != 0)
            {
                _qualaraLogger.Error($"{nameof(getGroupedVRSSelectionItems)}: {nameof(currentActivation.LoadSubscriptionInfo)} returned errorcode: {error}");
            }

            qualaraFactory = new QUALARADataAccessFactory();
            qualaraDB = qualaraFactory.Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;

            int STATE = 1;
            error = 0;
            const int NUM_STATES = 4;

            while (STATE <= NUM_STATES && error == 0)
            {
                switch (STATE)
                {
                    case 1:
                        groupHeader = vehicleResult.RegistrationDescription;

                        if (includeStatusInGroupHeader)
                        {
                            // The group status is set only when the result's QUALARA status has a
                            // non-empty extended description; otherwise it stays empty.
                            if (vehicleResult.QUALARAStatus != null && !string.IsNullOrEmpty(vehicleResult.QUALARAStatus.StatusCodeDescExt))
                            {
                                groupedStatus = vehicleResult.QUALARAStatus.StatusCodeDescExt;
                            }
                            groupedExtendedStatus = VRSFunctions.GetExtendedStatusFromResultInfoTable(vehicleResult.ResultInfoTable);
                        }
                        break;
                    case 2:
                        // Initialise the selection list
                        vehicleRegistration = new GroupedVRSSelectionItems()
                        {
                            LongHeader = groupHeader,
                            ShortHeader = groupHeader.IndexOf(",") > 0 ? groupHeader.Substring(0, groupHeader.IndexOf(",")) : groupHeader,
                            GroupedStatus = groupedStatus,
                            GroupedExtendedStatus = groupedExtendedStatus
                        };
                        // Example of the short header: "VW Golf, 1.4 TSI" becomes "VW Golf". A
                        // header without a comma, or with a comma at index 0, is kept whole.
                        break;
                    case 3:
                        // Check if we have the region specific descriptions in our local database
                        error = await VRSFunctions.CheckDescriptionWithRegions(vehicleResult.QUALARAResults);
                        break;
                    case 4:
                        // The weight text is set only for a positive value; for example, 1350
                        // becomes "1350 kg", while null or 0 leaves it empty.
                        if (vehicleResult.QUALARAQuantity > 0)
                        {
                            if (vehicleResult.VehicleProperties != null)
                            {
                                if (vehicleResult.VehicleProperties.WeightInKg != null)
                                {
                                    var weightInKilos = vehicleResult.VehicleProperties.WeightInKg.GetValueOrDefault();
                                    if (weightInKilos > 0)
                                    {
                                        weightInKg = $"{weightInKilos} kg";
                                    }
                                }
                            }

                            currentActivation.SubscriptionInfo.InLiteEdition();

                            // Get the lang abbreviation.
                            string lng_abbr = Utils.GetCompatibleLanguageAbbreviation();

                            // Open the database for working
                            qualaraDB.Initialise(QUALARAFunctions.DBPath, lng_abbr);

                            foreach (var qualaraMatch in vehicleResult.QUALARAResults)
                            {
                                Fennozo.Globals.Enums.VehicleType qualaraVehicleType = await qualaraDB.GetDBVehicleType(qualaraMatch.RecId);
                                // In the full edition, every match is included. In the lite
                                // edition, only cars are included; for example, a van match gets
                                // IsIncludedInLicense false, and tapping it shows the licence
                                // warning.
                                bool inLicence = !currentActivation.SubscriptionInfo.InLiteEdition() || qualaraVehicleType == VehicleType.VEHICLE_TYPE_CAR;

                                // The fuel type is supplied as a delegate that captures this
                                // vehicleResult, so it is worked out from its ResultInfoTable only
                                // when called.
                                VRSSelectionItem item = new VRSSelectionItem(() => VRSFunctions.GetFuelType(vehicleResult.ResultInfoTable))
                                {
                                    ItemObject = qualaraMatch,
                                    ItemDescription = qualaraMatch.Description,
                                    ItemDetails = $"ID: {qualaraMatch.RecId} | {qualaraMatch.QUALARAFileName} | v{qualaraMatch.QUALARAFileVersion}",
                                    RegNr = VinCode,
                                    WeightInKg = weightInKg,
                                    IsIncludedInLicense = inLicence
                                };
                                vehicleRegistration.Add(item);
                            }
                        }
                        else
                        {
                            // When there is no QUALARA match, a placeholder item carries the status
                            // text as its ItemObject, so tapping it shows that text. It is marked
                            // as included in the licence so that the tap gets past the licence
                            // check.
                            VRSSelectionItem item = new VRSSelectionItem()
                            {
                                ItemObject = groupedStatus,
                                ItemDescription = ResourceMobile.MESSAGE_VRS_REQUEST_NO_QUALARA_MATCH_DUMMY_RESULT,
                                IsIncludedInLicense = true
                            };
                            vehicleRegistration.Add(item);
                        }
                        break;
                }
                STATE++;
            }
            return vehicleRegistration;
        }

        /// <summary>
        /// Exceptions from the builders propagate to state 1 of submitVinCode, which turns them
        /// into code 19001.
        /// </summary>
        private VehicleRequestInfo createVinCodeRequestInfo()
        {
            VehicleRequestSettings requestSettings = createVehicleRequestSettings();

            RegistrationInfo vehicleRegInfo = createVinVehicleRegistrationInfo();

            // Build the VehicleRequestInfo
            return new VINVehicleRequestInfoBuilder()
                       .SetVehicleRegistrationInfo(vehicleRegInfo)
                       .SetVehicleRequestSettings(requestSettings)
                       .Build();
        }

        private RegistrationInfo createVinVehicleRegistrationInfo()
        {
            return new VINRegistrationInfoBuilder()
                       .SetVehicleRegistration(VinCode)
                       .Build();
        }

        /// <summary>
        /// Sets the same fields as createVrdRequestSettings and also returns null until device
        /// properties are loaded.
        /// </summary>
        private VehicleRequestSettings createVehicleRequestSettings()
        {
            VehicleRequestSettings requestSettings = null;
            if (_devProperties != null)
            {
                // Build the VehicleRequestSettings expand builder with all info for the upcoming vin and regno code requests
                requestSettings = new VehicleRequestSettingsDefaultBuilder()
                                    .SetCountry((int)SelectedCountry.Country)
                                    .SetQUALARALanguage((int)SystemSettings.Instance.QUALARA_Language)
                                    .SetDatabaseVersion(QUALARAFunctions.DBVersion)
                                    .SetSofwareVersion(_devProperties.SoftwareVersion)
                                    .SetIdentificationCode(QUALARAFunctions.QualaraActivation.SubscriptionInfo.DeviceID)
                                    .SetDevice(_devProperties.DeviceName)
                                    .SetOSVersion(Device.RuntimePlatform)
                                    .Build();
            }
            return requestSettings;
        }

        /// <summary>
        /// The tap handling runs in this order: a null tap, the licence, the type of ItemObject,
        /// the in-memory shortcut, a record check, and then a full load into QUALARAVehicle
        /// followed by the graphic page.
        /// </summary>
        private async Task onItemTapped(VRSSelectionItem tappedItem)
        {
            if (tappedItem == null)
            {
                return;
            }

            ILocalQUALARADataAccess qualaraDB;

            string lng_abbr = string.Empty;
            QUALARAResult qualaraResult = null;
            VehicleRegistrationInfo vehicleRegistrationInfo = null;

            // Checked before the database is touched, so a lite-edition item that is not a car
            // stops here with a warning.
            if (!tappedItem.IsIncludedInLicense)
            {
                string warningMessage = ResourceMobile.VEHICLE_UNAVAILABLE_IN_CURRENT_LICENSE;
                await showWarning(ResourceMobile.MESSAGE_VRS_REQUEST_WARNING, warningMessage, false);
                return;
            }

            // Open the db
            ICRSDataAccessFactory qualaraFactory = new QUALARADataAccessFactory();
            qualaraDB = qualaraFactory.Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;

            if (tappedItem.ItemObject == null)
            {
                return;
            }

            // The exact runtime type of ItemObject decides what a tap does. A string is shown as a
            // warning. A QUALARAResult opens the vehicle. Anything else, including a subclass, is
            // ignored.
            if (tappedItem.ItemObject.GetType() == typeof(string))
            {
                string warningMessage = tappedItem.ItemObject as string;

                await showWarning(ResourceMobile.MESSAGE_VRS_REQUEST_WARNING, warningMessage, false);
                return;
            }
            else if (tappedItem.ItemObject.GetType() == typeof(QUALARAResult))
            {
                try
                {
                    qualaraResult = tappedItem.ItemObject as QUALARAResult;

                    // Get the lang abbreviation.
                    lng_abbr = Utils.GetCompatibleLanguageAbbreviation();

                    qualaraDB.Initialise(QUALARAFunctions.DBPath, lng_abbr);

                    // The item's fuel-type delegate is handed on, so the fuel type is still worked
                    // out only on demand.
                    vehicleRegistrationInfo = new VehicleRegistrationInfo(tappedItem.GetFuelType)
                    {
                        RegNr = tappedItem.RegNr,
                        WeightInKg = tappedItem.WeightInKg
                    };
                }
                catch (Exception e)
                {
                    _qualaraLogger.Error(e, e.Message);
                }
            }
            else
            {
                return;
            }

            // If the same record and the same registration number are already held in QUALARAVehicle,
            // the page is opened without reloading them from the database.
            if (QUALARAVehicle.Instance != null
                && QUALARAVehicle.Instance.VehicleModelYear != null
                && qualaraResult.RecId == QUALARAVehicle.Instance.VehicleModelYear.ModelRecID
                && QUALARAVehicle.Instance.VehicleRegInfo != null
                && vehicleRegistrationInfo.RegNr == QUALARAVehicle.Instance.VehicleRegInfo.RegNr
                )
            {
                // Vehicle QUALARA result has already been loaded in memory. Refresh not required.
                await Application.Current.MainPage.Navigation.PushAsync(new VehicleGraphicPage());
                return;
            }

            // A record id that is not in the local database shows a no-match warning instead of
            // opening the vehicle.
            if (await qualaraDB.CheckRecID(qualaraResult.RecId))
            {
                // Build the vehicle info model.
                Vehicle vehicle = await QUALARAFunctions.GetQualaraVehicleInfo(qualaraResult.RecId, lng_abbr);

                if (vehicle != null)
                {
                    // Copies each part of the loaded vehicle into the shared instance. The
                    // registration info is stored as well, so the next tap on the same record and
                    // number takes the in-memory shortcut above.
                    QUALARAVehicle.Instance.VehicleRegion = vehicle.VehicleRegion;
                    QUALARAVehicle.Instance.VehicleType = vehicle.VehicleType;
                    QUALARAVehicle.Instance.VehicleMake = vehicle.VehicleMake;
                    QUALARAVehicle.Instance.VehicleModel = vehicle.VehicleModel;
                    QUALARAVehicle.Instance.VehicleModelInfo = vehicle.VehicleModelInfo;
                    QUALARAVehicle.Instance.VehicleExtraModelInfo = vehicle.VehicleExtraModelInfo;
                    QUALARAVehicle.Instance.VehicleBodyStyle = vehicle.VehicleBodyStyle;
                    QUALARAVehicle.Instance.VehicleBodyStyleInfo = vehicle.VehicleBodyStyleInfo;
                    QUALARAVehicle.Instance.VehicleRooftopType = vehicle.VehicleRooftopType;
                    QUALARAVehicle.Instance.VehicleModelYear = vehicle.VehicleModelYear;
                    QUALARAVehicle.Instance.VehicleGraphic = vehicle.VehicleGraphic;
                    QUALARAVehicle.Instance.VehicleLanguageCode = lng_abbr;
                    QUALARAVehicle.Instance.VehicleRegInfo = vehicleRegistrationInfo;

                    // Both versions are parsed with the invariant culture, so "2.1" reads as 2.1
                    // even on a device whose locale uses a comma as the decimal separator. For
                    // example, a QUALARA file at "2.1" against a graphic at "2.0" marks the vehicle as
                    // not up to date.
                    double qualaraResultVersion = Convert.ToDouble(qualaraResult.QUALARAFileVersion, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                    double graphicVersion = Convert.ToDouble(QUALARAVehicle.Instance.VehicleGraphic.VehicleGraphicUpdVersion, System.Globalization.CultureInfo.InvariantCulture.NumberFormat);
                    if (qualaraResultVersion > graphicVersion)
                    {
                        // This method only ever sets UpToDate to false and never sets it back to
                        // true.
                        QUALARAVehicle.Instance.UpToDate = false;
                    }

                    await Application.Current.MainPage.Navigation.PushAsync(new VehicleGraphicPage());
                }
                else
                {
                    _qualaraLogger.Error("GetQualaraVehicleInfo returned null");
                }
            }
            else
            {
                await showWarning(ResourceMobile.MESSAGE_VRS_REQUEST_WARNING, ResourceMobile.NO_MATCH_FOUND, false);
            }
        }

        /// <summary>
        /// Logs the exception and its immediate inner exception; a null argument does nothing.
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

        #endregion
    }

    #endregion
}
