/*
 * Looks up vehicles by a nine-digit OEM ID, typed either bare or as two, three and four digits
 * joined by hyphens. The submit command's can-execute check validates the ID and rewrites a bare
 * entry into the hyphenated form. submitOemID then resolves the ID to record ids in the local
 * database and passes them to loadQualaraVehicleList, which adds one item per record to
 * QualaraVehicleList. Tapping an item does one of two things: it shows the warning popup when the
 * vehicle type lies outside the license, or it copies the vehicle onto the shared
 * QUALARAVehicle.Instance and opens the vehicle graphic page. Changing OemID or receiving a
 * "ResetView" message empties the results.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;

using Xamarin.Forms;

using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

using QUALARA.Mobile.App.Views;
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.Interfaces;

using QUALARA.Mobile.App.Data;
using QUALARA.Mobile.App.Data.Enums;
using QUALARA.Mobile.App.Data.Interfaces;

using QUALARA.Fennozo.Globals;
using QUALARA.Fennozo.Resources.Mobile;

namespace QUALARA.Mobile.App.ViewModels
{
    public class OEMIDSelectionViewModel : ViewModelBase
    {
        #region Enums...

        /// <summary>
        /// Error codes used by submitOemID's state loop; any non-zero value ends that loop early.
        /// </summary>
        enum Errors
        {
            // ViewModel
            OEMIDSELECTIONVIEWMODEL_SUBMITOEMID_INVALID_OEM_ID = 16001
        }

        #endregion

        #region private members...

        /// <summary>
        /// The OemID setter reads this field's Count directly, so the list must exist before OemID
        /// is first assigned.
        /// </summary>
        private ObservableCollection<ManualSelectionItem> _qualaraVehicleList;
        private String _qualaraEdition = String.Empty;
        private String _databaseDescription = String.Empty;

        private String _oemID;
        private Boolean _isBusy;

        private Boolean _showWarning;
        private String _warningHeader = "";
        private String _warningMessage = "";
        private List<String> _warningMessages;

        #endregion

        #region Logger members...

        /// <summary>
        /// This field is static, so each new instance replaces the logger shared by all instances.
        /// </summary>
        private static IQualaraLogger _qualaraLogger;
        private readonly IQualaraLogManager _qualaraLogManager;

        #endregion

        #region public members...

        public RelayCommand AppearingCommand { get; private set; } = null;
        public RelayCommand SubmitCommand { get; private set; } = null;
        public RelayCommand<ManualSelectionItem> ItemTappedCommand { get; private set; } = null;
        public RelayCommand CancelPopupCommand { get; private set; } = null;

        public Boolean IsBusy
        {
            get { return _isBusy; }
            set
            {
                // canSubmit returns false while busy, so each change re-evaluates SubmitCommand,
                // disabling it during a search and enabling it afterwards.
                if (value != _isBusy)
                {
                    _isBusy = value;
                    RaisePropertyChanged("IsBusy");
                    SubmitCommand.RaiseCanExecuteChanged();
                }
            }
        }

        public String QualaraEdition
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

        public String DatabaseDescription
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

        public Boolean ShowWarning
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

        public String WarningHeader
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

        public List<String> WarningMessages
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

        public String WarningMessage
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

        public String OemID
        {
            get
            {
                return _oemID;
            }

            set
            {
                // Any change empties the results and re-queries canSubmit. canSubmit may itself
                // assign OemID, so a bare entry such as 123456789 comes back through here as
                // 12-345-6789.
                if (value != _oemID)
                {
                    _oemID = value;

                    // The constructor assigns QualaraVehicleList before OemID, because this line
                    // would fail on a null list.
                    if (_qualaraVehicleList.Count > 0)
                    {
                        QualaraVehicleList.Clear();
                    }

                    RaisePropertyChanged("OemID");
                    SubmitCommand.RaiseCanExecuteChanged();
                }
            }
        }

        #endregion

        public OEMIDSelectionViewModel()
        {
            // The commands are created before anything else, because the IsBusy and OemID setters
            // call SubmitCommand.RaiseCanExecuteChanged.
            AppearingCommand = new RelayCommand(onAppearing);
            SubmitCommand = new RelayCommand(async() => await submitOemID(), canSubmit);
            ItemTappedCommand = new RelayCommand<ManualSelectionItem>(async(arg) => await onItemTapped(arg));
            CancelPopupCommand = new RelayCommand(onCancelPopup);

            // Get a Logger...
            _qualaraLogManager = DependencyService.Get<IQualaraLogManager>();
            _qualaraLogger = _qualaraLogManager.GetLog();

            _qualaraLogger.Info("OEMIDSelectionViewModel constructor called.");

            // Initialisations...
            QualaraVehicleList = new ObservableCollection<ManualSelectionItem>();
            // The backing field starts null, so this assignment counts as a change and runs the
            // setter, which leaves submit disabled for the empty ID.
            OemID = String.Empty;

            // With a null source filter, a "ResetView" message from any sender clears the ID and
            // the results.
            MessagingCenter.Subscribe<System.Object>(this, "ResetView", (s) =>
            {
                OemID = String.Empty;

                // The setter clears the list only when the ID actually changes, so this second
                // clear covers a reset that arrives while the ID is already empty.
                if (QualaraVehicleList?.Count > 0)
                {
                    QualaraVehicleList.Clear();
                }
            }, null);
        }

        private async Task onItemTapped(ManualSelectionItem tappedItem)
        {
            // A null tap is ignored. An item outside the license shows a warning instead of
            // opening.
            if (tappedItem == null) return;

            if (!tappedItem.IsIncludedInLicense)
            {
                String warningMessage = ResourceMobile.VEHICLE_UNAVAILABLE_IN_CURRENT_LICENSE;

                showWarning(ResourceMobile.MESSAGE_VRS_REQUEST_WARNING, warningMessage);
            }
            else
            {
                // This is an exact type comparison, so an ItemObject of any other type, including
                // a subclass, is ignored.
                if (tappedItem.ItemObject.GetType() == typeof(QUALARAVehicle))
                {
                    QUALARAVehicle qualaraVehicle = tappedItem.ItemObject as QUALARAVehicle;

                    // The selection is handed on by overwriting the shared Instance field by
                    // field, and only then is the graphic page pushed.
                    QUALARAVehicle.Instance.VehicleRegion = qualaraVehicle.VehicleRegion;
                    QUALARAVehicle.Instance.VehicleType = qualaraVehicle.VehicleType;
                    QUALARAVehicle.Instance.VehicleGraphic = qualaraVehicle.VehicleGraphic;
                    QUALARAVehicle.Instance.VehicleMake = qualaraVehicle.VehicleMake;
                    QUALARAVehicle.Instance.VehicleModel = qualaraVehicle.VehicleModel;
                    QUALARAVehicle.Instance.VehicleModelInfo = qualaraVehicle.VehicleModelInfo;
                    QUALARAVehicle.Instance.VehicleExtraModelInfo = qualaraVehicle.VehicleExtraModelInfo;
                    QUALARAVehicle.Instance.VehicleBodyStyle = qualaraVehicle.VehicleBodyStyle;
                    QUALARAVehicle.Instance.VehicleBodyStyleInfo = qualaraVehicle.VehicleBodyStyleInfo;
                    QUALARAVehicle.Instance.VehicleRooftopType = qualaraVehicle.VehicleRooftopType;
                    QUALARAVehicle.Instance.VehicleModelYear = qualaraVehicle.VehicleModelYear;
                    QUALARAVehicle.Instance.VehicleLanguageCode = qualaraVehicle.VehicleLanguageCode;

                    await Application.Current.MainPage.Navigation.PushAsync(new VehicleGraphicPage());
                }
            }
        }

        private void onAppearing()
        {
            // The edition and database texts are rebuilt each time the view appears.
            QualaraEdition = QUALARAFunctions.CreateQualaraEditionText(false);
            DatabaseDescription = QUALARAFunctions.CreateDatabaseDescriptionText(false);
        }

        private async Task submitOemID()
        {
            // Setting busy first disables SubmitCommand through canSubmit while this search runs.
            IsBusy = true;

            List<UInt32> rec_ids = null;
            QUALARADataAccessFactory dbfactory = new QUALARADataAccessFactory();
            ILocalQUALARADataAccess qualaraDB = dbfactory.Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;

            // This connection serves only the OEM-ID-to-record-id lookup; loadQualaraVehicleList
            // opens its own connection with a language abbreviation.
            qualaraDB.Initialise(QUALARAFunctions.DBPath, "", false);

            const Int32 STATE_VALIDATE_OEMID = 1;
            const Int32 STATE_LOAD_VEHICLEGRAPHICS = 2;
            const Int32 NUM_STATES = STATE_LOAD_VEHICLEGRAPHICS;

            Int32 error = 0;
            // State 1 validates and fetches record ids, and state 2 loads them. STATE++ after each
            // pass moves to the next state, and the loop stops past NUM_STATES or on a non-zero
            // error.
            Int32 STATE = STATE_VALIDATE_OEMID;

            do
            {
                switch (STATE)
                {
                    case STATE_VALIDATE_OEMID:

                        // ValidateOemID may reformat OemID as a side effect, and the setter then
                        // clears the list.
                        if (!ValidateOemID())
                        {
                            String warningMessage = ResourceMobile.INCORRECT_FORMAT;

                            DependencyService.Get<IToastMessage>().ShortAlert(warningMessage, "");

                            // Jumping to NUM_STATES (2) makes the STATE++ below give 3, so the
                            // loop ends without loading anything.
                            STATE = NUM_STATES;
                        }
                        else
                        {
                            QualaraVehicleList.Clear();

                            // A blank ID sets the error code, which stops the loop before state 2.
                            if (!String.IsNullOrWhiteSpace(_oemID))
                                rec_ids = await qualaraDB.GetRecIDsFromOemID(_oemID);
                            else
                                error = (Int32)Errors.OEMIDSELECTIONVIEWMODEL_SUBMITOEMID_INVALID_OEM_ID;
                        }

                        break;

                    case STATE_LOAD_VEHICLEGRAPHICS:

                        // An empty lookup shows a no-match toast and leaves the list empty.
                        if (rec_ids.Count() > 0)
                        {
                            // A non-zero result would stop the loop, although state 2 is already
                            // the last state.
                            error = await loadQualaraVehicleList(rec_ids);
                        }
                        else
                        {
                            String message = ResourceMobile.NO_MATCH_FOUND + " " + ResourceMobile.MSG_TRY_ANOTHER_SEARCH_METHOD;

                            DependencyService.Get<IToastMessage>().ShortAlert(message, "");
                        }
                        break;
                }

                STATE++;
            }
            while (STATE <= NUM_STATES && error == 0);

            // Busy is cleared after the loop, which re-enables submit if the ID still validates.
            IsBusy = false;
        }

        /// <summary>
        /// Returns an error code for the caller's loop; nothing in this method assigns error, so it
        /// returns 0.
        /// </summary>
        private async Task<Int32> loadQualaraVehicleList(List<UInt32> rec_ids)
        {
            QUALARADataAccessFactory dbfactory = new QUALARADataAccessFactory();
            ILocalQUALARADataAccess qualaraDB = dbfactory.Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;

            const Int32 STATE_SQLITE_QUERY = 1;
            const Int32 NUM_STATES = STATE_SQLITE_QUERY;

            Int32 error = 0;
            // This is a single-state loop: one pass runs the query, then STATE++ gives 2, which
            // exceeds NUM_STATES.
            Int32 STATE = STATE_SQLITE_QUERY;

            do
            {
                switch (STATE)
                {
                    case STATE_SQLITE_QUERY:

                        // For empty input, STATE is set to the last state so that the increment
                        // ends the loop without any query.
                        if (rec_ids.Count == 0)
                        {
                            STATE = NUM_STATES;
                            break;
                        }

                        // Get the extended language abbreviation from the full language.
                        String lng_abbr = Utils.GetCompatibleLanguageAbbreviation(null);

                        // The resolved language abbreviation opens the database here and is also
                        // stored as each vehicle's language code.
                        qualaraDB.Initialise(QUALARAFunctions.DBPath, lng_abbr, false);

                        // Each record id is queried separately. Items are appended in record-id
                        // order; the caller has already cleared the list.
                        foreach (UInt32 rec_id in rec_ids)
                        {
                            QUALARAVehicle qualaraVehicle = new QUALARAVehicle();

                            ResultSet<Vehicle> db_query = await qualaraDB.GetQualaraVehicleInfo(rec_id);
                            // Each record must return exactly one row. A null, empty or multi-row
                            // result stops the foreach: the remaining ids are skipped, items
                            // already added stay, and error stays 0.
                            if (db_query != null && db_query.Count == 1)
                            {
                                qualaraVehicle.VehicleRegion = db_query[0].VehicleRegion;
                                qualaraVehicle.VehicleType = db_query[0].VehicleType;
                                qualaraVehicle.VehicleGraphic = db_query[0].VehicleGraphic;
                                qualaraVehicle.VehicleMake = db_query[0].VehicleMake;
                                qualaraVehicle.VehicleModel = db_query[0].VehicleModel;
                                qualaraVehicle.VehicleModelInfo = db_query[0].VehicleModelInfo;
                                qualaraVehicle.VehicleExtraModelInfo = db_query[0].VehicleExtraModelInfo;
                                qualaraVehicle.VehicleBodyStyle = db_query[0].VehicleBodyStyle;
                                qualaraVehicle.VehicleBodyStyleInfo = db_query[0].VehicleBodyStyleInfo;
                                qualaraVehicle.VehicleRooftopType = db_query[0].VehicleRooftopType;
                                qualaraVehicle.VehicleModelYear = db_query[0].VehicleModelYear;
                                qualaraVehicle.VehicleLanguageCode = lng_abbr;

                                // A blank model info name gets a placeholder caption, set before
                                // ToString() builds the item description.
                                if (String.IsNullOrEmpty(qualaraVehicle.VehicleModelInfo.ModelInfoName))
                                {
                                    qualaraVehicle.VehicleModelInfo.ModelInfoName = ResourceMobile.EMPTY_MODEL_INFO_CAPTION;                                    
                                }

                                // The license flag is computed per item so that onItemTapped can
                                // block vehicles outside the license.
                                QualaraVehicleList.Add(new ManualSelectionItem 
                                { 
                                    ItemObject = qualaraVehicle, 
                                    ItemDescription = qualaraVehicle.ToString(), 
                                    IsIncludedInLicense = IsIncludedInLicense(qualaraVehicle.VehicleType) 
                                });
                            }
                            else
                            {
                                // Something seriously wrong.
                                break;
                            }
                        }   // foreach
                        // This break leaves the switch; the break inside the foreach ends only the
                        // loop over record ids.
                        break;
                }

                STATE++;
            }
            while (STATE <= NUM_STATES && error == 0);

            return error;
        }

        /// <summary>
        /// Can-execute check for SubmitCommand. It returns false for a blank ID, a failed
        /// validation, or while busy.
        /// </summary>
        private Boolean canSubmit()
        {
            Boolean canSubmit = false;

            if (!String.IsNullOrWhiteSpace(_oemID))
            {
                try
                {
                    // Validation may assign OemID, which re-enters RaiseCanExecuteChanged and this
                    // method with the hyphenated form. Exceptions are logged and leave submit
                    // disabled.
                    canSubmit = ValidateOemID();
                }
                catch (Exception ex)
                {
                    LogException(ex);
                }
            }

            // && binds tighter than ?:, so this evaluates (canSubmit && !IsBusy).
            return canSubmit && !IsBusy ? true : false;
        }

        private Boolean ValidateOemID()
        {
            // Accepts nine digits or the 2-3-4 hyphenated form. Lengths are checked on the
            // untrimmed text but patterns on the trimmed copy, so text with surrounding spaces
            // fails.
            Boolean result = false;
            String validOemId = String.Empty;

            if (!String.IsNullOrEmpty(_oemID) && _oemID.Length >= 9)
            {
                validOemId = _oemID.Trim();

                if (_oemID.Length == 9)
                {
                    var regex = new Regex("^[0-9]{9}$");
                    if (regex.Matches(validOemId).Count >= 1)
                    {
                        // For example, 123456789 becomes 12-3456789 after the first insert and
                        // 12-345-6789 after the second, because index 6 counts the hyphen already
                        // added.
                        validOemId = validOemId.Insert(2, "-");
                        validOemId = validOemId.Insert(6, "-");

                        // The result is written back through the setter, so the next validation
                        // sees the 11-character form and takes the second branch.
                        OemID = validOemId;

                        result = true;
                    }
                }
                else if (_oemID.Length == 11)
                {
                    var regex = new Regex("^[0-9]{2}-[0-9]{3}-[0-9]{4}$");
                    if (regex.Matches(validOemId).Count >= 1)
                    {
                        result = true;
                    }
                }
            }

            return result;
        }

        #region private helper methods...

        private void LogException(Exception ex)
        {
            // Logs the exception and one level of inner exception; deeper nested exceptions get no
            // entry of their own.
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

        private Boolean IsIncludedInLicense(Fennozo.Globals.Enums.VehicleType vehicleType)
        {
            // In the lite edition only cars are included; in other editions every vehicle type is.
            if (QUALARAFunctions.QualaraActivation.SubscriptionInfo.InLiteEdition() && vehicleType != Fennozo.Globals.Enums.VehicleType.VEHICLE_TYPE_CAR)
                return false;

            return true;
        }

        private void showWarning(string warningTitle, string warningMessage)
        {
            // Nothing happens while a warning is already showing, so the first message stays until
            // onCancelPopup clears ShowWarning. A blank message raises nothing.
            if (!String.IsNullOrWhiteSpace(warningMessage) && !ShowWarning)
            {
                WarningHeader = warningTitle;
                WarningMessage = warningMessage;

                ShowWarning = true;
            }
        }

        private void onCancelPopup()
        {
            // Hiding the popup lets the next showWarning call display.
            ShowWarning = false;
        }

    }
}
