/*
 * Keeps a page's list of grouped dispatch-centre registration results current. It starts from the
 * cached DCResults singleton, then fetches new results through a proxy-aware HTTP handler.
 * refreshForUpdates does one fetch and, when no polling is running, starts
 * CheckForNewRegistrations, which calls refreshForUpdates on the main thread every 60 seconds
 * until its CancellationTokenSource is cancelled. The _periodicCheck flag stops a second loop from
 * starting, _silentCheckRunning tells a refresh that it came from the loop, and a null _cts marks
 * a user cancel. Warnings are shown through bound properties and, when asked, awaited until the
 * user closes them.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using System.Net.Http;
using System.Collections.ObjectModel;
using QUALARA.Fennozo.Resources.Mobile;
using QUALARA.Fennozo.VRS.Models.VRSReply;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.Models.Enums;
using QUALARA.Mobile.App.Models.VRS;
using QUALARA.Mobile.App.Views;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.ViewModels
{
    public class DispatchCenterResultsViewModel : ViewModelBase
    {
        private string _title = string.Empty;
        private string _qualaraEdition = string.Empty;
        private string _databaseDescription = string.Empty;

        /// <summary>
        /// Bound list. It is replaced on each appearance and refilled in place by showResults, so
        /// the view sees both whole-list changes and item changes.
        /// </summary>
        private ObservableCollection<GroupedDCSelectionItems> _dcRegistrationList;
        private bool _isRefreshingForUpdates;

        /// <summary>
        /// Static, so every instance shares one logger, and each constructor assigns it again.
        /// </summary>
        private static IQualaraLogger _qualaraLogger;
        private readonly IQualaraLogManager _qualaraLogManager;

        public string Title
        {
            get => _title;
            set
            {
                if (value != _title)
                {
                    _title = value;
                    RaisePropertyChanged(() => Title);
                }
            }
        }

        private string _status;
        /// <summary>
        /// Set only around the loop's own refresh call, so refreshForUpdates skips the blocking
        /// no-internet warning during background checks. Volatile because both the loop and
        /// UI-triggered refreshes read and write it.
        /// </summary>
        private volatile bool _silentCheckRunning;

        public string FooterStatus
        {
            get => _status;
            set
            {
                if (value != _status)
                {
                    _status = value;
                    RaisePropertyChanged(() => FooterStatus);
                }
            }
        }

        /// <summary>
        /// True while a CheckForNewRegistrations loop is active, and checked before starting
        /// another so that only one loop runs. A cancel or switching dispatch results off clears
        /// it.
        /// </summary>
        private volatile bool _periodicCheck = false;
        /// <summary>
        /// Cancels the loop's 60-second wait. onCancel disposes it and sets it to null, and
        /// refreshForUpdates reads that null as a user cancel before replacing it.
        /// </summary>
        private CancellationTokenSource _cts;

        private bool _showWarning = false;
        public bool ShowWarning
        {
            get => _showWarning;
            set
            {
                if (value != _showWarning)
                {
                    _showWarning = value;
                    RaisePropertyChanged(() => ShowWarning);
                }
            }
        }

        private string _warningHeader = "";
        public string WarningHeader
        {
            get => _warningHeader;
            set
            {
                if (value != _warningHeader)
                {
                    _warningHeader = value;
                    RaisePropertyChanged(() => WarningHeader);
                }
            }
        }

        private string _warningMessage = "";
        public string WarningMessage
        {
            get => _warningMessage;
            set
            {
                if (value != _warningMessage)
                {
                    _warningMessage = value;
                    RaisePropertyChanged(() => WarningMessage);
                }
            }
        }

        public string QualaraEdition
        {
            get => _qualaraEdition;
            set
            {
                if (value != _qualaraEdition)
                {
                    _qualaraEdition = value;
                    RaisePropertyChanged(() => QualaraEdition);
                }
            }
        }

        public string DatabaseDescription
        {
            get => _databaseDescription;
            set
            {
                if (value != _databaseDescription)
                {
                    _databaseDescription = value;
                    RaisePropertyChanged(() => DatabaseDescription);
                }
            }
        }

        public ObservableCollection<GroupedDCSelectionItems> DCRegistrationList
        {
            get => _dcRegistrationList;
            set
            {
                if (value != _dcRegistrationList)
                {
                    _dcRegistrationList = value;
                    RaisePropertyChanged(() => DCRegistrationList);
                }
            }
        }

        public bool RefreshingForUpdates
        {
            get => _isRefreshingForUpdates;
            set
            {
                if (value != _isRefreshingForUpdates)
                {
                    _isRefreshingForUpdates = value;
                    RaisePropertyChanged(() => RefreshingForUpdates);
                    // Makes the commands query their availability again: CheckForUpdatesCommand is
                    // enabled only while no refresh runs, and CancelCommand only while one does.
                    RefreshForUpdatesCommand.RaiseCanExecuteChanged();
                    CheckForUpdatesCommand.RaiseCanExecuteChanged();
                    CancelCommand.RaiseCanExecuteChanged();

                }
            }
        }

        private bool canRefresh()
        {
            return !RefreshingForUpdates;
        }

        public RelayCommand AppearingCommand { get; private set; }
        public RelayCommand DisappearingCommand { get; private set; }
        public RelayCommand<DCSelectionItem> ItemTappedCommand { get; private set; }
        public RelayCommand RefreshForUpdatesCommand { get; private set; }
        public RelayCommand CheckForUpdatesCommand { get; private set; }
        public RelayCommand CancelCommand { get; private set; }
        public RelayCommand CancelPopupCommand { get; private set; }

        private IProxyInfoProvider _proxyInfoProvider;
        private readonly HttpClientHandler _handler;

        public DispatchCenterResultsViewModel()
        {
            AppearingCommand = new RelayCommand(async () => await onAppearing());
            DisappearingCommand = new RelayCommand(onDisappearing);
            ItemTappedCommand = new RelayCommand<DCSelectionItem>(async arg => await onItemTapped(arg));
            RefreshForUpdatesCommand = new RelayCommand(async () => await refreshForUpdates());
            CheckForUpdatesCommand = new RelayCommand(async () => await refreshForUpdates(), canRefresh);
            CancelCommand = new RelayCommand(async () => await onCancel(), canCancel);
            CancelPopupCommand = new RelayCommand(onCancelPopup);
            // Starts from the cached results so the page has content before any fetch, and the
            // title counts all cached groups.
            DCRegistrationList = new ObservableCollection<GroupedDCSelectionItems>(DCResults.GroupedDCSelectionItemsSingleton);
            updateTitle(DCResults.GroupedDCSelectionItemsSingleton.Count());
            _qualaraLogManager = DependencyService.Get<IQualaraLogManager>();
            _qualaraLogger = _qualaraLogManager.GetLog();
            _qualaraLogger.Info("DispatchCenterResultsViewModel constructor called.");

            RefreshingForUpdates = false;
            updateFooter();

            _periodicCheck = false;
            _cts = new CancellationTokenSource();

            // Reacts when the dispatch-results setting is switched on or off while this view model
            // exists.
            QUALARAFunctions.SettingsChanged += QualaraSettingsChanged;
            _proxyInfoProvider = DependencyService.Get<IProxyInfoProvider>();
            // One handler with the current proxy settings is built here and reused for every
            // fetch.
            _handler = new HttpClientHandler() { Proxy = _proxyInfoProvider.GetProxySettings() };
        }

        /// <summary>
        /// An event handler, hence async void. Turning the setting off stops the loop by cancelling
        /// its wait. Turning it on starts a loop with a fresh token unless one is already running,
        /// and the awaited call returns only when that loop ends.
        /// </summary>
        private async void QualaraSettingsChanged(object sender, EventArgs e)
        {
            if (!SystemSettings.Instance.DcResultsEnabled)
            {
                _periodicCheck = false;
                _cts?.Cancel();
            }
            else if (!_periodicCheck && SystemSettings.Instance.DcResultsEnabled)
            {
                _cts = new CancellationTokenSource();
                await CheckForNewRegistrations();
            }
        }

        private bool canCancel()
        {
            return RefreshingForUpdates;
        }

        /// <summary>
        /// Polling loop. Each pass refreshes on the main thread unless a refresh is already under
        /// way, then waits 60 seconds. Because _periodicCheck is true during its own refresh, that
        /// refresh does not start a nested loop. A cancelled wait is caught and logged, and the
        /// while condition then ends the loop.
        /// </summary>
        private async Task CheckForNewRegistrations()
        {
            if (_cts == null)
            {
                _cts = new CancellationTokenSource();
            }

            if (!_periodicCheck)
            {
                _periodicCheck = true;
                _qualaraLogger.Info("CheckForNewRegistrations initial wait expired, start loop");

                while (_periodicCheck && !_cts.IsCancellationRequested)
                {
                    _qualaraLogger.Info("Checking for new registrations");

                    _silentCheckRunning = true;

                    if (!RefreshingForUpdates)
                    {
                        await Utils.BeginInvokeOnMainThreadAsync(refreshForUpdates);
                    }

                    _silentCheckRunning = false;

                    try
                    {
                        // Cancelling _cts cuts this wait short instead of letting it run the full
                        // minute.
                        await Task.Delay(60000, _cts.Token);
                    }
                    catch (TaskCanceledException tce)
                    {
                        LogException(tce);
                    }
                    catch (OperationCanceledException oce)
                    {
                        LogException(oce);
                    }
                }
            }
        }

        /// <summary>
        /// A null tap is ignored. Items outside the licence get a warning that is not awaited.
        /// VehicleResult items may show their warning, wait until it is dismissed, then open
        /// VrsResultPage. Items of any other type do nothing.
        /// </summary>
        private async Task onItemTapped(DCSelectionItem dcSelectionItem)
        {
            if (dcSelectionItem == null)
            {
                return;
            }

            if (!dcSelectionItem.IsIncludedInLicense)
            {
                string detailsMessage = ResourceMobile.VEHICLE_UNAVAILABLE_IN_CURRENT_LICENSE;
                await showWarning(ResourceMobile.MESSAGE_VRS_REQUEST_WARNING, detailsMessage, false);
            }
            else if (dcSelectionItem.ItemObject != null && dcSelectionItem.ItemObject is VehicleResult)
            {
                string warningMessage = VRSFunctions.GetVehicleResultWarning(dcSelectionItem.ItemObject as VehicleResult);

                if (!string.IsNullOrWhiteSpace(warningMessage))
                {
                    await showWarning(QUALARA.Fennozo.Resources.Mobile.ResourceMobile.MESSAGE_VRS_REQUEST_WARNING, warningMessage, true);
                }

                await Application.Current.MainPage.Navigation.PushAsync(new VrsResultPage());

                // The result, plate number and weight go through the messenger rather than the
                // page constructor, and are sent only after PushAsync has completed.
                var info = new VrsResultInfo()
                {
                    vehicleResult = dcSelectionItem.ItemObject as VehicleResult,
                    regNr = dcSelectionItem.RegNr,
                    weight = dcSelectionItem.WeightInKg
                };
                MessengerInstance.Send(new GenericMessage<VrsResultInfo>(info));
            }
        }

        /// <summary>
        /// Reloads the list and title from the cache each time the page appears, since the
        /// singleton may have been replaced after construction.
        /// </summary>
        private async Task onAppearing()
        {
            DCRegistrationList =
                new ObservableCollection<GroupedDCSelectionItems>(DCResults.GroupedDCSelectionItemsSingleton);
            updateTitle(DCResults.GroupedDCSelectionItemsSingleton.Count());
            QualaraEdition = QUALARAFunctions.CreateQualaraEditionText(true);
            DatabaseDescription = QUALARAFunctions.CreateDatabaseDescriptionText(true);

            if (!RefreshingForUpdates)
            {
                await Utils.BeginInvokeOnMainThreadAsync(refreshForUpdates);
            }
            // A refresh made here starts the loop itself when allowed; only while another refresh
            // is still running is the loop started here, and not while dispatch results are off.
            else if (!_periodicCheck && SystemSettings.Instance.DcResultsEnabled)
            {
                await CheckForNewRegistrations();
            }
        }

        /// <summary>
        /// Leaving the page closes any open warning, which also releases a showWarning call that is
        /// waiting for it.
        /// </summary>
        private void onDisappearing()
        {
            onCancelPopup();
        }

        private void onCancelPopup()
        {
            ShowWarning = false;
        }

        /// <summary>
        /// Asks for confirmation first, and nothing changes if the user declines or no token
        /// exists. Setting _cts to null after disposing it is the signal that stops
        /// refreshForUpdates from restarting the loop.
        /// </summary>
        private async Task onCancel()
        {
            if (await Application.Current.MainPage.DisplayAlert(ResourceMobile.TITLE_CANCEL_AUTOFETCH_DC,
                ResourceMobile.MESSAGE_CANCEL_AUTOFETCH_DC, ResourceMobile.OK, ResourceMobile.CANCEL)
                && _cts != null)
            {
                _qualaraLogger.Info("Canceling...");
                _cts.Cancel();
                _cts.Dispose();
                _cts = null;
                _periodicCheck = false;
                RefreshingForUpdates = false;
            }
        }

        /// <summary>
        /// Fetches the grouped results and updates the list. Without internet, the user sees a
        /// blocking warning unless the call comes from the silent periodic check. After any
        /// outcome, the polling loop is started if it is not running, unless dispatch results are
        /// switched off or the user cancelled auto-fetch during this refresh.
        /// </summary>
        private async Task refreshForUpdates()
        {
            // Disables CheckForUpdatesCommand and enables CancelCommand while the refresh runs.
            RefreshingForUpdates = true;

            if (_cts == null)
            {
                _cts = new CancellationTokenSource();
            }

            // The warning is skipped for background checks, which then go on to the fetch branch
            // even without internet.
            if (QUALARAFunctions.InternetAvailable == InternetAvailability.UNAVAILABLE && !_silentCheckRunning)
            {
                await showWarning(ResourceMobile.NO_CONNCECTION, ResourceMobile.NO_INTERNET_CONNECTION + Environment.NewLine + ResourceMobile.INTERNET_CONNECTION_IS_REQUIRED + Environment.NewLine + ResourceMobile.ESTABLISH_INTERNET_CONNECTION, true);
                RefreshingForUpdates = false;
            }
            else
            {
                try
                {
                    // An empty result leaves the current list as it is, and only the footer is
                    // rebuilt from DCResults.LastRefreshTime.
                    List<GroupedDCSelectionItems> groupedResults = await DCResults.GetDcResults(_handler);

                    if (groupedResults.Count > 0)
                    {
                        await showResults(groupedResults);
                    }

                    updateFooter();
                }
                catch (TaskCanceledException tce)
                {
                    LogException(tce);
                }
                catch (OperationCanceledException oce)
                {
                    LogException(oce);
                }
                catch (Exception ex)
                {
                    LogException(ex);
                }
            }

            RefreshingForUpdates = false;

            // A fresh token is used because the old one may have been cancelled by onCancel or by
            // a settings change. The loop is not started again after a user cancel or while
            // dispatch results are switched off.
            if (!_periodicCheck)
            {
                bool userCancelled = _cts == null;
                _cts = new CancellationTokenSource();
                if (!userCancelled && SystemSettings.Instance.DcResultsEnabled)
                {
                    await CheckForNewRegistrations();
                }
            }
        }

        /// <summary>
        /// Inserting each group at index 0 shows the fetched list in reverse order, so [A, B, C]
        /// appears as [C, B, A]. Reversing the list afterwards makes the cached singleton match
        /// that order. The title counts every group, but above 100 the groups after the first 100
        /// in that order are removed from the view, so 150 groups show as 100.
        /// </summary>
        private async Task showResults(List<GroupedDCSelectionItems> groupedResults)
        {
            DCRegistrationList.Clear();
            groupedResults.ForEach(x => DCRegistrationList.Insert(0, x));
            groupedResults.Reverse();
            DCResults.GroupedDCSelectionItemsSingleton = groupedResults;
            updateTitle(groupedResults.Count());

            if (groupedResults.Count() > 100)
            {
                groupedResults.Skip(100).ToList().ForEach(result => DCRegistrationList.Remove(result));
            }
        }

        /// <summary>
        /// Does nothing if the message is blank or a warning is already visible, so a second
        /// warning is dropped. With awaitResult it polls every 100 ms until CancelPopupCommand or
        /// the page disappearing clears ShowWarning.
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

        private void updateTitle(int dcResults)
        {
            Title = string.Format(QUALARA.Fennozo.Resources.Mobile.ResourceMobile.MENU_ITEM_DC_LIST_COUNT, dcResults);
        }

        /// <summary>
        /// Phones show the short time pattern ("t"), other devices the full date with short time
        /// ("f"), both in the UI culture. Before any refresh the footer is empty.
        /// </summary>
        private void updateFooter()
        {
            string dtFormat = Device.Idiom == TargetIdiom.Phone ? "t" : "f";
            FooterStatus = DCResults.LastRefreshTime.HasValue ? DCResults.LastRefreshTime.Value.ToString(dtFormat, System.Globalization.CultureInfo.CurrentUICulture.DateTimeFormat) : string.Empty;
        }

        /// <summary>
        /// A null exception is ignored, and one level of inner exception is logged too.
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
