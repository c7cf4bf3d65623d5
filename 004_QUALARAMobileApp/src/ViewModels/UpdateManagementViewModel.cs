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
        public object ItemObject { get; set; }
        public bool IsIncludedInLicense { get; set; } = true;
    }

    /// <summary>
    /// Database update management: the installed database and its version history, the last
    /// update check, checking for (and downloading) updates and resetting the data.
    /// </summary>
    public class UpdateManagementViewModel : ViewModelBase
    {
        private static IQualaraLogger _qualaraLogger;

        private string _currentDatabase = string.Empty;
        private ObservableCollection<VersionHistory> _databaseVersions = new ObservableCollection<VersionHistory>();
        private VersionHistory _selectedDbVersion;
        private ObservableCollection<UpdateListItem> _updateList = new ObservableCollection<UpdateListItem>();
        private string _status = string.Empty;
        private double _cleanProgress;
        private bool _cleanProgressVisible;
        private bool _refreshingForUpdates;
        private bool _showWarning;
        private string _warningHeader = string.Empty;
        private string _warningMessage = string.Empty;

        public RelayCommand AppearingCommand { get; private set; }
        public RelayCommand CheckForUpdatesCommand { get; private set; }
        public RelayCommand RefreshForUpdatesCommand { get; private set; }
        public RelayCommand CancelCommand { get; private set; }
        public RelayCommand ResetCommand { get; private set; }
        public RelayCommand UpdateInfoCommand { get; private set; }
        public RelayCommand SelectedIndexChangedCommand { get; private set; }
        public RelayCommand<UpdateListItem> ShowPreviewCommand { get; private set; }
        public RelayCommand CancelPopupCommand { get; private set; }

        public string CurrentDatabase { get => _currentDatabase; set => Set(ref _currentDatabase, value); }
        public ObservableCollection<VersionHistory> DatabaseVersions { get => _databaseVersions; set => Set(ref _databaseVersions, value); }
        public VersionHistory SelectedDbVersion { get => _selectedDbVersion; set => Set(ref _selectedDbVersion, value); }
        public ObservableCollection<UpdateListItem> UpdateList { get => _updateList; set => Set(ref _updateList, value); }
        public string UpdateOverviewHeader => ResourceMobile.INSTALLED_DB_UPDATES;
        public string Status { get => _status; set => Set(ref _status, value); }
        public double CleanProgress { get => _cleanProgress; set => Set(ref _cleanProgress, value); }
        public bool CleanProgressVisible { get => _cleanProgressVisible; set { if (Set(ref _cleanProgressVisible, value)) RaisePropertyChanged(nameof(ShowFiller)); } }
        public bool ShowFiller => !CleanProgressVisible;
        public bool RefreshingForUpdates { get => _refreshingForUpdates; set => Set(ref _refreshingForUpdates, value); }
        public bool ShowWarning { get => _showWarning; set => Set(ref _showWarning, value); }
        public string WarningHeader { get => _warningHeader; set => Set(ref _warningHeader, value); }
        public string WarningMessage { get => _warningMessage; set => Set(ref _warningMessage, value); }

        public UpdateManagementViewModel()
        {
            _qualaraLogger = DependencyService.Get<IQualaraLogManager>().GetLog();
            AppearingCommand = new RelayCommand(async () => await onAppearing());
            CheckForUpdatesCommand = new RelayCommand(async () => await Application.Current.MainPage.Navigation.PushAsync(new DownloadUpdatePage()));
            RefreshForUpdatesCommand = new RelayCommand(async () => { RefreshingForUpdates = true; await onAppearing(); RefreshingForUpdates = false; });
            CancelCommand = new RelayCommand(async () => await Application.Current.MainPage.Navigation.PopAsync());
            ResetCommand = new RelayCommand(async () => await resetData());
            UpdateInfoCommand = new RelayCommand(() => Status = updateInfo());
            SelectedIndexChangedCommand = new RelayCommand(loadUpdateList);
            ShowPreviewCommand = new RelayCommand<UpdateListItem>(async (item) => await showDataSheet(item));
            CancelPopupCommand = new RelayCommand(() => ShowWarning = false);
        }

        private async Task onAppearing()
        {
            CurrentDatabase = QUALARAFunctions.CreateDatabaseDescriptionText();
            Status = updateInfo();
            try
            {
                var qualaraDB = new QUALARADataAccessFactory().Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;
                qualaraDB.Initialise(QUALARAFunctions.DBPath);
                var history = await qualaraDB.GetVersionHistory();
                DatabaseVersions = new ObservableCollection<VersionHistory>(history ?? Enumerable.Empty<VersionHistory>());
                SelectedDbVersion = DatabaseVersions.LastOrDefault();
            }
            catch (Exception ex)
            {
                _qualaraLogger.Error(ex, ex.Message);
                QUALARAFunctions.LogErrorCode(nameof(onAppearing), (int)Enums.Errors.UPDATEMANAGEMENTVIEWMODEL_POPULATEDATABASEVERSIONPICKER_GETVERSIONHISTORY_ERROR);
            }
            loadUpdateList();
        }

        /// <summary>
        /// Lists the vehicles the selected database version changed (update_list_{version}.xml in
        /// the data folder) for the current region, by description.
        /// </summary>
        private void loadUpdateList()
        {
            UpdateList = new ObservableCollection<UpdateListItem>();
            var file = SelectedDbVersion == null ? null : Path.Combine(QUALARAFunctions.DataPath ?? string.Empty, string.Format(QUALARAGlobalConstants.UPDATE_LIST, SelectedDbVersion.Label));
            if (file == null || !File.Exists(file))
                return;

            UpdateListDoc doc;
            try
            {
                using (var stream = File.OpenRead(file))
                    doc = (UpdateListDoc)new XmlSerializer(typeof(UpdateListDoc)).Deserialize(stream);
            }
            catch (Exception ex)
            {
                _qualaraLogger.Error(ex, ex.Message);
                QUALARAFunctions.LogErrorCode(nameof(loadUpdateList), (int)Enums.Errors.UPDATEMANAGEMENTVIEWMODEL_LOADSORTEDVEHICLEUPDATELIST_DESERIALISE_UPDATELISTXML_ERROR);
                return;
            }

            var region = ((int)SystemSettings.Instance.QUALARA_Region).ToString();
            UpdateList = new ObservableCollection<UpdateListItem>((doc.products ?? new List<product>())
                .SelectMany(p => p.vehicle_info_list ?? new List<vehicle_info>())
                .Where(v => string.IsNullOrEmpty(v.region) || v.region == region)
                .OrderBy(v => v.desc, StringComparer.CurrentCultureIgnoreCase)
                .Select(v => new UpdateListItem { ModelInfo = v.desc, DetailInfo = v.reason, ItemObject = v.rec_ids?.Cast<uint?>().FirstOrDefault() }));
        }

        /// <summary>Opens the rescue sheet of an updated vehicle.</summary>
        private async Task showDataSheet(UpdateListItem item)
        {
            if (!(item?.ItemObject is uint recId))
                return;

            var vehicle = await QUALARAFunctions.GetQualaraVehicleInfo(recId, Utils.GetCompatibleLanguageAbbreviation(null));
            if (vehicle == null)
            {
                QUALARAFunctions.LogErrorCode(nameof(showDataSheet), (int)Enums.Errors.UPDATEMANAGEMENTVIEWMODEL_SHOWDATASHEET_DBVEHICLE_IS_NULL);
                return;
            }
            await QRCodeSelectionViewModel.OpenVehicleAsync(QRCodeSelectionViewModel.FromVehicle(vehicle, Utils.GetCompatibleLanguageAbbreviation(null)));
        }

        private static string updateInfo()
        {
            return string.IsNullOrWhiteSpace(SystemSettings.Instance.LastUpdateCheck)
                ? string.Empty
                : ResourceMobile.CHECK_FOR_UPDATES + ": " + SystemSettings.Instance.LastUpdateCheck;
        }

        /// <summary>
        /// Asks first, then empties the data folder (progress shown) and loads the data again.
        /// </summary>
        private async Task resetData()
        {
            if (!await Application.Current.MainPage.DisplayAlert(ResourceMobile.QUALARA_DATA_RESET, ResourceMobile.RESTART_QUALARA, ResourceMobile.YES, ResourceMobile.NO))
                return;

            CleanProgressVisible = true;
            Status = ResourceMobile.QUALARA_DATA_RESET;
            var error = await QUALARAFunctions.CleanDataFolder(new Progress<double>(p => CleanProgress = p));
            if (error == 0)
                error = await QUALARAFunctions.LoadData(null);
            CleanProgressVisible = false;
            if (error != 0)
                await QUALARAFunctions.DisplayAndLogErrorCode(error);
            QUALARAFunctions.OnDatabaseChanged();
            await onAppearing();
        }
    }
}
