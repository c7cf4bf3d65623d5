/*
 * Backs the database update management page. On appearing it shows the installed database text and
 * the last update-check time, loads the local version history and selects its last entry. It then
 * lists the vehicles changed by that version, read from an XML file in the data folder. Choosing
 * another version reloads the list through SelectedIndexChangedCommand, and tapping an item opens
 * that vehicle's rescue sheet through QRCodeSelectionViewModel. Reset asks first, empties the data
 * folder with progress, loads the data again, signals the database change and repeats the
 * appearing steps. Downloading updates happens on a separate page, pushed by
 * CheckForUpdatesCommand.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml.Serialization;
using System.Linq;
using System.Threading.Tasks;
using QUALARA.Mobile.App.Data;
using QUALARA.Mobile.App.Data.Enums;
using QUALARA.Mobile.App.Data.Interfaces;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.Models.Updates;
using QUALARA.Mobile.App.Views;
using QUALARA.Fennozo.Globals;
using QUALARA.Fennozo.Resources.Mobile;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.ViewModels
{
    /// <summary>
    /// One vehicle of a database update's list: its description, the reason it changed and the
    /// record id whose rescue sheet it opens.
    /// </summary>
    public class UpdateListItem
    {
        public string ModelInfo { get; set; }
        public string DetailInfo { get; set; }
        /// <summary>
        /// Holds a boxed uint record id, or null when the vehicle has no ids. showDataSheet acts
        /// only on a uint.
        /// </summary>
        public object ItemObject { get; set; }
        /// <summary>
        /// loadUpdateList leaves this at its default of true.
        /// </summary>
        public bool IsIncludedInLicense { get; set; } = true;
    }

    /// <summary>
    /// Database update management: the installed database and its version history, the last
    /// update check, checking for (and downloading) updates and resetting the data.
    /// </summary>
    public class UpdateManagementViewModel : ViewModelBase
    {
        #region private members...

        private string _currentDatabase = string.Empty;
        /// <summary>
        /// Replaced as a whole on each appearance, and never set to null here.
        /// </summary>
        private ObservableCollection<VersionHistory> _databaseVersions = new ObservableCollection<VersionHistory>();
        private VersionHistory _selectedDbVersion;
        private ObservableCollection<UpdateListItem> _updateList = new ObservableCollection<UpdateListItem>();
        private string _status = string.Empty;
        /// <summary>
        /// Updated from the Progress&lt;double&gt; callback during a reset. Progress posts to the
        /// context it was created on, which is the one running resetData.
        /// </summary>
        private double _cleanProgress;
        private bool _cleanProgressVisible;
        /// <summary>
        /// Set around the refresh command's call to onAppearing.
        /// </summary>
        private bool _refreshingForUpdates;
        private bool _showWarning;
        private string _warningHeader = string.Empty;
        private string _warningMessage = string.Empty;

        #endregion

        #region Logger members...

        private static IQualaraLogger _qualaraLogger;

        #endregion

        #region public members...

        public RelayCommand AppearingCommand { get; private set; } = null;
        public RelayCommand CheckForUpdatesCommand { get; private set; } = null;
        public RelayCommand RefreshForUpdatesCommand { get; private set; } = null;
        public RelayCommand CancelCommand { get; private set; } = null;
        public RelayCommand ResetCommand { get; private set; } = null;
        public RelayCommand UpdateInfoCommand { get; private set; } = null;
        public RelayCommand SelectedIndexChangedCommand { get; private set; } = null;
        public RelayCommand<UpdateListItem> ShowPreviewCommand { get; private set; } = null;
        public RelayCommand CancelPopupCommand { get; private set; } = null;

        public string CurrentDatabase
        {
            get { return _currentDatabase; }
            set
            {
                if (value != _currentDatabase)
                {
                    _currentDatabase = value;
                    RaisePropertyChanged("CurrentDatabase");
                }
            }
        }

        public ObservableCollection<VersionHistory> DatabaseVersions
        {
            get { return _databaseVersions; }
            set
            {
                if (value != _databaseVersions)
                {
                    _databaseVersions = value;
                    RaisePropertyChanged("DatabaseVersions");
                }
            }
        }

        public VersionHistory SelectedDbVersion
        {
            get { return _selectedDbVersion; }
            set
            {
                if (value != _selectedDbVersion)
                {
                    _selectedDbVersion = value;
                    RaisePropertyChanged("SelectedDbVersion");
                }
            }
        }

        public ObservableCollection<UpdateListItem> UpdateList
        {
            get { return _updateList; }
            set
            {
                if (value != _updateList)
                {
                    _updateList = value;
                    RaisePropertyChanged("UpdateList");
                }
            }
        }

        public string UpdateOverviewHeader => ResourceMobile.INSTALLED_DB_UPDATES;

        public string Status
        {
            get { return _status; }
            set
            {
                if (value != _status)
                {
                    _status = value;
                    RaisePropertyChanged("Status");
                }
            }
        }

        public double CleanProgress
        {
            get { return _cleanProgress; }
            set
            {
                if (value != _cleanProgress)
                {
                    _cleanProgress = value;
                    RaisePropertyChanged("CleanProgress");
                }
            }
        }

        public bool CleanProgressVisible
        {
            get { return _cleanProgressVisible; }
            set
            {
                if (value != _cleanProgressVisible)
                {
                    _cleanProgressVisible = value;
                    RaisePropertyChanged("CleanProgressVisible");
                    // ShowFiller is computed from this value and has no setter, so its change has
                    // to be raised here as well. Without this, bindings to ShowFiller would keep
                    // the old value.
                    RaisePropertyChanged(nameof(ShowFiller));
                }
            }
        }

        /// <summary>
        /// The inverse of CleanProgressVisible: the filler takes the place of the progress bar
        /// while the bar is hidden.
        /// </summary>
        public bool ShowFiller => !CleanProgressVisible;

        public bool RefreshingForUpdates
        {
            get { return _refreshingForUpdates; }
            set
            {
                if (value != _refreshingForUpdates)
                {
                    _refreshingForUpdates = value;
                    RaisePropertyChanged("RefreshingForUpdates");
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

        public UpdateManagementViewModel()
        {
            _qualaraLogger = DependencyService.Get<IQualaraLogManager>().GetLog();
            AppearingCommand = new RelayCommand(async () => await onAppearing());
            CheckForUpdatesCommand = new RelayCommand(async () => await Application.Current.MainPage.Navigation.PushAsync(new DownloadUpdatePage()));
            // The flag stays true until onAppearing, including its list reload, has returned.
            RefreshForUpdatesCommand = new RelayCommand(async () => { RefreshingForUpdates = true; await onAppearing(); RefreshingForUpdates = false; });
            CancelCommand = new RelayCommand(async () => await Application.Current.MainPage.Navigation.PopAsync());
            ResetCommand = new RelayCommand(async () => await resetData());
            // Refreshes only the status line, from the stored last-check time.
            UpdateInfoCommand = new RelayCommand(() => Status = updateInfo());
            // The method group reads SelectedDbVersion when it runs and rebuilds the list for that
            // version.
            SelectedIndexChangedCommand = new RelayCommand(loadUpdateList);
            ShowPreviewCommand = new RelayCommand<UpdateListItem>(async (item) => await showDataSheet(item));
            CancelPopupCommand = new RelayCommand(() => ShowWarning = false);
        }

        private async Task onAppearing()
        {
            // The description and status are set before the database call, so they show even when
            // loading the history fails.
            CurrentDatabase = QUALARAFunctions.CreateDatabaseDescriptionText();
            Status = updateInfo();
            try
            {
                var qualaraDB = new QUALARADataAccessFactory().Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;
                // Initialised with the database path only, unlike the search page, which also
                // passes a language abbreviation.
                qualaraDB.Initialise(QUALARAFunctions.DBPath);
                var history = await qualaraDB.GetVersionHistory();
                // A null history becomes an empty collection. LastOrDefault then yields null, and
                // loadUpdateList ends with an empty list.
                DatabaseVersions = new ObservableCollection<VersionHistory>(history ?? Enumerable.Empty<VersionHistory>());
                // Picks the last entry in the order the history was returned; for versions A, B, C
                // it selects C.
                SelectedDbVersion = DatabaseVersions.LastOrDefault();
            }
            catch (Exception ex)
            {
                _qualaraLogger.Error(ex, ex.Message);
                // A specific error code is logged as well. The previous version list stays in
                // place because it is not reassigned.
                QUALARAFunctions.LogErrorCode(nameof(onAppearing), (int)Enums.Errors.UPDATEMANAGEMENTVIEWMODEL_POPULATEDATABASEVERSIONPICKER_GETVERSIONHISTORY_ERROR);
            }
            // Runs after a failure too, so the list always matches whichever version is selected
            // at that point.
            loadUpdateList();
        }

        /// <summary>
        /// Lists the vehicles the selected database version changed (update_list_{version}.xml in
        /// the data folder) for the current region, by description.
        /// </summary>
        private void loadUpdateList()
        {
            // The list is cleared first, so each early return below leaves an empty list rather
            // than the previous version's items.
            UpdateList = new ObservableCollection<UpdateListItem>();
            // The file name comes from the UPDATE_LIST format filled with the version label. A
            // null DataPath becomes an empty string, which gives a path relative to the working
            // folder.
            var file = SelectedDbVersion == null ? null : Path.Combine(QUALARAFunctions.DataPath ?? string.Empty, string.Format(QUALARAGlobalConstants.UPDATE_LIST, SelectedDbVersion.Label));
            if (file == null || !File.Exists(file))
                return;

            UpdateListDoc doc;
            try
            {
                // The using block disposes the stream before the catch runs, even when
                // deserialising fails.
                using (var stream = File.OpenRead(file))
                    doc = (UpdateListDoc)new XmlSerializer(typeof(UpdateListDoc)).Deserialize(stream);
            }
            catch (Exception ex)
            {
                _qualaraLogger.Error(ex, ex.Message);
                QUALARAFunctions.LogErrorCode(nameof(loadUpdateList), (int)Enums.Errors.UPDATEMANAGEMENTVIEWMODEL_LOADSORTEDVEHICLEUPDATELIST_DESERIALISE_UPDATELISTXML_ERROR);
                // Returns with the empty list set above still in place.
                return;
            }

            // Regions are compared as numeric text, so region value 3 matches entries whose region
            // is "3". Entries without a region are listed for every region.
            var region = ((int)SystemSettings.Instance.QUALARA_Region).ToString();
            // Flattens the vehicles of all products and keeps those of this region. It sorts them
            // by description, ignoring case in the current culture, and keeps only the first
            // record id of each. Missing product or vehicle lists count as empty.
            UpdateList = new ObservableCollection<UpdateListItem>((doc.products ?? new List<product>())
                .SelectMany(p => p.vehicle_info_list ?? new List<vehicle_info>())
                .Where(v => string.IsNullOrEmpty(v.region) || v.region == region)
                .OrderBy(v => v.desc, StringComparer.CurrentCultureIgnoreCase)
                .Select(v => new UpdateListItem { ModelInfo = v.desc, DetailInfo = v.reason, ItemObject = v.rec_ids?.Cast<uint?>().FirstOrDefault() }));
        }

        /// <summary>Opens the rescue sheet of an updated vehicle.</summary>
        private async Task showDataSheet(UpdateListItem item)
        {
            // The pattern match unboxes the stored id. A null item, a null id or any other type
            // returns without doing anything.
            if (!(item?.ItemObject is uint recId))
                return;

            // The vehicle is looked up by record id in the current compatible language.
            var vehicle = await QUALARAFunctions.GetQualaraVehicleInfo(recId, Utils.GetCompatibleLanguageAbbreviation(null));
            if (vehicle == null)
            {
                // When no vehicle is found, the error code is logged and the method returns
                // without navigating.
                QUALARAFunctions.LogErrorCode(nameof(showDataSheet), (int)Enums.Errors.UPDATEMANAGEMENTVIEWMODEL_SHOWDATASHEET_DBVEHICLE_IS_NULL);
                return;
            }
            // Converts the database vehicle with the same language abbreviation used for the
            // lookup, and lets QRCodeSelectionViewModel open it.
            await QRCodeSelectionViewModel.OpenVehicleAsync(QRCodeSelectionViewModel.FromVehicle(vehicle, Utils.GetCompatibleLanguageAbbreviation(null)));
        }

        private static string updateInfo()
        {
            // Returns an empty string when no check has been recorded. Otherwise it returns the
            // check label, a colon and a space, then the stored text unchanged.
            return string.IsNullOrWhiteSpace(SystemSettings.Instance.LastUpdateCheck)
                ? string.Empty
                : ResourceMobile.CHECK_FOR_UPDATES + ": " + SystemSettings.Instance.LastUpdateCheck;
        }

        /// <summary>
        /// Asks first, then empties the data folder (progress shown) and loads the data again.
        /// </summary>
        private async Task resetData()
        {
            // DisplayAlert returns true only for the YES button. NO leaves everything unchanged.
            if (!await Application.Current.MainPage.DisplayAlert(ResourceMobile.QUALARA_DATA_RESET, ResourceMobile.RESTART_QUALARA, ResourceMobile.YES, ResourceMobile.NO))
                return;

            // The progress bar is shown, and through ShowFiller the filler hidden, before cleaning
            // starts.
            CleanProgressVisible = true;
            Status = ResourceMobile.QUALARA_DATA_RESET;
            var error = await QUALARAFunctions.CleanDataFolder(new Progress<double>(p => CleanProgress = p));
            // The data is loaded again only when cleaning returned 0. A non-zero cleaning code
            // skips the load and is reported below.
            if (error == 0)
                error = await QUALARAFunctions.LoadData(null);
            // The bar is hidden in every outcome, before any error is displayed.
            CleanProgressVisible = false;
            if (error != 0)
                await QUALARAFunctions.DisplayAndLogErrorCode(error);
            // Raised whatever the clean and load returned, and followed by a full refresh of the
            // page's values.
            QUALARAFunctions.OnDatabaseChanged();
            await onAppearing();
        }
    }
}
