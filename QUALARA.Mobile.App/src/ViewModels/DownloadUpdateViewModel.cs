/*
 * Runs a database update check started by the user and shows its progress file by file.
 * checkForUpdates marks the page busy and clears the previous run's rows. It then runs a
 * DeviceUpdateFacade built from the stored update-server settings. The facade reports each file's
 * progress to onDownloadProgress, which keeps one DownloadItem per file name and averages their
 * percentages into the overall bar. The result becomes a status text. A successful install is
 * announced as "UpdateDB" through MessagingCenter, and the background check service is started
 * again when allowed. While the page is shown, it also follows internet availability, subscribing
 * on appearing and unsubscribing on disappearing.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.Views;
using QUALARA.Fennozo.Resources.Mobile;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Xamarin.Forms;
using QUALARA.Fennozo.Facade;

namespace QUALARA.Mobile.App.ViewModels
{
    /// <summary>
    /// One file being downloaded: its name with progress, and the progress in percent.
    /// </summary>
    public class DownloadItem : ObservableObject
    {
        private string _nameAndProgress;
        private double _fileProgress;

        /// <summary>
        /// Row text, built by onDownloadProgress as the file name followed by its rounded
        /// percentage.
        /// </summary>
        public string NameAndProgress
        {
            get { return _nameAndProgress; }
            set
            {
                if (value != _nameAndProgress)
                {
                    _nameAndProgress = value;
                    RaisePropertyChanged("NameAndProgress");
                }
            }
        }

        /// <summary>
        /// A whole percentage from 0 to 100, rounded from the facade's 0 to 1 fraction.
        /// </summary>
        public double FileProgress
        {
            get { return _fileProgress; }
            set
            {
                if (value != _fileProgress)
                {
                    _fileProgress = value;
                    RaisePropertyChanged("FileProgress");
                }
            }
        }
    }

    /// <summary>
    /// Downloading database updates: the connection status, and a check for updates that downloads
    /// and installs a newer database through the update facade (012) from the update server; the
    /// platform's recurring background check is scheduled again afterwards.
    /// </summary>
    public class DownloadUpdateViewModel : ViewModelBase
    {
        #region private members...

        private string _status = string.Empty;
        private string _connectionStatus = string.Empty;
        /// <summary>
        /// True for the whole run of checkForUpdates; DownloadCommand's can-execute and
        /// SettingsEnabled both read it.
        /// </summary>
        private bool _isBusy;
        private double _overallProgress;
        private bool _overallProgressVisible;
        private ObservableCollection<DownloadItem> _downloadList = new ObservableCollection<DownloadItem>();
        /// <summary>
        /// Finds a file's row by its name, so repeated progress reports for one file update the
        /// same DownloadItem instead of adding rows. It is cleared together with DownloadList at
        /// the start of each check.
        /// </summary>
        private readonly Dictionary<string, DownloadItem> _downloadItems = new Dictionary<string, DownloadItem>();

        #endregion

        #region Logger members...

        /// <summary>
        /// Static, so each constructor call assigns it again.
        /// </summary>
        private static IQualaraLogger _qualaraLogger;

        #endregion

        #region public members...

        public RelayCommand AppearingCommand { get; private set; } = null;
        public RelayCommand DisappearingCommand { get; private set; } = null;
        public RelayCommand DownloadCommand { get; private set; } = null;
        public RelayCommand CancelCommand { get; private set; } = null;
        public RelayCommand SettingsCommand { get; private set; } = null;
        public RelayCommand<DownloadItem> ShowDownloadDetailsCommand { get; private set; } = null;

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

        public string ConnectionStatus
        {
            get { return _connectionStatus; }
            set
            {
                if (value != _connectionStatus)
                {
                    _connectionStatus = value;
                    RaisePropertyChanged("ConnectionStatus");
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
                    // SettingsEnabled is derived from IsBusy, so its change is raised here as
                    // well. DownloadCommand's can-execute state is refreshed separately by
                    // checkForUpdates.
                    RaisePropertyChanged(nameof(SettingsEnabled));
                }
            }
        }

        public bool SettingsEnabled => !IsBusy;
        /// <summary>
        /// Read when bound; nothing here raises a change for it.
        /// </summary>
        public bool IsNotInitialDownload => QUALARAFunctions.AppInitialized;

        public double OverallProgress
        {
            get { return _overallProgress; }
            set
            {
                if (value != _overallProgress)
                {
                    _overallProgress = value;
                    RaisePropertyChanged("OverallProgress");
                }
            }
        }

        public bool OverallProgressVisible
        {
            get { return _overallProgressVisible; }
            set
            {
                if (value != _overallProgressVisible)
                {
                    _overallProgressVisible = value;
                    RaisePropertyChanged("OverallProgressVisible");
                }
            }
        }

        public ObservableCollection<DownloadItem> DownloadList
        {
            get { return _downloadList; }
            set
            {
                if (value != _downloadList)
                {
                    _downloadList = value;
                    RaisePropertyChanged("DownloadList");
                }
            }
        }

        /// <summary>
        /// Computed from the collection, so every add to or clear of DownloadList is followed by
        /// RaisePropertyChanged(ShowList), as checkForUpdates and onDownloadProgress do.
        /// </summary>
        public bool ShowList => DownloadList.Count > 0;

        #endregion

        public DownloadUpdateViewModel()
        {
            _qualaraLogger = DependencyService.Get<IQualaraLogManager>().GetLog();
            AppearingCommand = new RelayCommand(onAppearing);
            // Unsubscribes from the static event, so this view model stops updating
            // ConnectionStatus while its page is hidden.
            DisappearingCommand = new RelayCommand(() => QUALARAFunctions.InternetAvailabilityChanged -= onInternetAvailabilityChanged);
            // Disabled while IsBusy is true, so a second tap cannot start a second update while
            // one runs.
            DownloadCommand = new RelayCommand(async () => await checkForUpdates(), () => !IsBusy);
            CancelCommand = new RelayCommand(async () => await Application.Current.MainPage.Navigation.PopAsync());
            SettingsCommand = new RelayCommand(async () => await Application.Current.MainPage.Navigation.PushAsync(new UpdateServerPage()), () => SettingsEnabled);
            ShowDownloadDetailsCommand = new RelayCommand<DownloadItem>(async (item) => await Application.Current.MainPage.Navigation.PushModalAsync(new DownloadFileDetailsPage()));
        }

        private void onAppearing()
        {
            // Shows the current state at once, because the event reports only later changes.
            ConnectionStatus = QUALARAFunctions.InternetAvailable.ToString();
            QUALARAFunctions.InternetAvailabilityChanged -= onInternetAvailabilityChanged;
            // Removing the handler before adding it keeps a single subscription however often the
            // page appears.
            QUALARAFunctions.InternetAvailabilityChanged += onInternetAvailabilityChanged;
        }

        /// <summary>
        /// The update is marshalled to the main thread, because the bound property must change
        /// there whichever thread raised the event.
        /// </summary>
        private void onInternetAvailabilityChanged(Models.InternetAvailabilityEvent.InternetAvailabilityChangedArgs args) => Device.BeginInvokeOnMainThread(() => ConnectionStatus = args.InternetAvailability.ToString());

        private async Task checkForUpdates()
        {
            IsBusy = true;
            // Changing IsBusy alone does not make the button query CanExecute again.
            DownloadCommand.RaiseCanExecuteChanged();
            Status = ResourceMobile.CHECK_FOR_UPDATES;
            // The lookup and the visible list are cleared together, so a file name reported again
            // in this run starts a new row.
            _downloadItems.Clear();
            DownloadList.Clear();
            RaisePropertyChanged(nameof(ShowList));
            OverallProgress = 0;
            try
            {
                // While RunUpdateAsync runs, the facade calls onDownloadProgress for each report,
                // and it records start and finish in SystemSettings through its overrides.
                var result = await new DeviceUpdateFacade(SystemSettings.Instance, onDownloadProgress).RunUpdateAsync();
                Status = statusText(result);
                if (result == UpdateResult.UpdateSuccessful)
                    MessagingCenter.Send<object>(this, "UpdateDB");
                var service = DependencyService.Get<ICheckUpdateBackgroundService>();
                // The service is started only when one is registered for this platform and
                // AllowStartCheckUpdateBackgroundService agrees; a null service is skipped.
                if (service != null && await QUALARAFunctions.AllowStartCheckUpdateBackgroundService())
                    await service.Start();
            }
            catch (Exception ex)
            {
                // A failure in the update or in the service start is logged and shown as a failed
                // request. This replaces any status already set from the result.
                _qualaraLogger.Error(ex, ex.Message);
                Status = ResourceMobile.REQUEST_FAILED;
            }
            finally
            {
                // Runs on success and on failure alike, so the button is enabled again either way.
                IsBusy = false;
                DownloadCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// A file's progress (0 to 1) as the update facade reports it: its row in the list, and the
        /// overall progress of the files listed.
        /// </summary>
        private void onDownloadProgress(string fileName, double progress) => Device.BeginInvokeOnMainThread(() =>
        {
            // The first report for a file name adds its row, so rows appear in the order the files
            // first report progress.
            if (!_downloadItems.TryGetValue(fileName, out var item))
            {
                _downloadItems[fileName] = item = new DownloadItem();
                DownloadList.Add(item);
                RaisePropertyChanged(nameof(ShowList));
            }
            // Example: a progress of 0.456 becomes 46, and the row reads "name (46 %)".
            item.FileProgress = Math.Round(progress * 100);
            item.NameAndProgress = $"{fileName} ({item.FileProgress} %)";
            // The average of the rows' percentages, scaled back to a fraction: rows at 100 and 50
            // give 0.75. Files that have not reported yet do not count.
            OverallProgress = DownloadList.Average(i => i.FileProgress) / 100;
            OverallProgressVisible = true;
        });

        private static string Translate(string key) => (string)new TranslateExtension { Text = key }.ProvideValue(null);

        /// <summary>
        /// Any result not listed falls through to the generic failure text.
        /// </summary>
        private static string statusText(UpdateResult result) => result switch
        {
            UpdateResult.UpdateSuccessful => Translate("UPDATE_RESULT_SUCCESSFUL"),
            UpdateResult.NoUpdateAvailable => Translate("UPDATE_RESULT_NO_UPDATE_AVAILABLE"),
            UpdateResult.UpdateAlreadyStarted => Translate("UPDATE_RESULT_ALREADY_STARTED"),
            UpdateResult.NotFitIntoScheduleWindow => Translate("UPDATE_RESULT_NOT_IN_SCHEDULE_WINDOW"),
            UpdateResult.UpdateCancelledByUser => ResourceMobile.MSG_PROCESS_CANCELLED,
            _ => Translate("UPDATE_RESULT_FAILED")
        };

        /// <summary>
        /// The update facade on this device: the database and files in the data folder, downloads in
        /// the temp folder, the update server from the settings, any time of day (a user's check is
        /// not bound to the scheduled window); the result is kept in the settings as the background
        /// check's is.
        /// </summary>
        private sealed class DeviceUpdateFacade : UpdateFacade
        {
            private readonly Action<string, double> _downloadProgress;

            /// <summary>
            /// The client version string joins the OS configuration version and the software
            /// version with "/". The stored in-progress flag is handed to the facade as it stands
            /// when the facade is built.
            /// </summary>
            public DeviceUpdateFacade(SystemSettings s, Action<string, double> downloadProgress) : base(QUALARAFunctions.DataPath, QUALARAFunctions.DataPath, QUALARAFunctions.TempPath,
                s.UpdateServerAddress, s.UpdateServerPort, s.UpdateServerUsername, s.UpdateServerPassword, s.BypassSystemProxy,
                QUALARAFunctions.GetOSConfigVersion() + "/" + QUALARAFunctions.SoftwareVersion, TimeSpan.Zero, TimeSpan.Zero, s.IsBackgroundUpdateInProgress)
            {
                _downloadProgress = downloadProgress;
            }

            /// <summary>
            /// Forwards to the view model's onDownloadProgress, which moves to the main thread
            /// itself.
            /// </summary>
            protected override void OnDownloadProgress(string fileName, double progress) => _downloadProgress(fileName, progress);

            /// <summary>
            /// Only the message is shown, as a long toast; the title is dropped, and nothing is
            /// shown when no toast service is registered.
            /// </summary>
            protected override void SendNotification(string title, string message) => DependencyService.Get<IToastMessage>()?.LongAlert(message);

            protected override void OnUpdateStarted()
            {
                // Saved at once, so the flag is stored and later facades built from the settings
                // receive it.
                SystemSettings.Instance.IsBackgroundUpdateInProgress = true;
                SystemSettings.Instance.SaveSystemSettings();
            }

            protected override void OnUpdateFinished(UpdateResultInfo info)
            {
                // The start time is kept as sortable local text, for example "2000-01-31
                // 14:05:09". LastUpdateInstalled changes only on a successful install.
                SystemSettings.Instance.LastUpdateCheck = info.StartTime.ToString("yyyy-MM-dd HH:mm:ss");
                // The enum result is stored as its numeric value.
                SystemSettings.Instance.LastUpdateCheckResult = (long)info.UpdateResultStatus;
                if (info.UpdateResultStatus == UpdateResult.UpdateSuccessful)
                    SystemSettings.Instance.LastUpdateInstalled = info.EndTime.ToString("yyyy-MM-dd HH:mm:ss");
                // Cleared and saved together with the results in one write.
                SystemSettings.Instance.IsBackgroundUpdateInProgress = false;
                SystemSettings.Instance.SaveSystemSettings();
            }

            /// <summary>
            /// Null when device properties are unavailable, which leaves the facade without a
            /// free-space figure.
            /// </summary>
            protected override ulong? GetAvailableFreeSpace() => QUALARAFunctions.GetDeviceProperties()?.FreeInternalStorage;
        }
    }
}
