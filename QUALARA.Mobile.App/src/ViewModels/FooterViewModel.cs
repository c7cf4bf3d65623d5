/*
 * Keeps four footer texts, a long and a short product edition label and a long and a short
 * database label, in step with subscription, settings, database and app-start state. The
 * constructor attaches one handler, RefreshTexts, to four change events, and Dispose detaches the
 * same four. Each event rebuilds the edition texts first and then the database texts. The setters
 * raise a change notification only when the new string differs, so a refresh with unchanged data
 * leaves bindings quiet. Until one of the events fires, all four texts are null.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.Services;
using QUALARA.Mobile.App.Subscription.Enums;
using Microsoft.Extensions.Logging;

namespace QUALARA.Mobile.App.ViewModels
{
    public class FooterViewModel : ObservableRecipient, IDisposable
    {
        private readonly ILogger _logger;
        private readonly IDatabase _database;
        private readonly ISubscriptionService _subscriptionService;
        private readonly IDeviceInfo _deviceInfo;
        private readonly ISystemSettings _systemSettings;
        private readonly IAppInitializationService _appInitializationService;
        private string _qualaraEdition;
        private string _databaseDescription;
        private string _qualaraEditionShort;
        private string _databaseDescriptionShort;

        public string QualaraEdition
        {
            get { return _qualaraEdition; }
            set
            {
                if (value != _qualaraEdition)
                {
                    _qualaraEdition = value;
                    OnPropertyChanged(nameof(QualaraEdition));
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
                    OnPropertyChanged(nameof(DatabaseDescription));
                }
            }
        }

        public string QualaraEditionShort
        {
            get { return _qualaraEditionShort; }
            set
            {
                if (value != _qualaraEditionShort)
                {
                    _qualaraEditionShort = value;
                    OnPropertyChanged(nameof(QualaraEditionShort));
                }
            }
        }

        public string DatabaseDescriptionShort
        {
            get { return _databaseDescriptionShort; }
            set
            {
                if (value != _databaseDescriptionShort)
                {
                    _databaseDescriptionShort = value;
                    OnPropertyChanged(nameof(DatabaseDescriptionShort));
                }
            }
        }

        public FooterViewModel(ILogger<FooterViewModel> logger, IDatabase database, ISubscriptionService subscriptionService, IDeviceInfo deviceInfo, ISystemSettings systemSettings, IAppInitializationService appInitializationService)
        {
            _logger = logger;
            _database = database;
            _subscriptionService = subscriptionService;
            _deviceInfo = deviceInfo;
            _systemSettings = systemSettings;
            _appInitializationService = appInitializationService;

            // Subscribing here lets each event source hold a reference to this instance until
            // Dispose removes the handlers, so a view model that is never disposed keeps receiving
            // refreshes.
            _database.DatabaseChanged += RefreshTexts;
            _systemSettings.SettingsChanged += RefreshTexts;
            _subscriptionService.SubscriptionChanged += RefreshTexts;
            _appInitializationService.AppInitialized += RefreshTexts;
        }

        public void Dispose()
        {
            _database.DatabaseChanged -= RefreshTexts;
            _systemSettings.SettingsChanged -= RefreshTexts;
            _subscriptionService.SubscriptionChanged -= RefreshTexts;
            _appInitializationService.AppInitialized -= RefreshTexts;
        }

        /// <summary>
        /// Sender and event arguments are ignored, so any of the four events causes a full
        /// recompute of all four texts from current state.
        /// </summary>
        private void RefreshTexts(object? sender, EventArgs e)
        {
            RefreshQualaraEditionText();
            RefreshDatabaseDescriptionText();
        }
        private void RefreshQualaraEditionText()
        {
            _logger.LogInformation($"PageWidth: {QUALARAFunctions.PageWidth}");

            string defaultText = string.Empty;
            // With no activation the edition texts become empty rather than null, so bindings show
            // blank text once any event has fired.
            if (_subscriptionService.QualaraActivation == null)
            {
                QualaraEdition = defaultText;
                QualaraEditionShort = defaultText;
                return;
            }

            // Select QUALARAProduct DescriptionText based on subscription info
            QUALARA.Fennozo.Globals.Product? product = new QUALARA.Fennozo.Globals.Product().GetProductList()
                .Where(p => p.PRODUCTID == _subscriptionService.QualaraActivation.SubscriptionInfo?.Product)
                .SingleOrDefault();

            // Add software version to available texts
            string softwareVersion = _deviceInfo.GetSoftwareVersion();

            // If no product matches, product is null and string concatenation treats the missing
            // name as empty, so software version 2.1 gives " (v2.1)" and " v2.1". SingleOrDefault
            // in the lookup above throws if more than one product shares the id.
            QualaraEdition = product?.PRODUCTNAME + " (v" + softwareVersion + ")" ;
            QualaraEditionShort = product?.PRODUCTABBR + " v" + softwareVersion;
        }

        private void RefreshDatabaseDescriptionText()
        {
            // Unlike the edition texts, these need SubscriptionInfo itself, because AppMode is
            // read from it below; without it both database texts are cleared to empty.
            if (_subscriptionService.QualaraActivation == null || _subscriptionService.QualaraActivation.SubscriptionInfo == null)
            {
                DatabaseDescription = string.Empty;
                DatabaseDescriptionShort = string.Empty;
                return;
            }

            // In demo mode the uppercase demo label replaces the database version, and DBVersion
            // is not read at all.
            if (_subscriptionService.QualaraActivation.SubscriptionInfo.AppMode == AppMode.APPMODE_QUALARA_DEMO)
            {
                DatabaseDescription = $"{QUALARA.Fennozo.Resources.Mobile.ResourceMobile.CRSDATABASE_LABEL} {DatabaseRegion.localisedDBRegion(_systemSettings.QUALARA_Region)} ({QUALARA.Fennozo.Resources.Mobile.ResourceMobile.DEMO_UPPERCASE})";
                DatabaseDescriptionShort = $"DB: {DatabaseRegion.abbreviatedDBRegion(_systemSettings.QUALARA_Region)} ({QUALARA.Fennozo.Resources.Mobile.ResourceMobile.DEMO_UPPERCASE})";
                return;
            }

            DatabaseDescription = $"{QUALARA.Fennozo.Resources.Mobile.ResourceMobile.CRSDATABASE_LABEL} {DatabaseRegion.localisedDBRegion(_systemSettings.QUALARA_Region)} ({_database.DBVersion})";
            // The short form puts the version before the abbreviated region, so version 12 with
            // abbreviation R yields "DB: 12-R", while the long form puts the version in
            // parentheses after the localised region.
            DatabaseDescriptionShort = "DB: " + _database.DBVersion + "-" + DatabaseRegion.abbreviatedDBRegion(_systemSettings.QUALARA_Region);
        }
    }
}
