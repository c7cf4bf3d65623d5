/*
 * View model for a licence-plate lookup screen. The user picks a country, plus a US state, plate
 * colour or Finnish vehicle type where the country needs one, then types or scans a plate and
 * submits it to a vehicle registration service. The reply becomes grouped list items that open a
 * vehicle graphic page, or a registration data page through GetRegDataCommand. submitLicensePlate,
 * getRegistrationData, showVehicleRegistrationResults and getGroupedVRSSelectionItems each run as
 * step loops over the State values, ending after their last step or at the first non-zero Errors
 * code. Warnings share one popup state (ShowWarning, WarningHeader, WarningMessage) that awaiting
 * callers poll until CancelPopupCommand clears it. Settings changes and URI launches arrive
 * through QUALARAFunctions events subscribed in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Plugin.Media;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Threading;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using QUALARA.Mobile.App.Data;
using QUALARA.Mobile.App.Data.Interfaces;
using QUALARA.Mobile.App.Essentials.Enum;
using QUALARA.Mobile.App.Essentials.Interfaces;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.Models.DialogResult;
using QUALARA.Mobile.App.Models.Enums;
using QUALARA.Mobile.App.Models.Exceptions;
using QUALARA.Mobile.App.Models.VRS;
using QUALARA.Mobile.App.Services;
using QUALARA.Mobile.App.Views;
using QUALARA.Mobile.App.Data.Enums;
using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Fennozo.VRS;
using QUALARA.Fennozo.VRS.Models;
using QUALARA.Fennozo.VRS.Models.Builders;
using QUALARA.Fennozo.VRS.Models.VRSReply;
using QUALARA.Fennozo.Subscription;
using QUALARA.Fennozo.Subscription.Enums;
using QUALARA.Fennozo.Resources.Mobile;
using QUALARA.Fennozo.Globals;
using QUALARA.Fennozo.VRS.Api.Exceptions;
using QUALARA.Fennozo.Business.OCREntities;

namespace QUALARA.Mobile.App.ViewModels
{
    /// <summary>
    /// Builds on MVVM Light's ViewModelBase, which supplies the RaisePropertyChanged calls used by
    /// every setter and the MessengerInstance that getRegistrationData uses to hand data to the
    /// registration data page.
    /// </summary>
    public class LicensePlateSelectionViewModel : ViewModelBase
    {
        /// <summary>
        /// Enabled through canSubmit. Every setter that affects the result (LicensePlateNumber,
        /// LicensePlateRegion, SelectedCountry and IsBusy) calls RaiseCanExecuteChanged so the
        /// bound button refreshes at once.
        /// </summary>
        public RelayCommand SubmitCommand { get; private set; }

        public RelayCommand CancelCommand { get; private set; }

        /// <summary>
        /// CanExecute goes through listItemsEnabled, which reads only the ListItemsEnabled flag;
        /// onItemTapped clears that flag while a tap is handled.
        /// </summary>
        public RelayCommand<VRSSelectionItem> ItemTappedCommand { get; private set; }

        public RelayCommand AppearingCommand { get; private set; }

        public RelayCommand DisappearingCommand { get; private set; }

        /// <summary>
        /// Runs getRegistrationData with the string passed as the command parameter, used as the
        /// registration id of the data request.
        /// </summary>
        public RelayCommand<string> GetRegDataCommand { get; private set; }

        public RelayCommand OcrCameraCommand { get; private set; }

        /// <summary>
        /// Closing the popup clears ShowWarning, which also ends the 100 ms polling loops in
        /// showWarning and showVehicleResultWarning that callers may be awaiting.
        /// </summary>
        public RelayCommand CancelPopupCommand { get; private set; }

        /// <summary>
        /// Asked by openOcrCamera to check and request camera permission; the constructor rejects a
        /// null wrapper with ArgumentNullException.
        /// </summary>
        private readonly IPermissionWrapper _permissionWrapper;

        private readonly QUALARA.Mobile.App.Interfaces.IQualaraLogManager _qualaraLogManager;

        /// <summary>
        /// submitLicensePlate and openOcrCamera call SetNetworkStatus on this object before they
        /// read QUALARAFunctions.InternetAvailable.
        /// </summary>
        private readonly NetworkStatus _networkStatus;

        /// <summary>
        /// Replaced at the start of each OCR scan and each submit, each time with a 30-second
        /// timeout. cancelRunningTasks cancels whichever source is current, and the request paths
        /// check IsCancellationRequested to tell a cancel or timeout apart from other failures.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource = null;

        /// <summary>
        /// Holds one group per registration in the reply. showVehicleRegistrationResults swaps in a
        /// whole new collection, while the input setters and resetLicensePlateResults clear the
        /// existing one in place.
        /// </summary>
        private ObservableCollection<GroupedVRSSelectionItems> _vehicleRegistrationList = null;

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

        private string _licensePlateNumber = string.Empty;

        public string LicensePlateNumber
        {
            get { return _licensePlateNumber; }
            set
            {
                if (value != _licensePlateNumber)
                {
                    _licensePlateNumber = value;
                    // A blank number also clears the footer and the result list, so results from
                    // an earlier lookup never stay under an empty input.
                    if (string.IsNullOrWhiteSpace(_licensePlateNumber))
                    {
                        FooterStatus = string.Empty;
                        if (_vehicleRegistrationList?.Count > 0)
                            VehicleRegistrationList.Clear();
                    }
                    // The number's length and format feed canSubmit, so the submit button state is
                    // re-evaluated on every change.
                    SubmitCommand.RaiseCanExecuteChanged();
                    RaisePropertyChanged("LicensePlateNumber");
                }
            }
        }

        /// <summary>
        /// Only Austria uses this district part: it is validated, counted in the length and joined
        /// to the number with a space. For every other country the value is ignored by validation
        /// and requests.
        /// </summary>
        private string _licensePlateRegion = string.Empty;

        public string LicensePlateRegion
        {
            get { return _licensePlateRegion; }
            set
            {
                if (value != _licensePlateRegion)
                {
                    _licensePlateRegion = value;
                    if (string.IsNullOrWhiteSpace(_licensePlateRegion))
                    {
                        FooterStatus = string.Empty;
                        if (_vehicleRegistrationList?.Count > 0)
                            VehicleRegistrationList.Clear();
                    }
                    SubmitCommand.RaiseCanExecuteChanged();
                    RaisePropertyChanged("LicensePlateRegion");
                }
            }
        }

        private bool _isBusy = false;

        public bool IsBusy
        {
            get { return _isBusy; }
            set
            {
                if (value != _isBusy)
                {
                    _isBusy = value;
                    // canSubmit returns false while busy, so raising CanExecuteChanged here
                    // disables the submit button for the length of a request and enables it again
                    // afterwards.
                    SubmitCommand.RaiseCanExecuteChanged();
                    RaisePropertyChanged("IsBusy");
                }
            }
        }

        /// <summary>
        /// Reused per group by getGroupedVRSSelectionItems. It is reset to false at the start of
        /// each group, set for qualifying Swiss, Italian or Dutch results, and then copied into
        /// that group.
        /// </summary>
        private bool _showInformationMark = false;

        public bool ShowInformationMark
        {
            get { return _showInformationMark; }
            set
            {
                if (value != _showInformationMark)
                {
                    _showInformationMark = value;
                    RaisePropertyChanged("ShowInformationMark");
                }
            }
        }

        private bool _listItemsEnabled = true;

        public bool ListItemsEnabled
        {
            get { return _listItemsEnabled; }
            set
            {
                if (value != _listItemsEnabled)
                {
                    _listItemsEnabled = value;
                    RaisePropertyChanged("ListItemsEnabled");
                }
            }
        }

        /// <summary>
        /// Built in the constructor from LPCountry's list, sorted by name, with Belgium and Germany
        /// filtered by the app settings. QualaraSettingsChanged later adds or removes those two
        /// entries.
        /// </summary>
        private IList<LPCountry> _licensePlateCountries = null;

        public IList<LPCountry> LicensePlateCountries
        {
            get { return _licensePlateCountries; }
            set
            {
                if (value != _licensePlateCountries)
                {
                    _licensePlateCountries = value;
                    RaisePropertyChanged("LicensePlateCountries");
                }
            }
        }

        private LPCountry _selectedCountry = null;

        public LPCountry SelectedCountry
        {
            get { return _selectedCountry; }
            set
            {
                // A null assignment is ignored, so a lookup that finds no country leaves the
                // current selection and its inputs untouched.
                if (value != _selectedCountry && value != null)
                {
                    _selectedCountry = value;
                    CountryName = _selectedCountry.LicensePlateCountryName;
                    // Any real country change clears region, number, footer and results, so a
                    // plate typed for the previous country does not carry over.
                    resetLicensePlateResults();
                    // Switzerland and Italy take the preview colours from the chosen plate colour,
                    // falling back to white text on black when none is chosen yet. Every other
                    // country uses the fixed colours of its LPCountry entry.
                    switch (_selectedCountry.Country)
                    {
                        case QUALARACountry.CNTR_CHE:
                        case QUALARACountry.CNTR_ITA:
                            if (_selectedCheColor != null)
                            {
                                LicensePlateTextColor = _selectedCheColor.LpTextColor;
                                LicensePlateBackgroundColor = _selectedCheColor.LpBackgroundcolor;
                                CheColorName = _selectedCheColor.LpCheColorName;
                            }
                            else
                            {
                                LicensePlateTextColor = Color.White;
                                LicensePlateBackgroundColor = Color.Black;
                                CheColorName = string.Empty;
                            }

                            break;
                        default:
                            LicensePlateTextColor = _selectedCountry.TextColour;
                            LicensePlateBackgroundColor = _selectedCountry.BackgroundColour;
                            break;
                    }

                    // Validation depends on the country's length limits and format, so the submit
                    // button state is re-evaluated.
                    SubmitCommand.RaiseCanExecuteChanged();
                    RaisePropertyChanged("SelectedCountry");
                }
            }
        }

        private string _submitBtnText = string.Empty;

        public string SubmitBtnText
        {
            get { return _submitBtnText; }
            set
            {
                if (value != _submitBtnText)
                {
                    _submitBtnText = value;
                    RaisePropertyChanged("SubmitBtnText");
                }
            }
        }

        private string _countryName = string.Empty;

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

        private IList<LPStateUSA> _usaStates = null;

        public IList<LPStateUSA> UsaStates
        {
            get { return _usaStates; }
            set
            {
                if (value != _usaStates)
                {
                    _usaStates = value;
                    RaisePropertyChanged("UsaStates");
                }
            }
        }

        private LPStateUSA _selectedState = null;

        public LPStateUSA SelectedState
        {
            get { return _selectedState; }
            set
            {
                if (value != _selectedState)
                {
                    _selectedState = value;
                    // The new value is dereferenced straight away, so this setter expects a
                    // non-null state; the constructor falls back to the first state in the list
                    // for that reason.
                    StateName = _selectedState.StateFullName;

                    RaisePropertyChanged("SelectedState");
                }
            }
        }

        private string _stateName = string.Empty;

        public string StateName
        {
            get { return _stateName; }
            set
            {
                if (value != _stateName)
                {
                    _stateName = value;
                    RaisePropertyChanged("StateName");
                }
            }
        }

        private IList<LpVehicleTypeCodeFinland> _finlandVehicleTypeCodes = null;

        public IList<LpVehicleTypeCodeFinland> FinlandVehicleTypeCodes
        {
            get { return _finlandVehicleTypeCodes; }
            set
            {
                if (value != _finlandVehicleTypeCodes)
                {
                    _finlandVehicleTypeCodes = value;
                    RaisePropertyChanged("FinlandVehicleTypeCodes");
                }
            }
        }

        private LpVehicleTypeCodeFinland _selectedFinlandVehicleTypeCode = null;

        public LpVehicleTypeCodeFinland SelectedFinlandVehicleTypeCode
        {
            get { return _selectedFinlandVehicleTypeCode; }
            set
            {
                if (value != _selectedFinlandVehicleTypeCode)
                {
                    _selectedFinlandVehicleTypeCode = value;
                    RaisePropertyChanged("SelectedFinlandVehicleTypeCode");
                }
            }
        }

        private IList<LPColorChe> _cheColors = null;

        public IList<LPColorChe> CheColors
        {
            get { return _cheColors; }
            set
            {
                if (value != _cheColors)
                {
                    _cheColors = value;
                    RaisePropertyChanged("CheColors");
                }
            }
        }

        private LPColorChe _selectedCheColor = null;

        public LPColorChe SelectedCheColor
        {
            get { return _selectedCheColor; }
            set
            {
                if (value != _selectedCheColor)
                {
                    _selectedCheColor = value;
                    // Applies the colour's text and background to the plate preview at once,
                    // whatever country is selected, and likewise expects a non-null value. The
                    // country switch in the constructor and in SelectedCountry corrects the
                    // preview for other countries.
                    LicensePlateTextColor = _selectedCheColor.LpTextColor;
                    LicensePlateBackgroundColor = _selectedCheColor.LpBackgroundcolor;
                    CheColorName = _selectedCheColor.LpCheColorName;

                    RaisePropertyChanged("SelectedCheColor");
                }
            }
        }

        private Color _lpBackgroundColor;

        public Color LicensePlateBackgroundColor
        {
            get { return _lpBackgroundColor; }
            set
            {
                if (value != _lpBackgroundColor)
                {
                    _lpBackgroundColor = value;
                    RaisePropertyChanged("LicensePlateBackgroundColor");
                }
            }
        }

        private Color _lpTextColor;

        public Color LicensePlateTextColor
        {
            get { return _lpTextColor; }
            set
            {
                if (value != _lpTextColor)
                {
                    _lpTextColor = value;
                    RaisePropertyChanged("LicensePlateTextColor");
                }
            }
        }

        private string _cheColorName;

        public string CheColorName
        {
            get { return _cheColorName; }
            set
            {
                if (value != _cheColorName)
                {
                    _cheColorName = value;
                    RaisePropertyChanged("CheColorName");
                }
            }
        }

        /// <summary>
        /// Acts both as the popup's open flag and as the signal that showWarning and
        /// showVehicleResultWarning poll every 100 ms until it turns false.
        /// </summary>
        private bool _showWarning = false;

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

        private string _warningHeader = "";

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

        private List<string> _warningMessages = null;

        public List<string> WarningMessages
        {
            get { return _warningMessages; }
            set
            {
                if (value != _warningMessages)
                {
                    _warningMessages = value;
                    RaisePropertyChanged("WarningMessages");
                }
            }
        }

        private string _warningMessage = "";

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

        /// <summary>
        /// Shows the multiple-registration count written by showVehicleRegistrationResults; submit,
        /// reset and blank inputs clear it.
        /// </summary>
        private string _footerStatus = string.Empty;

        public string FooterStatus
        {
            get { return _footerStatus; }
            set
            {
                if (value != _footerStatus)
                {
                    _footerStatus = value;
                    RaisePropertyChanged("FooterStatus");
                }
            }
        }

        /// <summary>
        /// Refreshed together with DatabaseDescription in onAppearing from the QUALARAFunctions
        /// text builders.
        /// </summary>
        private string _qualaraEdition = string.Empty;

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

        private string _databaseDescription = string.Empty;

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

        /// <summary>
        /// Filled lazily from QUALARAFunctions.GetDeviceProperties by onAppearing or
        /// LicensePlateByUriFired. While it is null, both request-settings builders return null
        /// settings.
        /// </summary>
        private DeviceProperties _devProperties = null;

        /// <summary>
        /// The last license plate reply. It is reset to null before each submit, filled by
        /// SetFennozoVRSClient, and read by the CHECK step, the result-list builders,
        /// showVehicleResultWarning and the vehicle description lookup in getRegistrationData.
        /// </summary>
        private ILicensePlateReply _licensePlateReply = null;

        /// <summary>
        /// Chosen per platform in onAppearing; openOcrCamera clears it when camera permission is
        /// refused.
        /// </summary>
        private bool _showOcrCamera = false;

        public bool ShowOcrCamera
        {
            get { return _showOcrCamera; }
            set
            {
                if (value != _showOcrCamera)
                {
                    _showOcrCamera = value;
                    RaisePropertyChanged("ShowOcrCamera");
                }
            }
        }

        /// <summary>
        /// Simply the inverse of IsBusy, with no change notification of its own.
        /// </summary>
        public bool IsIdle
        {
            get { return !IsBusy; }
        }

        /// <summary>
        /// Static so that the static SelectOcrResultAsync can log. Each constructor run overwrites
        /// it with the logger from the current log manager.
        /// </summary>
        private static IQualaraLogger _qualaraLogger;

        public LicensePlateSelectionViewModel(IPermissionWrapper wrapper)
        {
            // Throws ArgumentNullException for a missing wrapper before any other member is set
            // up.
            _permissionWrapper = wrapper ?? throw new ArgumentNullException(nameof(wrapper));
            
            // The trailing false is the keepTargetAlive argument of MVVM Light's RelayCommand.
            // Only SubmitCommand and ItemTappedCommand have a CanExecute delegate; the other
            // commands are always executable.
            SubmitCommand = new RelayCommand(async () => await submitLicensePlate(),canSubmit, false);

            CancelCommand = new RelayCommand(() => cancelRunningTasks(), false);

            ItemTappedCommand = new RelayCommand<VRSSelectionItem>(async (arg) => await onItemTapped(arg), listItemsEnabled, false);

            AppearingCommand = new RelayCommand(onAppearing, false);

            DisappearingCommand = new RelayCommand(onDisappearing, false);

            GetRegDataCommand = new RelayCommand<string>(async (arg) => await getRegistrationData(arg), false);

            OcrCameraCommand = new RelayCommand(async () => await openOcrCamera(), false);

            CancelPopupCommand = new RelayCommand(onCancelPopup, false);

            ShowOcrCamera = false;

            _licensePlateReply = null;

            // These throwaway instances serve only as sources of the built-in country, state,
            // colour and Finnish vehicle type lists.
            var lPCountry = new LPCountry();
            var stateUSA = new LPStateUSA();
            var lpCheColor = new LPColorChe();
            var finlandVCC = new LpVehicleTypeCodeFinland();
            _networkStatus = new NetworkStatus();
            // Resolved through Xamarin's DependencyService, so a platform implementation of
            // IQualaraLogManager must be registered before this view model is constructed.
            _qualaraLogManager = DependencyService.Get<QUALARA.Mobile.App.Interfaces.IQualaraLogManager>();
            _qualaraLogger = _qualaraLogManager.GetLog();
            _qualaraLogger.Info("LicensePlateSelectionViewModel constructor called.");

            // Sorted by display name before filtering, so the country picker is alphabetical.
            var licensePlateCountries = lPCountry.LicensePlateCountryList.OrderBy(c => c.LicensePlateCountryName);
            LicensePlateCountries = new List<LPCountry>();

            foreach (var country in licensePlateCountries)
            {
                // Belgium is offered only when the app's own country is Belgium;
                // QualaraSettingsChanged adds or removes it when that setting changes.
                if (country.Country == QUALARACountry.CNTR_BEL)
                {
                    if (SystemSettings.Instance.QUALARA_Country == QUALARACountry.CNTR_BEL)
                        LicensePlateCountries.Add(country);
                }
                else if (country.Country == QUALARACountry.CNTR_GER)
                {
                    // Germany is offered only when the app's country is Germany and a separate
                    // German service address is configured that differs from the default address.
                    // QualaraSettingsChanged applies the same rule when settings change later.
                    if (SystemSettings.Instance.QUALARA_Country == QUALARACountry.CNTR_GER &&
                        !string.IsNullOrWhiteSpace(SystemSettings.Instance.VrsServiceBaseAddressGermany) &&
                        SystemSettings.Instance.VrsServiceBaseAddressGermany != SystemSettings.Instance.VrsServiceBaseAddress)
                        LicensePlateCountries.Add(country);
                }
                else
                    LicensePlateCountries.Add(country);
            }

            // Selection order: last used country, then the app's own country, then the
            // Netherlands. For example, if Belgium was last used but the app country is now
            // Germany, Belgium has been filtered out, so Germany is chosen if it is offered, and
            // the Netherlands otherwise.
            var lastSelectedCountry = LicensePlateCountries
                .Where(c => c.Country == SystemSettings.Instance.LastUsedLicencePlateSelectionCountry)
                .FirstOrDefault();

            if (lastSelectedCountry == null)
                lastSelectedCountry = LicensePlateCountries
                    .Where(c => c.Country == SystemSettings.Instance.QUALARA_Country)
                    .FirstOrDefault() ?? LicensePlateCountries
                    .Where(c => c.Country == QUALARACountry.CNTR_NLD)
                    .FirstOrDefault();

            // Goes through the setter, which resets the inputs and sets the preview colours. The
            // country switch below reads _selectedCountry, so one of the three lookups above is
            // expected to find an entry.
            SelectedCountry = lastSelectedCountry;

            // US states are sorted by full name for the state picker.
            var states = stateUSA.StateList.OrderBy(s => s.StateFullName);
            UsaStates = new List<LPStateUSA>();

            foreach (var item in states)
                UsaStates.Add(item);

            // Restores the last used state by abbreviation. When no state was saved, the ?. yields
            // null, nothing matches, and the first state in the list is used.
            SelectedState = UsaStates
                .Where(s =>
                    s.StateAbbreviation ==
                    SystemSettings.Instance.LastUsedLicensePlateSelectionUsaState?.StateAbbreviation)
                .FirstOrDefault() ?? UsaStates.FirstOrDefault();

            var finlandVehicleTypeCodeList =
                finlandVCC.FinlandVehicleTypeCodeList.OrderBy(s => s.FinlandVehicleTypeCode);
            FinlandVehicleTypeCodes = new List<LpVehicleTypeCodeFinland>();

            foreach (var item in finlandVehicleTypeCodeList)
                FinlandVehicleTypeCodes.Add(item);

            // The Finnish vehicle type defaults to Car whenever the view model is created.
            SelectedFinlandVehicleTypeCode =
                FinlandVehicleTypeCodes.Where(s => s.FinlandVehicleTypeCode == FinlandVehicleTypeCode.Car)
                    .SingleOrDefault();

            var cheColorList = lpCheColor.LicensePlateCheColorList.OrderBy(c => c.LpCheColorName);
            CheColors = new List<LPColorChe>();

            foreach (var item in cheColorList)
                CheColors.Add(item);

            // Defaults the plate colour to white. Its setter writes the white plate colours to the
            // preview for every country, which the switch below then corrects.
            SelectedCheColor = CheColors
                .Where(c => c.LpCheColorCode == CheColorCode.WHITE)
                .SingleOrDefault();

            // Repeats the colour choice made in the SelectedCountry setter. That setter ran before
            // the colour list existed, while _selectedCheColor was still null, and the
            // SelectedCheColor setter has since overwritten the preview colours.
            switch (_selectedCountry.Country)
            {
                case QUALARACountry.CNTR_CHE:
                case QUALARACountry.CNTR_ITA:
                    if (_selectedCheColor != null)
                    {
                        LicensePlateTextColor = _selectedCheColor.LpTextColor;
                        LicensePlateBackgroundColor = _selectedCheColor.LpBackgroundcolor;
                        CheColorName = _selectedCheColor.LpCheColorName;
                    }
                    else
                    {
                        LicensePlateTextColor = Color.White;
                        LicensePlateBackgroundColor = Color.Black;
                        CheColorName = string.Empty;
                    }

                    break;
                default:
                    LicensePlateTextColor = _selectedCountry.TextColour;
                    LicensePlateBackgroundColor = _selectedCountry.BackgroundColour;
                    break;
            }

            // Created before the event handlers are attached, so a reset or settings change
            // arriving later always finds a collection to clear.
            VehicleRegistrationList = new ObservableCollection<GroupedVRSSelectionItems>();
            QUALARAFunctions.SettingsChanged += QualaraSettingsChanged;
            // The reset call comes before this instance subscribes to LicensePlateByUriFired.
            QUALARAFunctions.ResetLicensePlateByUriFired();
            QUALARAFunctions.LicensePlateByUriFired += LicensePlateByUriFired;
            // A "ResetView" message from any sender on Xamarin's MessagingCenter clears both
            // inputs, the footer and the results.
            MessagingCenter.Subscribe<object>(this, "ResetView", (s) => { resetLicensePlateResults(); });
        }

        private void onDisappearing()
        {
            // On tablets and desktops an open warning popup is closed when the page goes away; on
            // phones it stays as it is.
            if (Device.Idiom != TargetIdiom.Phone)
                onCancelPopup();
            // Stores the current country and state in SystemSettings, which the constructor reads
            // to restore the selection the next time.
            SystemSettings.Instance.LastUsedLicencePlateSelectionCountry = _selectedCountry.Country;
            SystemSettings.Instance.LastUsedLicensePlateSelectionUsaState = _selectedState;
        }

        /// <summary>
        /// The tapped item is ignored; tapping is allowed purely on the ListItemsEnabled flag.
        /// </summary>
        private bool listItemsEnabled(VRSSelectionItem arg)
        {
            return ListItemsEnabled;
        }

        /// <summary>
        /// Both setters below clear the footer and the list when their value changes to blank. The
        /// explicit clears that follow cover the case where the inputs were already empty.
        /// </summary>
        private void resetLicensePlateResults()
        {
            LicensePlateRegion = string.Empty;
            LicensePlateNumber = string.Empty;
            FooterStatus = string.Empty;
            if (VehicleRegistrationList?.Count > 0)
                VehicleRegistrationList.Clear();
        }

        private void ReceiveOcrResult(NumberplateOCRMatchViewModel ocrMatch)
        {
            // A null OCR result or a blank match leaves the current number untouched; otherwise
            // only the number is filled and the region is left alone.
            if (ocrMatch is not null && !string.IsNullOrWhiteSpace(ocrMatch.RegistrationMatch))
            {
                _qualaraLogger.Info($"Received OCR result for numberplate: {ocrMatch.RegistrationMatch}, confidence: {ocrMatch.Confidence}");
                LicensePlateNumber = ocrMatch.RegistrationMatch;
            }
        }

        private async Task ReceiveAustriaOcrResultAsync(NumberplateAustriaOCRMatchViewModel austriaOcrMatch)
        {
            // A null or empty candidate list counts as no result and nothing changes.
            if (austriaOcrMatch is not null && (austriaOcrMatch.NumberplateMatches?.Any() ?? false))
            {
                // Aggregate needs at least one element, which the check above guarantees; the
                // candidates' ToString values are joined with ", " for the log line.
                _qualaraLogger.Info($"Best OCR match found, Confidence: {austriaOcrMatch?.Confidence}. Possible matches: [{austriaOcrMatch.NumberplateMatches.Select(x => x.ToString()).Aggregate((a,b)=>a+", "+b)}] ");

                var numberplate = await SelectOcrResultAsync(austriaOcrMatch);

                // The dialog can return pseudo plates whose Registration holds a localized label.
                // The Cancel label ends the flow, and the Retry label reopens the camera.
                if (numberplate is null || numberplate.Registration.Equals(ResourceMobile.CANCEL))
                    return;

                // Retry starts a fresh scan through openOcrCamera, which creates a new token
                // source with its own timeout.
                if (numberplate.Registration.Equals(ResourceMobile.MSG_RETRY))
                    await openOcrCamera().ConfigureAwait(true);
                else
                {
                    // A null or blank region or number becomes an empty string. The region is set
                    // first, then the number.
                    LicensePlateRegion = string.IsNullOrWhiteSpace(numberplate.Region) ? string.Empty : numberplate.Region;
                    LicensePlateNumber = string.IsNullOrWhiteSpace(numberplate.Registration) ? string.Empty : numberplate.Registration;
                }
            }
        }

        /// <summary>
        /// Static because it needs no instance state. It returns the chosen plate, a Retry pseudo
        /// plate, or null when the dialog gives anything else.
        /// </summary>
        private async static Task<NumberplateAustria> SelectOcrResultAsync(NumberplateAustriaOCRMatchViewModel austriaOcrMatch)
        {
            NumberplateAustria selectedResult = null;

            // With exactly one candidate no dialog is shown and that candidate is returned as is.
            if (austriaOcrMatch.NumberplateMatches.Count() == 1)
            {
                selectedResult = austriaOcrMatch.NumberplateMatches.First();
                _qualaraLogger.Info($"Only one OCR result found. Selecting: {selectedResult}");
            }
            else
            {
                _qualaraLogger.Info($"Multiple OCR results found");
                var dlgService = new DialogService();

                // On iOS, Retry is offered as an extra list entry: a pseudo plate with an empty
                // region and the Retry label as its registration. Whatever entry the sheet returns
                // is passed back unchanged.
                if (Device.RuntimePlatform == "iOS")
                {
                    IList<NumberplateAustria> option = new List<NumberplateAustria>(austriaOcrMatch.NumberplateMatches) {
                        new NumberplateAustria("", ResourceMobile.MSG_RETRY) };
                    selectedResult = await dlgService.DisplayActionSheet(option, ResourceMobile.MULTIPLE_OCR_MATCHES_FOUND + Environment.NewLine + ResourceMobile.SHOW_RESULTS_FOR);
                }
                else
                {

                    // On other platforms Retry is the action sheet's destructive button, and the
                    // result type separates the cases: a selection returns its plate, a destruct
                    // returns Retry, and anything else returns null.
                    IDialogResult result = await dlgService.DisplayActionSheet(austriaOcrMatch.NumberplateMatches, ResourceMobile.MULTIPLE_OCR_MATCHES_FOUND + Environment.NewLine + ResourceMobile.SHOW_RESULTS_FOR, ResourceMobile.MSG_RETRY);

                    switch (result)
                    {
                        case Selected<NumberplateAustria> selected:
                            selectedResult = selected.Item;
                            break;
                        case Destructed destructed:
                            // Mapped to the same Retry pseudo plate used on iOS, so the caller
                            // handles both platforms through one Registration check.
                            selectedResult = new NumberplateAustria(string.Empty, ResourceMobile.MSG_RETRY);
                            break;
                        default:
                            selectedResult = null;
                            break;
                    }
                }

                _qualaraLogger.Info($"User selected \"{selectedResult}\"");
            }

            return selectedResult;
        }

        private async Task openOcrCamera()
        {
            IDeviceInfo deviceInfo = DependencyService.Get<IDeviceInfo>();

            // The new source replaces the previous one, so cancelRunningTasks acts on this scan
            // from now on; after 30 seconds the token cancels by itself.
            _cancellationTokenSource = new CancellationTokenSource();
            _cancellationTokenSource.CancelAfter(30 * 1000);

            // When camera permission is refused, the OCR button is hidden instead.
            if (await _permissionWrapper.CheckAndAskPermission(DeviceTypes.Camera))
            {
                // OCR runs only when an activation exists and its app mode is GenericEval.
                // Otherwise a warning is shown without waiting for the user, and the method
                // returns before IsBusy is set.
                if (QUALARAFunctions.QualaraActivation == null ||
                    QUALARAFunctions.QualaraActivation.SubscriptionInfo?.AppMode != AppMode.GenericEval)
                {
                    var strMessage = string.Concat(ResourceMobile.MESSAGE_VRS_REQUEST_NO_REG_MATCH_INVALID_SUBSCRIPTION,
                        Environment.NewLine,
                        ResourceMobile.CONTACT_FENNOZO_FOR_SUPPORT);
                    await showWarning(ResourceMobile.MSG_TITLE_WARNING, strMessage, false);
                    return;
                }

                // From here on, every early return clears IsBusy again before leaving.
                IsBusy = true;

                // With no camera available the warning waits for the user before busy ends.
                if (!OCRRequest.IsCameraAvailable)
                {
                    string warningMessage = ResourceMobile.MSG_OCR_NO_CAMERAS_FOUND;
                    await showWarning(ResourceMobile.MSG_TITLE_WARNING, warningMessage, true);
                    IsBusy = false;
                    return;
                }

                // Refreshes QUALARAFunctions.InternetAvailable before it is read; anything other than
                // AVAILABLE stops here.
                _networkStatus.SetNetworkStatus();
                if (QUALARAFunctions.InternetAvailable != InternetAvailability.AVAILABLE)
                {
                    var warningMessage = ResourceMobile.MSG_BAD_INTERNET_CONNECTION_LP;
                    await showWarning(ResourceMobile.MSG_TITLE_WARNING, warningMessage, true);
                    IsBusy = false;
                    return;
                }

                // Queued on the main thread and not awaited, so the old inputs and results are
                // cleared while the scan starts.
                Device.BeginInvokeOnMainThread(() => { resetLicensePlateResults(); });

                try
                {
                    // The Austria result type is checked first because the general branch accepts
                    // any non-null result. Candidate plates with regions go through the selection
                    // dialog, while other results fill only the number.
                    var result = await OCRRequest.GetNumberplateFromOcr(SelectedCountry.Country, _cancellationTokenSource.Token);
                    if (result is NumberplateAustriaOCRMatchViewModel austriaMatchResult)
                        await ReceiveAustriaOcrResultAsync(austriaMatchResult);
                    else if (result is not null)
                        ReceiveOcrResult(result);
                    else if (Device.RuntimePlatform == "Android")
                        await showWarning(ResourceMobile.MSG_TITLE_WARNING, ResourceMobile.MSG_OCR_NO_CHARACTERS_FOUND + Environment.NewLine + ResourceMobile.MSG_OCR_TRY_AGAIN_OR_MANUAL_INPUT, true);
                    else
                    {
                        // A null result means nothing was read. Android warns that no characters
                        // were found; other platforms warn only when the token was cancelled,
                        // either by the user or by the 30-second timeout.
                        if (_cancellationTokenSource.IsCancellationRequested)
                            await showWarning(ResourceMobile.MSG_TITLE_WARNING, ResourceMobile.MSG_PROCESS_CANCELLED, true);

                        _cancellationTokenSource?.Dispose();
                    }
                }
                catch (NoMediaFilePresentException)
                {
                    //The message from this exception is too convoluted with Dev lingo
                    if (Device.RuntimePlatform == "Android")
                        await showWarning(ResourceMobile.MSG_TITLE_WARNING, ResourceMobile.MSG_PROCESS_CANCELLED, true);
                }
                catch (TaskCanceledException)
                {
                    // A cancelled or timed-out scan is reported as cancelled, and the method waits
                    // until the user closes the popup.
                    await showWarning(ResourceMobile.MSG_TITLE_WARNING, ResourceMobile.MSG_PROCESS_CANCELLED, true);
                    _cancellationTokenSource?.Dispose();
                }
                catch (Exception ex)
                {
                    // Any other failure is logged only; the user sees no warning and busy simply
                    // ends.
                    _qualaraLogger.Error($"openOcrCamera exception", ex);
                    _cancellationTokenSource?.Dispose();
                }

                // Reached after every handled outcome, so busy ends whether the scan succeeded,
                // was cancelled or failed.
                IsBusy = false;
            }
            else
                ShowOcrCamera = false;
        }

        private void onCancelPopup()
        {
            ShowWarning = false;
        }

        private async Task getRegistrationData(string regId)
        {
            VrdDataRequestInfo requestInfo = null;
            var vehicledescription = string.Empty;
            IVrdDataReply vrdDataReply = null;

            var vrsServer = string.Empty;
            var vrsUserName = string.Empty;
            var vrsPassword = string.Empty;
            bool viaQUALARAGateway = false;
            var extStatusDesc = string.Empty;

            IsBusy = true;
            _qualaraLogger.Info("getRegistrationData called");

            // Step loop: START builds the request, SET_REQUEST_SERVER_CREDENTIALS chooses the
            // server and fetches the data, and CALL_VRS_REST_SERVICE opens the result page.
            int STATE = (int)State.START;

            // NUM_STATES is CALL_VRS_REST_SERVICE (3), so the CHECK step never runs in this loop.
            int NUM_STATES = (int)State.CALL_VRS_REST_SERVICE;
            int error = (int)Errors.NO_ERROR;

            do
            {
                switch (STATE)
                {
                    case (int)State.START:
                        // Only an explicit UNAVAILABLE stops the request; other availability
                        // values go on. Setting STATE to NUM_STATES and then incrementing it moves
                        // it past the end, which ends the loop.
                        if (QUALARAFunctions.InternetAvailable == InternetAvailability.UNAVAILABLE)
                        {
                            // The busy flag and the warning are posted to the main thread and not
                            // awaited, so the loop ends before the popup appears.
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                IsBusy = false;
                                await showWarning(ResourceMobile.NO_CONNCECTION, ResourceMobile.NO_INTERNET_CONNECTION + Environment.NewLine + ResourceMobile.INTERNET_CONNECTION_IS_REQUIRED + Environment.NewLine + ResourceMobile.ESTABLISH_INTERNET_CONNECTION, false);
                            });
                            STATE = NUM_STATES;
                            break;
                        }

                        try
                        {
                            // If building the request throws, an error code is set, the loop ends
                            // after this step and busy is cleared.
                            requestInfo = createVrdRequestInfo(regId);
                        }
                        catch (Exception exception)
                        {
                            LogException(exception);
                            error = (int)Errors.LICENSEPLATESELECTIONVIEWMODEL_GRD_CREATEVRDREQUESTINFO_ERROR;
                            IsBusy = false;
                        }

                        break;

                    case (int)State.SET_REQUEST_SERVER_CREDENTIALS:
                        // Unlike submitLicensePlate, this path ignores the Belgian and German
                        // servers and always uses either the gateway or the default service.
                        viaQUALARAGateway = SystemSettings.Instance.UseQualaraGateway;
                        if (viaQUALARAGateway)
                        {
                            vrsServer = string.Format("{0}:{1}", SystemSettings.Instance.QualaraGatewayBaseAddress, SystemSettings.Instance.QualaraGatewayPort);
                            vrsUserName = SystemSettings.Instance.QualaraGatewayUsername;
                            vrsPassword = SystemSettings.Instance.QualaraGatewayPassword;
                        }
                        else
                        {
                            vrsServer = string.Format("{0}:{1}", SystemSettings.Instance.VrsServiceBaseAddress, SystemSettings.Instance.VrsServicePort);
                            vrsUserName = "fennozo";
                            vrsPassword = "<VRS_PASSWORD>";
                        }

                        try
                        {
                            var vrdDataReplyTask = new FennozoVRSClientBuilder()
                                         .ConnectViaQUALARAGateway(viaQUALARAGateway)
                                         .SetBypassSystemProxy(SystemSettings.Instance.BypassSystemProxy)
                                         .SetVRSServer(vrsServer, vrsUserName, vrsPassword)
                                         .Build().RegistrationData.RetrieveRegistrationDataAsync(requestInfo)
                                         .ConfigureAwait(false);

                            // Because of ConfigureAwait(false), the rest of this method may
                            // continue off the main thread, and the UI changes that follow go
                            // through BeginInvokeOnMainThread.
                            vrdDataReply = await vrdDataReplyTask;
                        }
                        catch (VehicleRegistrationServiceException vrsException)
                        {
                            error = (int)Errors.LICENSEPLATESELECTIONVIEWMODEL_GRD_RETRIEVEVRD_EXCEPTION;
                            LogException(vrsException);
                            _qualaraLogger.Error($"HTTP: {vrsException.HttpStatusCode} Message: {vrsException.Message}");

                            // The break leaves the switch with the error code set, so the loop
                            // ends after this step; the finally block still clears busy.
                            break;
                        }
                        catch (Exception exception)
                        {
                            error = (int)Errors.LICENSEPLATESELECTIONVIEWMODEL_GRD_RETRIEVEVRD_EXCEPTION;
                            LogException(exception);
                        }
                        finally
                        {
                            // Runs on success and on failure, so busy always ends once the data
                            // call is over.
                            Device.BeginInvokeOnMainThread(() =>
                            {
                                IsBusy = false;
                            });
                        }

                        break;

                    case (int)State.CALL_VRS_REST_SERVICE:

                        // The data page opens only when the reply carries a non-blank VrdResult;
                        // otherwise STATE jumps past the end and nothing is shown.
                        if (vrdDataReply != null && vrdDataReply.VrdDataInfo != null && !string.IsNullOrWhiteSpace(vrdDataReply.VrdDataInfo.VrdResult))
                        {
                            // The vehicle description comes from the earlier license plate reply.
                            // Switzerland and Italy take the description of the result whose
                            // RegistrationId equals regId, the Netherlands takes the first
                            // result's description, and other countries leave it empty.
                            switch (SelectedCountry.Country)
                            {
                                case QUALARACountry.CNTR_CHE:
                                case QUALARACountry.CNTR_ITA:
                                    vehicledescription = _licensePlateReply.LicensePlateInfo.Results.Where(x => x.RegistrationId == regId).Select(v => v.RegistrationDescription).FirstOrDefault();
                                    break;
                                case QUALARACountry.CNTR_NLD:
                                    vehicledescription = _licensePlateReply.LicensePlateInfo.Results[0].RegistrationDescription;
                                    break;
                                default:
                                    break;
                            }

                            // The page push is awaited first, and the VrdDataMessage is then sent
                            // through MVVM Light's messenger with the description, the typed
                            // number and the data reply.
                            Device.BeginInvokeOnMainThread(async () =>
                            {
                                await Application.Current.MainPage.Navigation.PushAsync(new RegisterDataPage());

                                MessengerInstance.Send<GenericMessage<VrdDataMessage>>(new GenericMessage<VrdDataMessage>(new VrdDataMessage()
                                {
                                    VehicleDescription = vehicledescription,
                                    VehicleRegistration = LicensePlateNumber,
                                    VrdDataReply = vrdDataReply
                                }));
                            });
                        }
                        else
                            STATE = NUM_STATES;

                        break;
                }

                // Each pass moves to the next step; the loop ends after NUM_STATES or after the
                // first step that sets a non-zero error.
                STATE++;

            } while (STATE <= NUM_STATES && error == (int)Errors.NO_ERROR);
        }

        /// <summary>
        /// Fills the screen from QUALARAFunctions.registrationInfoMessage and submits at once. Being
        /// async void, an exception here cannot be awaited by whoever raised the event.
        /// </summary>
        private async void LicensePlateByUriFired(object sender, EventArgs e)
        {
            // createVehicleRequestSettings needs device properties, and this handler can run
            // before onAppearing has filled them.
            if (_devProperties == null)
                _devProperties = QUALARAFunctions.GetDeviceProperties();

            // Looks up the message's country in the offered list. No match yields null, which the
            // setter ignores, so the check below then sees the previous selection.
            SelectedCountry = LicensePlateCountries
                .Where(c => c.Country == QUALARAFunctions.registrationInfoMessage.regCountry)
                .SingleOrDefault();

            if (SelectedCountry != null)
            {
                switch (_selectedCountry.Country)
                {
                    case QUALARACountry.CNTR_USA:
                        // The sub-selection is picked by code from the message. The USA and colour
                        // setters dereference the new value, so the message's code is expected to
                        // exist in those lists.
                        SelectedState = UsaStates
                            .Where(s => s.StateAbbreviation == QUALARAFunctions.registrationInfoMessage.usaStateAbbr)
                            .SingleOrDefault();
                        break;

                    case QUALARACountry.CNTR_ITA:
                    case QUALARACountry.CNTR_CHE:
                        SelectedCheColor = CheColors
                            .Where(c => c.LpCheColorCode == QUALARAFunctions.registrationInfoMessage.cheColorCode)
                            .SingleOrDefault();
                        break;

                    case QUALARACountry.CNTR_FIN:
                        SelectedFinlandVehicleTypeCode = FinlandVehicleTypeCodes
                            .Where(c => c.FinlandVehicleTypeCode == QUALARAFunctions.registrationInfoMessage.FinlandVehicleTypeCode)
                            .SingleOrDefault();
                        break;

                    default:
                        break;
                }

                // Austrian registrations are split into district and number; for example,
                // "W-12345" becomes region "W" and number "12345".
                if(SelectedCountry.Country == QUALARACountry.CNTR_AUT)
                {
                    var parsedOutput = ParseAustrianLicensePlate(QUALARAFunctions.registrationInfoMessage.regNr);
                    LicensePlateRegion = parsedOutput.district;
                    LicensePlateNumber = parsedOutput.numberPlate;
                }
                else
                {
                    LicensePlateNumber = QUALARAFunctions.registrationInfoMessage.regNr;
                }
                
                // Cleared once its values have been copied into the properties above.
                QUALARAFunctions.registrationInfoMessage.Clear();

                // Submits at once, without going through canSubmit.
                await submitLicensePlate();
            }
        }

        private (string district, string numberPlate) ParseAustrianLicensePlate(string regNr)
        {
            // Accepts one or two letters, exactly one separator (whitespace, -, _, /, \ or *) and
            // 2 to 6 letters or digits. For example, "GU 4ABC" gives ("GU", "4ABC").
            Regex regex = new Regex(@"^(?<districtCode>[A-Za-z]{1,2})(?<seperator>[\s\-_\/\\*])(?<code>[A-Za-z0-9]{2,6})$", RegexOptions.IgnoreCase);

            if(regex.IsMatch(regNr))
            {
                Regex separatorRegex = new Regex(@"[\s\-_\/\\*]", RegexOptions.IgnoreCase);
                // A matching string holds exactly one separator, so the split yields two parts and
                // the limit of 3 is never reached; First and Last are the district and the code.
                List<string> splitOutput = separatorRegex.Split(regNr, 3).ToList();
                return (splitOutput.First(), splitOutput.Last());
            }

            // Anything that does not match keeps the whole text as the number with an empty
            // district; for example, "GU4ABC" with no separator gives ("", "GU4ABC").
            return (string.Empty, regNr);
        }

        private void onAppearing()
        {
            switch (Device.RuntimePlatform)
            {
                case "Android":
                    ShowOcrCamera = true;
                    break;
                case "iOS":
                    if (_devProperties == null)
                        _devProperties = QUALARAFunctions.GetDeviceProperties();
                    // OCR is shown on iOS 10 and later. SystemVersion must parse as a Version with
                    // at least a major and minor part, such as "12.4"; a single number such as
                    // "13" makes the Version constructor throw.
                    var iosVersion = new Version(_devProperties.SystemVersion);
                    if (iosVersion.Major >= 10)
                        ShowOcrCamera = true;
                    else
                        ShowOcrCamera = false;

                    break;
                case "UWP":
                    ShowOcrCamera = true;
                    break;
                default:
                    ShowOcrCamera = false;
                    break;
            }

            // Filled here for every platform, so requests sent from this page have device
            // properties.
            if (_devProperties == null)
                _devProperties = QUALARAFunctions.GetDeviceProperties();

            // The edition and database texts are rebuilt each time the page appears, so changes
            // made elsewhere show up on return.
            QualaraEdition = QUALARAFunctions.CreateQualaraEditionText(true);
            DatabaseDescription = QUALARAFunctions.CreateDatabaseDescriptionText(true);
        }

        private void QualaraSettingsChanged(object sender, EventArgs e)
        {
            // The current country code is kept so the same entry can be reselected once the list
            // is rebuilt.
            var selectedCountryCode = SelectedCountry.Country;
            // Germany is added only when the app country is Germany, Germany is not yet listed,
            // and a German address is set that differs from the default one. Once the app country
            // is Germany and Germany is missing, the method returns whether or not anything was
            // added.
            if (SystemSettings.Instance.QUALARA_Country == QUALARACountry.CNTR_GER)
            {
                if (LicensePlateCountries.Where(lpc => lpc.Country == QUALARACountry.CNTR_GER).Count() <= 0)
                {
                    if (!string.IsNullOrWhiteSpace(SystemSettings.Instance.VrsServiceBaseAddressGermany) &&
                        SystemSettings.Instance.VrsServiceBaseAddressGermany != SystemSettings.Instance.VrsServiceBaseAddress)
                    {
                        // A fresh LPCountry entry is built with its own name resource and white
                        // text on black.
                        var countryGermany = new LPCountry(QUALARACountry.CNTR_GER, ResourceMobile.COUNTRY_GER, Color.White,
                            Color.Black, 3, 11);
                        _licensePlateCountries.Add(countryGermany);
                        // A new sorted list replaces the old one, so the picker receives a change
                        // notification. The entries are the same objects, so the reselected
                        // country usually equals the current one, the setter changes nothing, and
                        // the typed plate survives.
                        LicensePlateCountries = _licensePlateCountries.OrderBy(lpc => lpc.LicensePlateCountryName).ToList();

                        SelectedCountry = LicensePlateCountries.ToList().Where(lpc => lpc.Country == selectedCountryCode)
                            .SingleOrDefault();
                    }

                    return;
                }
            }

            // Belgium is added whenever it is the app country and not yet listed; unlike Germany,
            // no address check applies.
            if (SystemSettings.Instance.QUALARA_Country == QUALARACountry.CNTR_BEL)
            {
                if (LicensePlateCountries.Where(lpc => lpc.Country == QUALARACountry.CNTR_BEL).Count() <= 0)
                {
                    // Rebuilt and reselected exactly as in the German branch above, and the method
                    // again returns right after.
                    var countryBelgium = new LPCountry(QUALARACountry.CNTR_BEL, ResourceMobile.COUNTRY_BEL, Color.White,
                                    Color.Red, 2, 8);
                        _licensePlateCountries.Add(countryBelgium);
                        LicensePlateCountries = _licensePlateCountries.OrderBy(lpc => lpc.LicensePlateCountryName).ToList();

                        SelectedCountry = LicensePlateCountries.ToList().Where(lpc => lpc.Country == selectedCountryCode)
                            .SingleOrDefault();

                    return;
                }
            }

            // Germany is removed when the app country is no longer Germany, or when the German
            // address has been cleared. The removal edits the existing list in place.
            if ((SystemSettings.Instance.QUALARA_Country != QUALARACountry.CNTR_GER &&
                 LicensePlateCountries.Where(lpc => lpc.Country == QUALARACountry.CNTR_GER).Count() > 0) ||
                (LicensePlateCountries.Where(lpc => lpc.Country == QUALARACountry.CNTR_GER).Count() > 0 &&
                 string.IsNullOrWhiteSpace(SystemSettings.Instance.VrsServiceBaseAddressGermany)))
            {
                var germanyLpCountry = LicensePlateCountries.ToList()
                    .Where(lpc => lpc.Country == QUALARACountry.CNTR_GER)
                    .SingleOrDefault();

                if (germanyLpCountry != null)
                    LicensePlateCountries.Remove(germanyLpCountry);

                // If Germany was selected, the selection moves to the app country's entry, or to
                // the first entry when the app country is still Germany, and the typed number is
                // cleared.
                if (selectedCountryCode == QUALARACountry.CNTR_GER)
                {
                    if (SystemSettings.Instance.QUALARA_Country != QUALARACountry.CNTR_GER)
                    {
                        SelectedCountry = LicensePlateCountries.ToList()
                            .Where(lpc => lpc.Country == SystemSettings.Instance.QUALARA_Country).SingleOrDefault();
                    }
                    else
                    {
                        SelectedCountry = _licensePlateCountries.FirstOrDefault();
                    }

                    LicensePlateNumber = string.Empty;
                }
            }
            else if (SystemSettings.Instance.QUALARA_Country != QUALARACountry.CNTR_BEL &&
                LicensePlateCountries.Where(lpc => lpc.Country == QUALARACountry.CNTR_BEL).Count() > 0)
            {
                // Because of the else, Belgium is removed only when the German branch above did
                // not run in the same call.
                var belgiumLpCountry = LicensePlateCountries.ToList()
                    .Where(lpc => lpc.Country == QUALARACountry.CNTR_BEL)
                    .SingleOrDefault();

                if (belgiumLpCountry != null)
                    LicensePlateCountries.Remove(belgiumLpCountry);

                // If Belgium was selected, the selection moves to the app country's entry and the
                // number is cleared.
                if (selectedCountryCode == QUALARACountry.CNTR_BEL)
                {
                    SelectedCountry = LicensePlateCountries.ToList()
                        .Where(lpc => lpc.Country == SystemSettings.Instance.QUALARA_Country)
                        .SingleOrDefault();

                    LicensePlateNumber = string.Empty;
                }
            }
        }

        private bool canSubmit()
        {
            var canSubmit = false;

            // A blank number never submits. An exception from validation is logged and treated as
            // invalid input.
            if (!string.IsNullOrWhiteSpace(_licensePlateNumber))
            {
                try
                {
                    canSubmit = ValidateLicensePlateNumber();
                }
                catch (Exception exc)
                {
                    _qualaraLogger.Error(exc, $"{exc.Message}");
                }
            }

            // Even valid input cannot be submitted while a request is busy.
            return canSubmit && !IsBusy;
        }

        private bool ValidateLicensePlateNumber()
        {
            var validInput = false;
            // The length is checked against the country's LpMinLength and LpMaxLength first; only
            // then does the per-country format check run.
            var licensePlateInputLength = GetLicensePlateNumberLength();

            if (!string.IsNullOrEmpty(_licensePlateNumber) &&
                licensePlateInputLength >= _selectedCountry.LpMinLength &&
                licensePlateInputLength <= _selectedCountry.LpMaxLength)
            {
                switch (_selectedCountry.Country)
                {
                    case QUALARACountry.CNTR_NLD:
                        // Dutch plates must be exactly the minimum length with no hyphen after the
                        // first character, or exactly the maximum length with two hyphens, and in
                        // both cases must hold at least two digits and two letters. For example,
                        // if the limits are 6 and 8, "AB12CD" and "AB-12-CD" pass, while "ABCDEF"
                        // fails for lack of digits.
                        if (((_licensePlateNumber.Length == _selectedCountry.LpMinLength && _licensePlateNumber.IndexOf('-') <= 0) ||
                             (_licensePlateNumber.Length == _selectedCountry.LpMaxLength && _licensePlateNumber.Count(l => l == '-') == 2)) &&
                            _licensePlateNumber.Count(l => Char.IsNumber(l)) >= 2 &&
                            _licensePlateNumber.Count(l => Char.IsLetter(l)) >= 2
                            )
                        {
                            validInput = true;
                        }
                        break;
                    case QUALARACountry.CNTR_GER:
                        // Alphanumeric targeting only letters with Umlaut such as Ä,Ö,Ü,ä,ö,ü
                        Regex germanLicenseValidator = new Regex(@"^[a-zA-Z0-9äÄöÖüÜ]{1,3}[\s\-]+[a-zA-Z0-9äÄöÖüÜ]+[\s]*[\-]?[\s]*[a-zA-Z0-9äÄöÖüÜ]*(?<!\s\-)$",
                            RegexOptions.IgnoreCase);

                        // The pattern expects 1 to 3 alphanumerics (umlauts allowed), at least one
                        // space or hyphen, alphanumerics, and then optional space, hyphen and more
                        // alphanumerics; the lookbehind rejects an ending of whitespace followed
                        // by a hyphen. For example, "M-AB 123" matches, while "MUNICH123" has no
                        // separator and fails.
                        if (germanLicenseValidator.Matches(_licensePlateNumber).Count >= 1)
                        {
                            validInput = true;
                        }
    
                        break;
                    case QUALARACountry.CNTR_CHE:
                    case QUALARACountry.CNTR_ITA:
                        // Swiss and Italian plates need one or two letters followed only by digits
                        // or dots, with no spaces; for example, "ZH123456" and "TI12.345" match.
                        Regex cheLicenseValidator = new Regex(@"^[a-zA-Z]{1,2}[0-9\.]{1,}$", RegexOptions.IgnoreCase);
                        if (cheLicenseValidator.Matches(_licensePlateNumber).Count >= 1)
                        {
                            validInput = true;
                        }
                        break;
                    case QUALARACountry.CNTR_AUT:
                        // Austria checks the two inputs separately: the number must be 2 to 6
                        // alphanumerics and the region 1 or 2 letters. The joining space is added
                        // only by the length count and the request builder.
                        Regex austriaLicenseValidatorNumberPlate = new Regex(@"^(?<code>[A-Za-z0-9]{2,6})$", RegexOptions.IgnoreCase); 
                        Regex austriaLicenseValidatorDistrict = new Regex(@"^(?<districtCode>[A-Za-z]{1,2})$", RegexOptions.IgnoreCase);
                        if (austriaLicenseValidatorNumberPlate.Matches(_licensePlateNumber).Count >= 1 &&
                            austriaLicenseValidatorDistrict.Matches(_licensePlateRegion).Count >= 1)
                        {
                            validInput = true;
                        }
                        break;
                    // Every other country needs only to fit within its length limits.
                    default:
                        validInput = true;
                        break;
                }
            }

            return validInput;
        }

        private int GetLicensePlateNumberLength()
        {
            int input = _licensePlateNumber.Length;

            // Austria counts region, one space and number together; for example, region "W" and
            // number "12345" give 1 + 1 + 5 = 7.
            if (_selectedCountry.Country == QUALARACountry.CNTR_AUT)
            {
                input += _licensePlateRegion.Length + 1; //A space between region and number-code
            }
            else if (_selectedCountry.Country == QUALARACountry.CNTR_CAN)
            {
                // Canada ignores whitespace when counting, so "ABC 123" counts as 6.
                input = _licensePlateNumber.Count(c => !Char.IsWhiteSpace(c));
            }

            return input;
        }

        private void cancelRunningTasks()
        {
            // Reading the field once means the null check and Cancel act on the same source.
            var cts = _cancellationTokenSource;

            if (cts != null)
                cts.Cancel();

            // Busy ends at once, while the cancelled request finishes and reports on its own
            // later.
            IsBusy = false;
        }
        private async Task submitLicensePlate()
        {
            // Setting busy here disables the submit button through canSubmit for the whole
            // request.
            IsBusy = true;
            FooterStatus = string.Empty;

            // The constructor creates this collection, so it can be cleared without a null check.
            VehicleRegistrationList.Clear();

            FennozoVRSClient fennozoVRSClient = null;
            VehicleRequestInfo requestInfo = null;
            var vrsServer = string.Empty;
            var vrsUserName = string.Empty;
            var vrsPassword = string.Empty;
            var extStatusDesc = string.Empty;
            var viaQUALARAGateway = false;

            _networkStatus.SetNetworkStatus();
            // Each submit gets a new source with a 30-second timeout, which cancelRunningTasks and
            // the timeout can both trigger.
            _cancellationTokenSource = new CancellationTokenSource();
            _cancellationTokenSource.CancelAfter(30 * 1000);

            _qualaraLogger.Info("submitLicensePlate called");

            // Step loop over all four states: START builds the request,
            // SET_REQUEST_SERVER_CREDENTIALS picks the server, CALL_VRS_REST_SERVICE sends the
            // request, and CHECK interprets the reply.
            int STATE = (int)State.START;

            int NUM_STATES = (int)State.CHECK;
            int error = (int)Errors.NO_ERROR;

            do
            {
                switch (STATE)
                {
                    case (int)State.START:
                        // Checked against the status refreshed by SetNetworkStatus at the top of
                        // this method; only UNAVAILABLE stops here.
                        if (QUALARAFunctions.InternetAvailable == InternetAvailability.UNAVAILABLE)
                        {
                            await showWarning(ResourceMobile.NO_CONNCECTION, ResourceMobile.NO_INTERNET_CONNECTION + Environment.NewLine + ResourceMobile.INTERNET_CONNECTION_IS_REQUIRED + Environment.NewLine + ResourceMobile.ESTABLISH_INTERNET_CONNECTION, false);
                            IsBusy = false;

                            STATE = NUM_STATES;
                            break;
                        }

                        try
                        {
                            // Cleared before each request so the CHECK step never reads a reply
                            // left over from an earlier submit.
                            _licensePlateReply = null;
                            requestInfo = createLicensePlateRequestInfo();
                        }
                        catch (Exception exception)
                        {
                            LogException(exception);
                            error = (int)Errors.LICENSEPLATESELECTIONVIEWMODEL_SUBMITLICENSEPLATE_CREATELICENSEPLATEREQUESTINFO_ERROR;
                            IsBusy = false;
                        }

                        break;

                    case (int)State.SET_REQUEST_SERVER_CREDENTIALS:
                        // For Belgium, SetServerCredentials may push the Belgian settings page
                        // when IDs are missing; the loop still goes on to send the request.
                        _qualaraLogger.Info("Setting request server settings for " + SelectedCountry.LicensePlateCountryName);

                        (vrsServer, vrsUserName, vrsPassword, viaQUALARAGateway) = await SetServerCredentials();

                        break;

                    case (int)State.CALL_VRS_REST_SERVICE:

                        // The callee builds the client itself and stores the reply in
                        // _licensePlateReply. It returns error text for CHECK, or extStatusDesc
                        // unchanged when there is none.
                        extStatusDesc = await SetFennozoVRSClient(fennozoVRSClient, requestInfo, vrsServer, vrsUserName, vrsPassword, extStatusDesc, viaQUALARAGateway);
                        break;

                    case (int)State.CHECK:
                        if (_licensePlateReply != null)
                        {
                            _qualaraLogger.Info("Received licenseplate reply");
                            // The raw status code is cast to BasicStatus. A match goes to
                            // DetermineRegistrationMatchOutcome, whose return value can stop the
                            // loop; any other status only shows a warning.
                            switch ((BasicStatus)_licensePlateReply.LicensePlateInfo.RequestStatus.StatusCode)
                            {
                                case BasicStatus.RegistrationMatch:
                                    error = await DetermineRegistrationMatchOutcome(_licensePlateReply, extStatusDesc, error);
                                    break;
                                case BasicStatus.NoRegistrationMatch:
                                    // For a no-match reply, the reason text comes from
                                    // VRSFunctions, built from the request status, the request
                                    // type, the selected country and the extended status code.
                                    extStatusDesc = VRSFunctions.GetNoRegistrationReason(_licensePlateReply.LicensePlateInfo.RequestStatus, VRSRequestType.LicensePlateRequest, SelectedCountry.Country, _licensePlateReply.LicensePlateInfo.RequestStatus.StatusCodeExt);
                                    await showWarning(ResourceMobile.MESSAGE_VRS_REQUEST_WARNING, extStatusDesc, false);
                                    break;
                                default:
                                    // For an unknown status, the error text from the request is
                                    // shown, or a generic service-error message when that text is
                                    // blank.
                                    await showWarning(ResourceMobile.MESSAGE_VRS_REQUEST_WARNING, string.IsNullOrWhiteSpace(extStatusDesc) ? ResourceMobile.MESSAGE_VRS_REQUEST_SERVICE_ERROR + Environment.NewLine + ResourceMobile.UNKNOWN_FAILURE : extStatusDesc, false);
                                    break;
                            }
                        }
                        else
                        {
                            // With no reply, the warning shows extStatusDesc. showWarning skips
                            // blank messages, so a request whose failure was only logged leaves no
                            // popup here.
                            await showWarning(ResourceMobile.REQUEST_FAILED, extStatusDesc, false);
                        }

                        break;
                }

                STATE++;

            } while (STATE <= NUM_STATES && error == (int)Errors.NO_ERROR);
        }

        private async Task<string> SetFennozoVRSClient(FennozoVRSClient fennozoVRSClient, VehicleRequestInfo requestInfo, string vrsServer, string vrsUserName, string vrsPassword, string extStatusDesc, bool viaQUALARAGateway)
        {
            try
            {
                // The inner catch takes every failure of the request itself, so the outer
                // TaskCanceledException, VehicleRegistrationServiceException and general handlers
                // only see failures from building the client.
                try
                {
                    // The client is built from the chosen gateway flag, the proxy bypass setting
                    // and the server credentials passed in.
                    fennozoVRSClient = new FennozoVRSClientBuilder()
                                        .ConnectViaQUALARAGateway(viaQUALARAGateway)
                                        .SetBypassSystemProxy(SystemSettings.Instance.BypassSystemProxy)
                                        .SetVRSServer(vrsServer, vrsUserName, vrsPassword)
                                        .Build();

                    try
                    {
                        var licensePlateReplyTask = fennozoVRSClient.LicensePlate.RequestLicensePlate(requestInfo, _cancellationTokenSource.Token)
                            .ConfigureAwait(false);

                        _licensePlateReply = await licensePlateReplyTask;

                        // A request can return normally after a cancel, so the token is checked
                        // afterwards and the outcome is reported as cancelled.
                        if (_cancellationTokenSource.IsCancellationRequested)
                        {
                            await showWarning(ResourceMobile.MSG_TITLE_WARNING, ResourceMobile.MSG_PROCESS_CANCELLED, true);
                            _qualaraLogger.Error("User cancelled operation");
                        }
                    }
                    catch (Exception ex)
                    {
                        // A cancel, by the user or by the 30-second timeout, shows the cancelled
                        // warning. Other failures are only logged and leave extStatusDesc
                        // unchanged.
                        if (_cancellationTokenSource.IsCancellationRequested)
                        {
                            await showWarning(ResourceMobile.MSG_TITLE_WARNING, ResourceMobile.MSG_PROCESS_CANCELLED, true);
                            _qualaraLogger.Error($"User cancelled operation");
                        }
                        else
                            _qualaraLogger.Error(ex);
                    }
                }
                catch (TaskCanceledException tcEx)
                {
                    // A cancel raised while building the client is reported to the user and
                    // logged.
                    await showWarning(ResourceMobile.MSG_TITLE_WARNING, ResourceMobile.MSG_PROCESS_CANCELLED, true);
                    LogException(tcEx);
                    _qualaraLogger.Error($"User cancelled operation");
                }
                catch (VehicleRegistrationServiceException vrsException)
                {
                    LogException(vrsException);
                    _qualaraLogger.Error($"HTTP: {vrsException.HttpStatusCode} Message: {vrsException.Message}");

                    // For example, status 503 with message "Unavailable" produces the
                    // service-error text, then "HTTP: 503", then the exception-info label with a
                    // colon, then the message, each on its own line.
                    extStatusDesc = string.Format("{0}{1}HTTP: {2}{3}{4}:{5}{6}", ResourceMobile.MESSAGE_VRS_REQUEST_SERVICE_ERROR, Environment.NewLine,
                        vrsException.HttpStatusCode, Environment.NewLine, ResourceMobile.EXCEPTION_INFO, Environment.NewLine,
                        vrsException.Message);
                }
                catch (Exception exception)
                {
                    LogException(exception);
                    extStatusDesc = ResourceMobile.MESSAGE_VRS_REQUEST_SERVICE_ERROR + Environment.NewLine + ResourceMobile.EXCEPTION_INFO + ":" + Environment.NewLine + exception.Message;
                }
            }
            finally
            {
                // Always posted to the main thread once the request is over: busy ends and the
                // result list accepts taps again.
                Device.BeginInvokeOnMainThread(() =>
                {
                    IsBusy = false;
                    ListItemsEnabled = true;
                });
            }

            return extStatusDesc;
        }

        /// <summary>
        /// One registration with at least one QUALARA match, or several registrations, lead to the
        /// result list. One registration without a QUALARA match leads to its warnings, then the
        /// no-match reason with the registration description. The list is built in work posted to
        /// the main thread and not awaited here.
        /// </summary>
        private async Task<int> DetermineRegistrationMatchOutcome(ILicensePlateReply _licensePlateReply, string extStatusDesc, int error)
        {
            string betterMatch;
            // One registration takes the single-result path below; any other quantity goes
            // straight to the result list.
            if (_licensePlateReply.LicensePlateInfo.RegistrationQuantity == 1)
            {
                if (_licensePlateReply.LicensePlateInfo.Results[0].QUALARAQuantity >= 1)
                {
                    Device.BeginInvokeOnMainThread(async () =>
                    {
                        error = await showVehicleRegistrationResults();
                    });
                }
                else
                {
                    if (_licensePlateReply.LicensePlateInfo.Results != null)
                    {
                        // Each result's warning is shown in turn, waiting each time until the user
                        // closes the popup.
                        foreach (var vehicleResult in _licensePlateReply.LicensePlateInfo.Results)
                        {
                            await showVehicleResultWarning(vehicleResult);
                        }
                    }

                    // The final warning joins the no-match reason, a blank line, and the label
                    // followed by the first registration's description.
                    betterMatch = ResourceMobile.MESSAGE_VRS_REQUEST_NO_QUALARA_MATCH_REGISTRATION_DESCRIPTION + ":" + Environment.NewLine +
                                  _licensePlateReply.LicensePlateInfo.Results[0].RegistrationDescription;
                    // The reason text comes from the first result's QUALARAStatus.
                    extStatusDesc = VRSFunctions.GetNoQualaraReason(_licensePlateReply.LicensePlateInfo.Results[0].QUALARAStatus);
                    await showWarning(ResourceMobile.MESSAGE_VRS_REQUEST_WARNING,
                        extStatusDesc + Environment.NewLine + Environment.NewLine + betterMatch, false);
                }
            }
            else
            {
                Device.BeginInvokeOnMainThread(async () => { error = await showVehicleRegistrationResults(); });
            }

            return error;
        }

        private async Task<(string, string, string, bool)> SetServerCredentials()
        {
            var vrsServer = string.Empty;
            var vrsUserName = string.Empty;
            var vrsPassword = string.Empty;
            bool viaQUALARAGateway = false;
            // Belgium and Germany use their own server settings and never the gateway. Every other
            // country uses the gateway when UseQualaraGateway is set, and the default service
            // otherwise.
            switch (SelectedCountry.Country)
            {
                case QUALARACountry.CNTR_BEL:
                    vrsServer = string.Format("{0}:{1}", SystemSettings.Instance.VrsServiceBaseAddressBelgium, SystemSettings.Instance.VrsServicePortBelgium);
                    vrsUserName = SystemSettings.Instance.VrsServiceUsernameBelgium;
                    vrsPassword = SystemSettings.Instance.VrsServicePasswordBelgium;
                    viaQUALARAGateway = false;

                    // The Belgian IDs are read again here to decide whether the settings page must
                    // be shown.
                    var customSettingsBE = SystemSettings.Instance.GetBelgiumCustomSettings();

                    // If the settings object is null or any of these five IDs is blank, the
                    // Belgian settings page is pushed and busy is cleared. The credentials are
                    // still returned, and the request goes ahead.
                    if (customSettingsBE == null || string.IsNullOrWhiteSpace(customSettingsBE.UserId) || 
                        string.IsNullOrWhiteSpace(customSettingsBE.UserNationalId) || 
                        string.IsNullOrWhiteSpace(customSettingsBE.TargetOrganisationCompanyId) || 
                        string.IsNullOrWhiteSpace(customSettingsBE.TargetOrganisationId) || 
                        string.IsNullOrWhiteSpace(customSettingsBE.OrganisationId))
                    {
                        await Application.Current.MainPage.Navigation.PushAsync(new CustomSettingsBelgiumPage());

                        Device.BeginInvokeOnMainThread(() =>
                        {
                            IsBusy = false;
                        });
                    }

                    break;
                case QUALARACountry.CNTR_GER:
                    // Germany always uses its own address, port and credentials from
                    // SystemSettings.
                    vrsServer = string.Format("{0}:{1}", SystemSettings.Instance.VrsServiceBaseAddressGermany, SystemSettings.Instance.VrsServicePortGermany);
                    vrsUserName = SystemSettings.Instance.VrsServiceUsernameGermany;
                    vrsPassword = SystemSettings.Instance.VrsServicePasswordGermany;
                    viaQUALARAGateway = false;
                    break;
                default:

                    // Only this branch honours the gateway setting.
                    viaQUALARAGateway = SystemSettings.Instance.UseQualaraGateway;
                    if (viaQUALARAGateway)
                    {
                        vrsServer = string.Format("{0}:{1}", SystemSettings.Instance.QualaraGatewayBaseAddress, SystemSettings.Instance.QualaraGatewayPort);
                        vrsUserName = SystemSettings.Instance.QualaraGatewayUsername;
                        vrsPassword = SystemSettings.Instance.QualaraGatewayPassword;
                    }
                    else
                    {
                        vrsServer = string.Format("{0}:{1}", SystemSettings.Instance.VrsServiceBaseAddress, SystemSettings.Instance.VrsServicePort);
                        vrsUserName = "fennozo";
                        vrsPassword = "<VRS_PASSWORD>";
                    }

                    break;
            }

            return (vrsServer, vrsUserName, vrsPassword, viaQUALARAGateway);
        }

        private async Task<int> showVehicleRegistrationResults()
        {
            var groupedResults = new ObservableCollection<GroupedVRSSelectionItems>();
            bool includeStatusInGroupHeader = false;

            // The State names serve only as step numbers here: START checks the reply,
            // SET_REQUEST_SERVER_CREDENTIALS builds the groups, CALL_VRS_REST_SERVICE publishes
            // them, and CHECK shows the per-registration warnings.
            int STATE = (int)State.START;
            int NUM_STATES = (int)State.CHECK;
            int error = (int)Errors.NO_ERROR;

            do
            {
                switch (STATE)
                {
                    case (int)State.START:
                        if (_licensePlateReply != null && _licensePlateReply.LicensePlateInfo != null)
                        {
                            // With several registrations the footer shows the count, for example
                            // "<status text> (3)".
                            if (_licensePlateReply.LicensePlateInfo.RegistrationQuantity > 1)
                            {
                                FooterStatus = string.Format("{0} ({1})", ResourceMobile.STATUS_VRS_REQUEST_MULTIPLE_VEHICLES_REGISTERED, _licensePlateReply.LicensePlateInfo.RegistrationQuantity);
                                includeStatusInGroupHeader = true;
                            }
                            else
                            {
                                var vehicleResult = _licensePlateReply.LicensePlateInfo.Results[0];
                                // Both branches set this flag, so every group header built here
                                // carries its status lines.
                                includeStatusInGroupHeader = true;
                            }
                        }
                        else
                            error = (int)Errors.LICENSEPLATESELECTIONVIEWMODEL_SHOWVEHICLEREGISTRATIONRESULTS_EMPTY_REPLY;

                        break;

                    case (int)State.SET_REQUEST_SERVER_CREDENTIALS:
                        // The loop stops at the first null group, and the groups built before it
                        // are still shown.
                        foreach (var vehicleResult in _licensePlateReply.LicensePlateInfo.Results)
                        {
                            GroupedVRSSelectionItems vehicleRegistration = await getGroupedVRSSelectionItems(vehicleResult, includeStatusInGroupHeader);

                            if (vehicleRegistration == null)
                                break;

                            groupedResults.Add(vehicleRegistration);
                        }
                        break;

                    case (int)State.CALL_VRS_REST_SERVICE:

                        // Replacing the whole collection raises a single property change instead
                        // of one notification per added group.
                        VehicleRegistrationList = groupedResults;
                        ListItemsEnabled = true;

                        break;

                    case (int)State.CHECK:
                        //Add warnings for each registration
                        foreach (var vehicleResult in _licensePlateReply.LicensePlateInfo.Results)
                        {
                            await showVehicleResultWarning(vehicleResult);
                        }
                        break;
                }

                STATE++;

            } while (STATE <= NUM_STATES && error == (int)Errors.NO_ERROR);

            return error;
        }

        private async Task showVehicleResultWarning(VehicleResult vehicleResult)
        {
            // Blank warning text means no popup. Unlike showWarning, this does not check whether a
            // popup is already open, and it always waits.
            var warning = VRSFunctions.GetVehicleResultWarning(vehicleResult);
            if (!string.IsNullOrWhiteSpace(warning))
            {
                WarningHeader = ResourceMobile.MESSAGE_VRS_REQUEST_WARNING;
                // With several registrations the message starts with that registration's
                // description and a blank line, so the popup names the registration it is about.
                if (_licensePlateReply.LicensePlateInfo.RegistrationQuantity > 1)
                {
                    WarningMessage = vehicleResult.RegistrationDescription + Environment.NewLine
                        + Environment.NewLine + warning;
                }
                else
                {
                    WarningMessage = warning;
                }
                ShowWarning = true;

                // Polls every 100 ms until the popup is closed through CancelPopupCommand, or
                // through onDisappearing on non-phone devices.
                while (ShowWarning)
                {
                    await Task.Delay(100);
                }
            }
        }

        private async Task showWarning(string warningTitle, string warningMessage, bool awaitResult)
        {
            // A blank message, or a popup that is already open, means nothing is shown and the
            // call returns at once, even when awaitResult is true.
            if (!string.IsNullOrWhiteSpace(warningMessage) && !ShowWarning)
            {
                WarningHeader = warningTitle;
                WarningMessage = warningMessage;
                ShowWarning = true;

                // Only awaitResult true waits for the popup to close; false leaves it open and
                // returns.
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
        /// Builds one group for a registration: header, optional id for registration data, status
        /// lines, and one item per QUALARA match, or a single placeholder item when there is none.
        /// </summary>
        private async Task<GroupedVRSSelectionItems> getGroupedVRSSelectionItems(VehicleResult vehicleResult, bool includeStatusInGroupHeader)
        {
            var regNr = string.Empty;
            var weightInKg = string.Empty;
            var groupHeader = string.Empty;
            GroupedVRSSelectionItems vehicleRegistration = null;
            var vehicleRegistrationId = string.Empty;
            var groupedStatus = string.Empty;
            var groupedExtendedStatus = string.Empty;

            // Reset for each group so the previous group's mark does not carry over.
            ShowInformationMark = false;

            // Subscription info is loaded again for each group; a load error is only logged, and
            // the items are still built.
            Activation currentActivation = QUALARAFunctions.InitialiseActivationObject(ActivationInformationStoreType.XML);
            var error = await currentActivation.LoadSubscriptionInfo();
            if (error != (int)Errors.NO_ERROR)
                _qualaraLogger.Error($"{nameof(getGroupedVRSSelectionItems)}: {nameof(currentActivation.LoadSubscriptionInfo)} returned errorcode: {error}");

            ICRSDataAccessFactory dataAccessFactory = new QUALARADataAccessFactory();
            // The local database access is created here but opened only in the CHECK step, and
            // only when there are matches.
            var qualaraDB = dataAccessFactory.Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;

            // Steps: START picks header, id and status; SET_REQUEST_SERVER_CREDENTIALS creates the
            // group; CALL_VRS_REST_SERVICE checks the region descriptions; CHECK adds the items. A
            // non-zero code from CheckDescriptionWithRegions skips CHECK, and the group comes back
            // with no items.
            int STATE = (int)State.START;
            error = (int)Errors.NO_ERROR;
            int NUM_STATES = (int)State.CHECK;

            do
            {
                switch (STATE)
                {
                    case (int)State.START:
                        // The full registration description becomes the header; a shortened form
                        // is derived from it in the next step.
                        groupHeader = vehicleResult.RegistrationDescription;

                        switch (SelectedCountry.Country)
                        {
                            case QUALARACountry.CNTR_ITA:
                            case QUALARACountry.CNTR_CHE:
                                // Swiss and Italian groups get an id and the information mark only
                                // when the result has a RegistrationId and the product is
                                // RDW_PLUS.
                                if (!string.IsNullOrWhiteSpace(vehicleResult.RegistrationId) &&
                                    QUALARAFunctions.QualaraActivation.SubscriptionInfo.Product == QUALARAProduct.QUALARA_PRODUCTID_RDW_PLUS)
                                {
                                    vehicleRegistrationId = vehicleResult.RegistrationId;
                                    ShowInformationMark = true;
                                }

                                break;
                            case QUALARACountry.CNTR_NLD:
                                // Dutch groups use the typed number as the id under RDW_PLUS; the
                                // mark follows whether an id was set.
                                if (QUALARAFunctions.QualaraActivation.SubscriptionInfo.Product == QUALARAProduct.QUALARA_PRODUCTID_RDW_PLUS)
                                    vehicleRegistrationId = _licensePlateNumber;
                                ShowInformationMark = !string.IsNullOrEmpty(vehicleRegistrationId);

                                break;
                            default:
                                break;
                        }

                        if (includeStatusInGroupHeader)
                        {
                            // The group status is the extended status description when present;
                            // the extended status comes from the result's info table.
                            if (vehicleResult.QUALARAStatus != null && !string.IsNullOrEmpty(vehicleResult.QUALARAStatus.StatusCodeDescExt))
                                groupedStatus = vehicleResult.QUALARAStatus.StatusCodeDescExt;
                            groupedExtendedStatus = VRSFunctions.GetExtendedStatusFromResultInfoTable(vehicleResult.ResultInfoTable);
                        }

                        break;

                    case (int)State.SET_REQUEST_SERVER_CREDENTIALS:
                        // ShortHeader is cut at the first comma: "Make Model, 2015" gives "Make
                        // Model". A comma at index 0, or no comma, keeps the whole header.
                        vehicleRegistration = new GroupedVRSSelectionItems()
                        {
                            LongHeader = groupHeader,
                            ShortHeader = groupHeader.IndexOf(",") > 0 ? groupHeader.Substring(0, groupHeader.IndexOf(",")) : groupHeader,
                            Id = vehicleRegistrationId,
                            GroupedStatus = groupedStatus,
                            GroupedExtendedStatus = groupedExtendedStatus,
                            ShowInformationMark = ShowInformationMark
                        };
                        break;

                    case (int)State.CALL_VRS_REST_SERVICE:
                        // Checks the descriptions of the matches against regions; its return code
                        // decides whether the CHECK step runs.
                        error = await VRSFunctions.CheckDescriptionWithRegions(vehicleResult.QUALARAResults);
                        break;

                    case (int)State.CHECK:
                        if (vehicleResult.QUALARAQuantity > 0)
                        {
                            // The label shown on each item: USA adds the state abbreviation
                            // ("ABC123, CA"), Switzerland and Italy add the colour name, Austria
                            // puts the region before the number ("W 12345"), and other countries
                            // use the number alone.
                            if (SelectedCountry.Country == QUALARACountry.CNTR_USA)
                                regNr = LicensePlateNumber + ", " + SelectedState.StateAbbreviation;
                            else if (SelectedCountry.Country == QUALARACountry.CNTR_CHE || SelectedCountry.Country == QUALARACountry.CNTR_ITA)
                                regNr = LicensePlateNumber + ", " + SelectedCheColor.LpCheColorName;
                            else if (SelectedCountry.Country == QUALARACountry.CNTR_AUT)
                                regNr = string.IsNullOrWhiteSpace(LicensePlateRegion) ? LicensePlateNumber :
                                    LicensePlateRegion + " " + LicensePlateNumber;
                            else
                                regNr = LicensePlateNumber;

                            if (vehicleResult.VehicleProperties != null)
                            {
                                uint tempWeightInKg;
                                // The weight is shown only when present and above zero; for
                                // example, 1450 gives "1450 kg".
                                if (vehicleResult.VehicleProperties.WeightInKg != null)
                                {
                                    tempWeightInKg = (uint) vehicleResult.VehicleProperties.WeightInKg;
                                    if (tempWeightInKg > 0)
                                        weightInKg = string.Format("{0} kg", tempWeightInKg);
                                }
                            }

                            currentActivation.SubscriptionInfo.InLiteEdition();

                            // get current language abbreviation
                            var lng_abbr = Utils.GetCompatibleLanguageAbbreviation(null);
                            // The local database is opened in the current language before the
                            // vehicle type of each match is looked up.
                            qualaraDB.Initialise(QUALARAFunctions.DBPath, lng_abbr, false);

                            foreach (var qualaraMatch in vehicleResult.QUALARAResults)
                            {
                                var vehicleType = await qualaraDB.GetDBVehicleType(qualaraMatch.RecId);
                                // In the lite edition only cars count as included in the licence;
                                // outside it every match does. onItemTapped refuses items that are
                                // not included.
                                var isIncludedInLicense = !currentActivation.SubscriptionInfo.InLiteEdition() || vehicleType == VehicleType.VEHICLE_TYPE_CAR;

                                // The fuel type is passed as a delegate over this result's
                                // ResultInfoTable rather than as a value, and onItemTapped hands
                                // that delegate on to VehicleRegistrationInfo.
                                var selectionItem = new VRSSelectionItem(() => VRSFunctions.GetFuelType(vehicleResult.ResultInfoTable))
                                {
                                    ItemObject = qualaraMatch,
                                    ItemDescription = qualaraMatch.Description,
                                    ItemDetails = string.Format("ID: {0} | {1} | v{2}", qualaraMatch.RecId, qualaraMatch.QUALARAFileName, qualaraMatch.QUALARAFileVersion),
                                    RegNr = regNr,
                                    WeightInKg = weightInKg,
                                    IsIncludedInLicense = isIncludedInLicense
                                };

                                vehicleRegistration.Add(selectionItem);
                            }
                        }
                        else
                        {
                            // Placeholder for a registration without a QUALARA match. Its ItemObject
                            // is the status string, which onItemTapped shows as a warning; a blank
                            // status means nothing is shown.
                            var dummyItem = new VRSSelectionItem()
                            {
                                ItemObject = groupedStatus,
                                ItemDescription = ResourceMobile.MESSAGE_VRS_REQUEST_NO_QUALARA_MATCH_DUMMY_RESULT,
                                IsIncludedInLicense = true
                            };

                            // The group always ends up with at least one item, so a registration
                            // without matches still shows a row.
                            vehicleRegistration.Add(dummyItem);
                        }

                        break;
                }

                STATE++;

            } while (STATE <= NUM_STATES && error == (int)Errors.NO_ERROR);

            return vehicleRegistration;
        }

        private VehicleRequestInfo createLicensePlateRequestInfo()
        {
            // Combines the per-country registration info with the device and app settings into one
            // license plate request.
            var reqsettings = createVehicleRequestSettings();
            var licenseplateInfo = createLicensePlateVehicleRegistrationInfo();

            return new LicensePlateVehicleRequestInfoBuilder()
                .SetVehicleRegistrationInfo(licenseplateInfo)
                .SetVehicleRequestSettings(reqsettings)
                .Build();
        }

        private RegistrationInfo createLicensePlateVehicleRegistrationInfo()
        {
            RegistrationInfo info = null;
            var selectedCheColorCode = CheColorCode.WHITE;

            // Each country chooses its own builder and extra field: the US state, the plate colour
            // for Switzerland and Italy, the vehicle type for Finland, or nothing.
            switch (_selectedCountry.Country)
            {
                case QUALARACountry.CNTR_USA:
                    var usaState = _selectedState.StateAbbreviation;
                    info = new LicensePlateRegistrationInfoBuilderUS()
                            .SetVehicleRegistration(_licensePlateNumber)
                            .SetUSAState(usaState)
                            .Build();
                    break;

                case QUALARACountry.CNTR_CHE:
                case QUALARACountry.CNTR_ITA:
                    // The colour enum is sent as its int value.
                    selectedCheColorCode = _selectedCheColor.LpCheColorCode;
                    info = new LicensePlateRegistrationInfoBuilderCH()
                            .SetVehicleRegistration(_licensePlateNumber)
                            .SetLicensePlateColour((int)selectedCheColorCode)
                            .Build();
                    break;

                case QUALARACountry.CNTR_FIN:
                    // The Finnish vehicle type is sent as its int value.
                    var finlandVehicleTypeCode = _selectedFinlandVehicleTypeCode.FinlandVehicleTypeCode;
                    info = new LicensePlateRegistrationInfoBuilderFIN()
                                .SetVehicleRegistration(_licensePlateNumber)
                                .SetVehicleType((int)finlandVehicleTypeCode)
                                .Build();
                    break;

                case QUALARACountry.CNTR_AUT:
                    // Austria sends region and number joined by one space, for example "W 12345",
                    // which matches the +1 counted in GetLicensePlateNumberLength.
                    var fullNumberPlate = LicensePlateRegion + " " + LicensePlateNumber;
                    info = new LicensePlateRegistrationInfoBuilder()
                                .SetVehicleRegistration(fullNumberPlate)
                                .Build();
                    break;

                default:
                    info = new LicensePlateRegistrationInfoBuilder()
                                .SetVehicleRegistration(_licensePlateNumber)
                                .Build();
                    break;
            }

            return info;
        }

        private VehicleRequestSettings createVehicleRequestSettings()
        {
            VehicleRequestSettings vehicleRequestSettings = null;
            CustomSettings customSettings = null;

            // Returns null until _devProperties has been filled.
            if (_devProperties != null)
            {
                // Belgium uses the custom builder with the Belgian IDs, and every other country
                // the default builder. Both send country, language, database version, software
                // version, device ID, device name, and the platform name as the OS version.
                if (SelectedCountry.Country != QUALARACountry.CNTR_BEL)
                {
                    vehicleRequestSettings = new VehicleRequestSettingsDefaultBuilder()
                        .SetCountry((int) SelectedCountry.Country)
                        .SetQUALARALanguage((int) SystemSettings.Instance.QUALARA_Language)
                        .SetDatabaseVersion(QUALARAFunctions.DBVersion)
                        .SetSofwareVersion(_devProperties.SoftwareVersion)
                        .SetIdentificationCode(QUALARAFunctions.QualaraActivation.SubscriptionInfo.DeviceID)
                        .SetDevice(_devProperties.DeviceName)
                        .SetOSVersion(Device.RuntimePlatform)
                        .Build();
                }
                else
                {
                    // Null Belgian settings yield null custom settings, which are passed to the
                    // builder as they are.
                    customSettings = createBelgiumCustomSettings();

                    vehicleRequestSettings = new VehicleRequestSettingsCustomBuilder()
                        .SetCountry((int)SelectedCountry.Country)
                        .SetQUALARALanguage((int)SystemSettings.Instance.QUALARA_Language)
                        .SetDatabaseVersion(QUALARAFunctions.DBVersion)
                        .SetSofwareVersion(_devProperties.SoftwareVersion)
                        .SetIdentificationCode(QUALARAFunctions.QualaraActivation.SubscriptionInfo.DeviceID)
                        .SetDevice(_devProperties.DeviceName)
                        .SetOSVersion(Device.RuntimePlatform)
                        .SetCustomSettings(customSettings)
                        .Build();
                    }
            }

            return vehicleRequestSettings;
        }

        private CustomSettings createBelgiumCustomSettings()
        {
            CustomSettings customSettings = null;
            var customSettingsBE = SystemSettings.Instance.GetBelgiumCustomSettings();

            // The Belgian stored settings are copied field by field into the request's custom
            // settings object.
            if (customSettingsBE != null)
            {
                CustomSettingsBE belgiumSettings = new CustomSettingsBuilderBE()
                                            .SetUserNationalID(customSettingsBE.UserNationalId)
                                            .SetUserID(customSettingsBE.UserId)
                                            .SetOrganisationCompanyID(customSettingsBE.OrganisationCompanyId)
                                            .SetOrganisationID(customSettingsBE.OrganisationId)
                                            .SetTargetOrganisationCompanyID(customSettingsBE.TargetOrganisationCompanyId)
                                            .SetTargetOrganisationID(customSettingsBE.TargetOrganisationId)
                                            .Build();

                customSettings = belgiumSettings;
            }

            return customSettings;
        }

        private VrdDataRequestInfo createVrdRequestInfo(string regId)
        {
            // Built like the default license plate settings; see createVrdRequestSettings.
            var requestSettings = createVrdRequestSettings();

            // The registration id is the only per-call input; the data version is fixed.
            var vrdRequestInfo = new VrdRequestInfoBuilder()
                        .SetRegistrationId(regId)
                        .SetVrdVersion("1.0")
                        .Build();

            return new VrdDataRequestInfoBuilder()
                        .SetVrdRequestInfo(vrdRequestInfo)
                        .SetVrdRequestSettings(requestSettings)
                        .Build();
        }

        private VehicleRequestSettings createVrdRequestSettings()
        {
            VehicleRequestSettings vehicleRequestSettings = null;

            // The same fields as the default branch of createVehicleRequestSettings. This builder
            // is used for every country, Belgium included, and returns null until _devProperties
            // is set.
            if (_devProperties != null)
            {
                    vehicleRequestSettings = new VehicleRequestSettingsDefaultBuilder()
                    .SetCountry((int)SelectedCountry.Country)
                    .SetQUALARALanguage((int)SystemSettings.Instance.QUALARA_Language)
                    .SetDatabaseVersion(QUALARAFunctions.DBVersion)
                    .SetSofwareVersion(_devProperties.SoftwareVersion)
                    .SetIdentificationCode(QUALARAFunctions.QualaraActivation.SubscriptionInfo.DeviceID)
                    .SetDevice(_devProperties.DeviceName)
                    .SetOSVersion(Device.RuntimePlatform)
                    .Build();
            }

            return vehicleRequestSettings;
        }

        /// <summary>
        /// Opens the rescue graphic for a tapped QUALARA match. Items outside the licence are refused
        /// before the list is locked. ListItemsEnabled stays false while the tap is handled and is
        /// set back on each return path.
        /// </summary>
        private async Task onItemTapped(VRSSelectionItem tappedItem)
        {
            if (tappedItem == null)
                return;

            if (!tappedItem.IsIncludedInLicense)
            {
                var unavailableMessage = ResourceMobile.VEHICLE_UNAVAILABLE_IN_CURRENT_LICENSE;
                await showWarning(ResourceMobile.MESSAGE_VRS_REQUEST_WARNING, unavailableMessage, false);
                return;
            }

            // The list stays locked from here on; every later return path sets it back.
            ListItemsEnabled = false;

            ICRSDataAccessFactory dataAccessFactory = new QUALARADataAccessFactory();
            var qualaraDB = dataAccessFactory.Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;
            var lng_abbr = string.Empty;
            QUALARAResult qualaraResult = null;
            VehicleRegistrationInfo vehicleRegistrationInfo = null;

            if (tappedItem.ItemObject == null)
            {
                ListItemsEnabled = true;
                return;
            }

            // Exact type checks: a string is a placeholder status, and only an exact QUALARAResult
            // goes on. Anything else is ignored.
            if (tappedItem.ItemObject.GetType() == typeof(string))
            {
                // The placeholder's status text is shown, and the method waits until the popup
                // closes before unlocking the list.
                var statusMessage = tappedItem.ItemObject as string;
                await showWarning(ResourceMobile.MESSAGE_VRS_REQUEST_WARNING, statusMessage, true);
                ListItemsEnabled = true;
                return;
            }

            if (tappedItem.ItemObject.GetType() == typeof(QUALARAResult))
            {
                try
                {
                    qualaraResult = tappedItem.ItemObject as QUALARAResult;
                    lng_abbr = Utils.GetCompatibleLanguageAbbreviation(null);
                    // The local database is opened in the current language, which is also stored
                    // with the vehicle below.
                    qualaraDB.Initialise(QUALARAFunctions.DBPath, lng_abbr, false);

                    vehicleRegistrationInfo = new VehicleRegistrationInfo(tappedItem.GetFuelType)
                    {
                        RegNr = tappedItem.RegNr,
                        WeightInKg = tappedItem.WeightInKg,
                    };
                }
                catch (Exception exc)
                {
                    _qualaraLogger.Error(exc, exc.Message);
                }
            }
            else
            {
                ListItemsEnabled = true;
                return;
            }

            // If the tapped match is the vehicle already held in QUALARAVehicle.Instance, with the
            // same RecId and the same RegNr, its graphic page opens again without reloading.
            if (QUALARAVehicle.Instance != null && QUALARAVehicle.Instance.VehicleModelYear != null && qualaraResult.RecId == QUALARAVehicle.Instance.VehicleModelYear.ModelRecID
                && QUALARAVehicle.Instance.VehicleRegInfo != null && vehicleRegistrationInfo.RegNr == QUALARAVehicle.Instance.VehicleRegInfo.RegNr)
            {
                await Application.Current.MainPage.Navigation.PushAsync(new VehicleGraphicPage());
            }
            else if (await qualaraDB.CheckRecID(qualaraResult.RecId))
            {
                // Otherwise, when the RecId exists in the local database, the vehicle is loaded
                // and copied field by field into the shared QUALARAVehicle.Instance before the
                // page opens.
                var vehicle = await QUALARAFunctions.GetQualaraVehicleInfo(qualaraResult.RecId, lng_abbr);

                if (vehicle != null)
                {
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

                    // Both versions are parsed with the invariant culture, so "2.10" reads as 2.1
                    // whatever the device locale.
                    var qualaraFileVersion = Convert.ToDouble(qualaraResult.QUALARAFileVersion, CultureInfo.InvariantCulture.NumberFormat);
                    var qualaraUpdatableVersion = Convert.ToDouble(QUALARAVehicle.Instance.VehicleGraphic.VehicleGraphicUpdVersion, CultureInfo.InvariantCulture.NumberFormat);

                    // A file version higher than the graphic's updatable version marks the vehicle
                    // as not up to date; for example, 3.2 against 3.1.
                    if (qualaraFileVersion > qualaraUpdatableVersion)
                        QUALARAVehicle.Instance.UpToDate = false;

                    await Application.Current.MainPage.Navigation.PushAsync(new VehicleGraphicPage());
                }
                else
                    _qualaraLogger.Error($"GetQualaraVehicleInfo returned null");
            }
            else
                await showWarning(ResourceMobile.MESSAGE_VRS_REQUEST_WARNING, ResourceMobile.NO_MATCH_FOUND, true);

            // Reached after each of the three outcomes above, including the case where the vehicle
            // could not be loaded.
            ListItemsEnabled = true;
        }

        private void LogException(Exception ex)
        {
            // A null exception is ignored. Otherwise the exception and one level of inner
            // exception are logged; deeper inner exceptions are not walked.
            if (ex != null)
            {
                _qualaraLogger.Error(ex, ex.Message);
                if (ex.InnerException != null)
                {
                    _qualaraLogger.Error(ex.InnerException, ex.InnerException.Message);
                }
            }
        }

        /// <summary>
        /// Error codes used by the step loops; any non-zero value ends the loop.
        /// </summary>
        /// <summary>
        /// Steps of the request loops, run in this order.
        /// </summary>
        private enum State : int
        {
            /// <summary>
            /// START is 1, so the loops begin at 1, and each loop's NUM_STATES value is its last
            /// step number: submitLicensePlate runs steps 1 to 4, getRegistrationData steps 1 to 3.
            /// </summary>
            START = 1,
            SET_REQUEST_SERVER_CREDENTIALS,
            CALL_VRS_REST_SERVICE,
            CHECK
        }

        private enum Errors : int
        {
            /// <summary>
            /// NO_ERROR is 0, the value every loop condition compares against; the other codes lie
            /// between 14001 and 14005.
            /// </summary>
            NO_ERROR = 0,
            LICENSEPLATESELECTIONVIEWMODEL_SUBMITLICENSEPLATE_CREATELICENSEPLATEREQUESTINFO_ERROR = 14001,
            LICENSEPLATESELECTIONVIEWMODEL_SHOWVEHICLEREGISTRATIONRESULTS_EMPTY_REPLY = 14002,
            LICENSEPLATESELECTIONVIEWMODEL_ONITEMTAPPED_DBVEHICLE_IS_NULL = 14003,
            LICENSEPLATESELECTIONVIEWMODEL_GRD_CREATEVRDREQUESTINFO_ERROR = 14004,
            LICENSEPLATESELECTIONVIEWMODEL_GRD_RETRIEVEVRD_EXCEPTION = 14005,
        }
    }
}
