/*
 * Shows the dispatch-centre result for one registration and lists the QUALARA vehicles matched to
 * it. A VrsResultInfo arrives through the MVVM Light messenger and goes to ShowResultAsync. That
 * method fills the header texts, looks up each matched vehicle in turn, and adds it as a
 * ManualSelectionItem that carries the registration data. Tapping an item either shows the license
 * warning popup or opens the vehicle through QRCodeSelectionViewModel. AppearingCommand refreshes
 * only the edition and database texts, and the vehicle list is rebuilt only when a new message
 * arrives.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.Models.VRS;
using QUALARA.Fennozo.Globals;
using QUALARA.Fennozo.Resources.Mobile;
using QUALARA.Fennozo.VRS.Models.VRSReply;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.ViewModels
{
    /// <summary>
    /// What the dispatch-centre results send to the result page: one registration's vehicle
    /// result, its registration number and weight.
    /// </summary>
    public class VrsResultInfo
    {
        public VehicleResult vehicleResult { get; set; }
        public string regNr { get; set; }
        public string weight { get; set; }
    }

    /// <summary>
    /// One registration of the dispatch-centre results: its description and status, and the
    /// QUALARA vehicles matched to it; tapping one opens its rescue sheet with the registration data.
    /// </summary>
    public class VrsResultViewModel : ViewModelBase
    {
        #region private members...

        /// <summary>
        /// The last info passed to ShowResultAsync, stored even when it or its vehicle result is
        /// null.
        /// </summary>
        private VrsResultInfo _info;

        private ObservableCollection<ManualSelectionItem> _qualaraVehicleList = new ObservableCollection<ManualSelectionItem>();
        private string _vrsResultDescription = string.Empty;
        private string _vrsResultStatus = string.Empty;
        private string _vrsResultExtendedStatus = string.Empty;
        private string _footerStatus = string.Empty;
        private string _qualaraEdition = string.Empty;
        private string _databaseDescription = string.Empty;
        private bool _showWarning;
        private string _warningHeader = string.Empty;
        private string _warningMessage = string.Empty;

        #endregion

        #region Logger members...

        /// <summary>
        /// Static, so every instance shares it, and each constructor call replaces it with a newly
        /// fetched logger.
        /// </summary>
        private static IQualaraLogger _qualaraLogger;

        #endregion

        #region public members...

        public RelayCommand AppearingCommand { get; private set; } = null;
        public RelayCommand<ManualSelectionItem> ItemTappedCommand { get; private set; } = null;
        public RelayCommand CancelPopupCommand { get; private set; } = null;

        /// <summary>
        /// Each setter here and below raises PropertyChanged only when the value differs, so
        /// assigning an equal string or bool causes no rebinding.
        /// </summary>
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

        public string VrsResultDescription
        {
            get { return _vrsResultDescription; }
            set
            {
                if (value != _vrsResultDescription)
                {
                    _vrsResultDescription = value;
                    RaisePropertyChanged("VrsResultDescription");
                }
            }
        }

        public string VrsResultStatus
        {
            get { return _vrsResultStatus; }
            set
            {
                if (value != _vrsResultStatus)
                {
                    _vrsResultStatus = value;
                    RaisePropertyChanged("VrsResultStatus");
                }
            }
        }

        public string VrsResultExtendedStatus
        {
            get { return _vrsResultExtendedStatus; }
            set
            {
                if (value != _vrsResultExtendedStatus)
                {
                    _vrsResultExtendedStatus = value;
                    RaisePropertyChanged("VrsResultExtendedStatus");
                }
            }
        }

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

        public VrsResultViewModel()
        {
            _qualaraLogger = DependencyService.Get<IQualaraLogManager>().GetLog();
            AppearingCommand = new RelayCommand(onAppearing);
            // RelayCommand takes a synchronous delegate, so the async handler is wrapped in an
            // async lambda and the command returns at its first await.
            ItemTappedCommand = new RelayCommand<ManualSelectionItem>(async (arg) => await onItemTapped(arg));
            // Closing the popup only hides it; the header and message stay set until the next
            // warning overwrites them.
            CancelPopupCommand = new RelayCommand(() => ShowWarning = false);
            // Only results sent after this instance is constructed reach it; each message restarts
            // ShowResultAsync with the new content.
            MessengerInstance.Register<GenericMessage<VrsResultInfo>>(this, async (message) => await ShowResultAsync(message.Content));
        }

        private void onAppearing()
        {
            // Recomputed on every appearance, so changes to the edition or activation show without
            // a new result message.
            QualaraEdition = QUALARAFunctions.CreateQualaraEditionText(true);
            DatabaseDescription = QUALARAFunctions.CreateDatabaseDescriptionText(true);
        }

        /// <summary>Shows one registration's result and loads its matched vehicles.</summary>
        public async Task ShowResultAsync(VrsResultInfo info)
        {
            _info = info;
            // The list is cleared before the null check, so a null info or null vehicle result
            // leaves an empty list while the header texts keep their previous values.
            QualaraVehicleList.Clear();
            var result = info?.vehicleResult;
            if (result == null)
                return;

            VrsResultDescription = result.RegistrationDescription;
            // The status line and the footer both show the registration number.
            VrsResultStatus = info.regNr;
            // A missing result info table gives an empty extended status instead of passing null
            // to the lookup.
            VrsResultExtendedStatus = result.ResultInfoTable == null ? string.Empty : VRSFunctions.GetExtendedStatusFromResultInfoTable(result.ResultInfoTable);
            FooterStatus = info.regNr;

            // The language abbreviation is computed once and used for every vehicle lookup and
            // item text below.
            string lng_abbr = Utils.GetCompatibleLanguageAbbreviation(null);
            // A null result list is replaced by an empty one, so the loop runs zero times.
            foreach (var match in result.QUALARAResults ?? new Fennozo.VRS.Models.VRSReply.Results<QUALARAResult>())
            {
                try
                {
                    // Lookups run one after another, so items appear in the order of the server's
                    // matches, each as soon as it is loaded.
                    var vehicle = await QUALARAFunctions.GetQualaraVehicleInfo(match.RecId, lng_abbr);
                    // A match with no local vehicle info is skipped without an item or a log
                    // entry.
                    if (vehicle == null)
                        continue;

                    var qualaraVehicle = QRCodeSelectionViewModel.FromVehicle(vehicle, lng_abbr);
                    // The registration number, fuel type and weight travel with the vehicle, so
                    // its rescue sheet opens with them; fuel type is empty when the result info
                    // table is null.
                    qualaraVehicle.VehicleRegInfo = new VehicleRegistrationInfo
                    {
                        RegNr = info.regNr,
                        FuelType = result.ResultInfoTable == null ? string.Empty : VRSFunctions.GetFuelType(result.ResultInfoTable),
                        WeightInKg = info.weight
                    };
                    // In the lite edition only cars count as licensed, and in any other edition
                    // every vehicle does; a truck in the lite edition is listed but warns when
                    // tapped. ItemDetails for RecId 512, file name A and version 3 reads "ID: 512
                    // | A | v3".
                    QualaraVehicleList.Add(new ManualSelectionItem
                    {
                        ItemObject = qualaraVehicle,
                        ItemDescription = qualaraVehicle.ToString(),
                        ItemDetails = string.Format("ID: {0} | {1} | v{2}", match.RecId, match.QUALARAFileName, match.QUALARAFileVersion),
                        IsIncludedInLicense = !QUALARAFunctions.QualaraActivation.SubscriptionInfo.InLiteEdition() || qualaraVehicle.VehicleType == QUALARA.Fennozo.Globals.Enums.VehicleType.VEHICLE_TYPE_CAR
                    });
                }
                catch (Exception ex)
                {
                    // A failure on one match is logged and the loop goes on, so the other matched
                    // vehicles are still listed.
                    _qualaraLogger.Error(ex, ex.Message);
                }
            }
        }

        private async Task onItemTapped(ManualSelectionItem tappedItem)
        {
            // A null tap does nothing.
            if (tappedItem == null)
                return;

            if (!tappedItem.IsIncludedInLicense)
            {
                // The header and message are set before ShowWarning, so the popup shows the new
                // texts as soon as it appears.
                WarningHeader = ResourceMobile.MESSAGE_VRS_REQUEST_WARNING;
                WarningMessage = ResourceMobile.VEHICLE_UNAVAILABLE_IN_CURRENT_LICENSE;
                ShowWarning = true;
                return;
            }

            // Only items that wrap a QUALARAVehicle open; any other item object is ignored.
            if (tappedItem.ItemObject is QUALARAVehicle qualaraVehicle)
                await QRCodeSelectionViewModel.OpenVehicleAsync(qualaraVehicle);
        }
    }
}
