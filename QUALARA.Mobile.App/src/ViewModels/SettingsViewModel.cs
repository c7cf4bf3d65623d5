/*
 * Backs the settings page. On first appearing it copies the stored SystemSettings values into
 * bindable properties, lets the user change them, and writes them back on save. The option setters
 * raise change notification and set Modified; canSave combines Modified with Initialized, so
 * loading alone does not enable SaveCommand. The active subscription's product and app mode decide
 * in showAvailableOptions which switches are visible or enabled, and a user's country change
 * applies product-dependent identification defaults. Leaving with unsaved edits asks whether to
 * save, except while a sub-page or the Android overlay permission screen is open, which two flags
 * record. Saving stores the values, switches the culture and, unless the page is being left,
 * replaces it with a new instance; cancelling restores the stored settings and pops the page.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using com.fennozo.StringCrypto;
using QUALARA.Mobile.App.Essentials;
using QUALARA.Mobile.App.Essentials.Enum;
using QUALARA.Mobile.App.Essentials.Interfaces;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.Models.Configurations;
using QUALARA.Mobile.App.Services;
using QUALARA.Mobile.App.Views;
using QUALARA.Fennozo.Globals;
using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Fennozo.Resources.Mobile;
using QUALARA.Fennozo.Subscription;
using QUALARA.Fennozo.Subscription.Enums;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.ViewModels
{
    /// <summary>
    /// <see cref="SettingsPage"/>.
    /// </summary>
    public class SettingsViewModel : ViewModelBase
    {
        /// <summary>
        /// To check and ask the permissions.
        /// </summary>
        private readonly IPermissionWrapper _permissionWrapper;

        #region Private members

        /// <summary>
        /// Indicates if this viewmodel is initialized.
        /// </summary>
        private bool _initialized;

        /// <summary>
        /// Indicates if this viewmodel is modified.
        /// </summary>
        private bool _modified;

        /// <summary>
        /// True only while AskForOverlayPermissionAsync waits for the system permission request.
        /// onDisappearingAsync reads it, so this page being covered by the permission screen does
        /// not raise the unsaved-settings prompt.
        /// </summary>
        private bool _isNavigatingToAndroidSettings;

        /// <summary>
        /// Set while a settings sub-page is pushed on top of this page; onDisappearingAsync reads
        /// it.
        /// </summary>
        private bool _isNavigatingToSubPage;

        /// <summary>
        /// The status displayed in the footer of the page.
        /// </summary>
        private string _footerStatus;

        /// <summary>
        /// The extended status displayed in the footer of the page.
        /// </summary>
        private string _footerExtendedStatus;

        /// <summary>
        /// The QUALARA edition text.
        /// </summary>
        private string _qualaraEdition;

        /// <summary>
        /// The database description.
        /// </summary>
        private string _databaseDescription;

        /// <summary>
        /// The QUALARA log manager.
        /// </summary>
        private readonly IQualaraLogManager _qualaraLogManager;

        /// <summary>
        /// The selected language.
        /// </summary>
        private Language _selectedLanguage;

        /// <summary>
        /// The languages.
        /// </summary>
        private IList<Language> _languages;

        /// <summary>
        /// The selected database region.
        /// </summary>
        private DatabaseRegion _selectedDbRegion;

        /// <summary>
        /// The database regions.
        /// </summary>
        private IList<DatabaseRegion> _dbRegions;

        /// <summary>
        /// The selected country.
        /// </summary>
        private SelectableCountry _selectedCountry;

        /// <summary>
        /// The countries.
        /// </summary>
        private IList<SelectableCountry> _countries;

        /// <summary>
        /// The selected launch view.
        /// </summary>
        private LaunchViewMode _selectedLaunchViewMode;

        /// <summary>
        /// The launch view modes.
        /// </summary>
        private IList<LaunchViewMode> _launchModes;

        private bool _advancedSettingsEnabled;

        #region worstcase

        /// <summary>
        /// The worst case switch value.
        /// </summary>
        private bool _worstCaseSwitchValue;

        #endregion

        #region quickselect

        /// <summary>
        /// The quick select switch value.
        /// </summary>
        private bool _quickSelectSwitchValue;

        #endregion

        #region search

        /// <summary>
        /// Value for the search enable / disable switch.
        /// </summary>
        private bool _isSearchEnabled;

        /// <summary>
        /// Value for the manual selection search field enable / disable switch.
        /// </summary>
        private bool _isManualSelectionSearchFieldEnabled;

        #endregion

        #region type selection

        /// <summary>
        /// The autostart application on start-up enabled switch value.
        /// </summary>
        private bool _isAutoStartApplicationOnStartUpEnabled;

        /// <summary>
        /// The license plate enabled switch value.
        /// </summary>
        private bool _licensePlateEnabledSwitchValue;

        /// <summary>
        /// The vincode enabled switch value.
        /// </summary>
        private bool _vinCodeEnabledSwitchValue;

        /// <summary>
        /// The crsid enabled switch value.
        /// </summary>
        private bool _qualaraIdEnabledSwitchValue;

        /// <summary>
        /// The oemid enabled switch value.
        /// </summary>
        private bool _oemIdEnabledSwitchValue;

        /// <summary>
        /// The show UKMYID switch value.
        /// </summary>
        private bool _showUKMYIdentifyerSwitchValue;

        #endregion

        #region kb

        /// <summary>
        /// The KB service switch value.
        /// </summary>
        private bool _kbServiceSwitchValue;

        /// <summary>
        /// The KB service username value.
        /// </summary>
        private string _kbServiceUsernameValue;

        /// <summary>
        /// The KB service password value.
        /// </summary>
        private string _kbServicePasswordValue;

        #endregion

        #region updates

        /// <summary>
        /// The updates switch value.
        /// </summary>
        private bool _dataUpdatesSwitchValue;

        /// <summary>
        /// The mobile data switch value.
        /// </summary>
        private bool _mobileDataSwitchValue;

        /// <summary>
        /// The Scheduled Update start time value.
        /// </summary>
        private TimeSpan _scheduledUpdateStartTime;

        /// <summary>
        /// The Scheduled Update end time value.
        /// </summary>
        private TimeSpan _scheduledUpdateEndTime;

        #endregion

        #region Qualara Gateway

        /// <summary>
        /// The use QUALARA gateway switch value.
        /// </summary>
        private bool _useQualaraGatewaySwitchValue;

        #endregion

        #region Net Proxy

        /// <summary>
        /// The Bypass System Proxy switch value.
        /// </summary>
        private bool _bypassSystemProxySwitchValue;

        #endregion

        #region DC Services

        /// <summary>
        /// The DC Services switch value.
        /// </summary>
        private bool _dcServiceSwitchValue;

        #endregion

        /// <summary>
        /// Indicates if the license plate switch should be visible.
        /// </summary>
        private bool _licensePlateSwitchIsVisible;

        /// <summary>
        /// Indicates if the DC Services switch should be visible.
        /// </summary>
        private bool _dcServicesSwitchIsVisible;

        /// <summary>
        /// Indicates if the vin code switch should be visible.
        /// </summary>
        private bool _vinCodeSwitchIsVisible;

        /// <summary>
        /// Indicates if the UKMY identifyer switch should be visible.
        /// </summary>
        private bool _showUKMYIdentifyerSwitchIsVisible;

        /// <summary>
        /// Indicates if the worst case switch should be enabled.
        /// </summary>
        private bool _worstCaseSwitchIsEnabled;

        /// <summary>
        /// Indicates if the custom settings is enabled.
        /// </summary>
        private bool _customSettingsIsEnabled;

        /// <summary>
        /// Indicates if the custom VRS is enabled.
        /// </summary>
        private bool _customVrsIsEnabled;

        /// <summary>
        /// Indicates if the use qualara gate way is enabled.
        /// </summary>
        private bool _useQualaraGateWayIsEnabled;

        /// <summary>
        /// Indicates if the KB service is enabled.
        /// </summary>
        private bool _kbServiceIsEnabled;

        /// <summary>
        /// Indicates whether or not the worst case button has to be visible.
        /// </summary>
        private bool _isWorstCaseVisible;

        /// <summary>
        /// The custom VRS label.
        /// </summary>
        private string _customVrsLabel;

        /// <summary>
        /// To indicate whether or not the cancel is enabled.
        /// </summary>
        private bool _cancelEnabled;

        /// <summary>
        /// Logger for this class
        /// </summary>
        private static IQualaraLogger _qualaraLogger;

        #endregion

        #region Public commands

        /// <summary>
        /// The appearing command.
        /// </summary>
        public RelayCommand AppearingCommand { get; private set; }

        /// <summary>
        /// The disappearing command.
        /// </summary>
        public RelayCommand DisappearingCommand { get; private set; }

        /// <summary>
        /// The custom settings command.
        /// </summary>
        public RelayCommand CustomSettingsCommand { get; private set; }

        /// <summary>
        /// The custom VRS command.
        /// </summary>
        public RelayCommand CustomVrsCommand { get; private set; }

        /// <summary>
        /// The use QUALARA gateway command.
        /// </summary>
        public RelayCommand UseQualaraGateWayCommand { get; private set; }

        /// <summary>
        /// The use proxy command.
        /// </summary>
        public RelayCommand UseProxyServerCommand { get; private set; }

        /// <summary>
        /// The update server command.
        /// </summary>
        public RelayCommand UpdateServerCommand { get; private set; }

        /// <summary>
        /// The save command.
        /// </summary>
        public RelayCommand SaveCommand { get; private set; }

        /// <summary>
        /// The cance command.
        /// </summary>
        public RelayCommand CancelCommand { get; private set; }

        /// <summary>
        /// The diag command.
        /// </summary>
        public RelayCommand DiagCommand { get; private set; }

        #endregion

        #region Public properties

        /// <summary>
        /// Property for inidicating if this viewmodel is modified.
        /// </summary>
        public bool Modified
        {
            get
            {
                return _modified;
            }
            set
            {
                // Notifies only on a real change, and then has SaveCommand re-query canSave,
                // because the save button depends on this flag together with Initialized. The
                // option setters below write true here. onAppearing, cancelSettings,
                // onDisappearingAsync and SaveSettingsAsync write false.
                if (value != _modified)
                {
                    _modified = value;
                    RaisePropertyChanged(nameof(Modified));
                    SaveCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Property for inidicating if this viewmodel is initialized.
        /// </summary>
        public bool Initialized
        {
            get
            {
                return _initialized;
            }
            set
            {
                // This setter does not re-query SaveCommand. onAppearing clears Modified just
                // before setting this to true, and the next edit's Modified change re-queries
                // canSave. Setting it back to false makes the next appearing reload every value.
                if (value != _initialized)
                {
                    _initialized = value;
                    RaisePropertyChanged(nameof(Initialized));
                }
            }
        }

        /// <summary>
        /// The status displayed in the footer of the page.
        /// </summary>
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
                    RaisePropertyChanged(nameof(FooterStatus));
                }
            }
        }

        /// <summary>
        /// The extended status displayed in the footer of the page.
        /// </summary>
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
                    RaisePropertyChanged(nameof(FooterExtendedStatus));
                }
            }
        }

        /// <summary>
        /// The QUALARA edition text.
        /// </summary>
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
                    RaisePropertyChanged(nameof(QualaraEdition));
                }
            }
        }

        /// <summary>
        /// The database description.
        /// </summary>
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
                    RaisePropertyChanged(nameof(DatabaseDescription));
                }
            }
        }

        /// <summary>
        /// To indicate whether or not the cancel action is enabled.
        /// </summary>
        public bool CancelEnabled
        {
            get
            {
                return _cancelEnabled;
            }
            set
            {
                if (value != _cancelEnabled)
                {
                    _cancelEnabled = value;
                    RaisePropertyChanged(nameof(CancelEnabled));
                }
            }
        }

        /// <summary>
        /// To indicate whether or not the save action is enabled;
        /// </summary>
        /// <returns>True if the save action is enable, otherwise false.</returns>
        private bool canSave()
        {
            // Both flags are needed. During the first load the setters set Modified while
            // Initialized is still false, so the save button stays disabled until the user edits
            // something after loading.
            if (Initialized && Modified)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        #region language

        /// <summary>
        /// The languages.
        /// </summary>
        public IList<Language> Languages
        {
            get
            {
                return _languages;
            }
            set
            {
                if (value != _languages)
                {
                    _languages = value;
                    RaisePropertyChanged(nameof(Languages));
                }
            }
        }

        /// <summary>
        /// The selected language.
        /// </summary>
        public Language SelectedLanguage
        {
            get
            {
                return _selectedLanguage;
            }
            set
            {
                // Any change marks the page modified, including the assignment made by onAppearing
                // and cancelSettings. Both of them clear the flag afterwards.
                if (value != _selectedLanguage)
                {
                    _selectedLanguage = value;
                    Modified = true;
                    RaisePropertyChanged(nameof(SelectedLanguage));
                    SaveCommand.RaiseCanExecuteChanged();
                }
            }
        }

        #endregion

        #region database region

        /// <summary>
        /// The database regions.
        /// </summary>
        public IList<DatabaseRegion> DbRegions
        {
            get
            {
                return _dbRegions;
            }
            set
            {
                if (value != _dbRegions)
                {
                    _dbRegions = value;
                    RaisePropertyChanged(nameof(DbRegions));
                }
            }
        }

        /// <summary>
        /// The selected database region.
        /// </summary>
        public DatabaseRegion SelectedDbRegion
        {
            get
            {
                return _selectedDbRegion;
            }
            set
            {
                if (value != _selectedDbRegion)
                {
                    _selectedDbRegion = value;

                    // The UK identifier check uses the selected country, or the stored country
                    // setting while none is selected. Example: country UK with region UK shows the
                    // switch; country UK with region EU hides it.
                    QUALARACountry selectedCountry = QUALARACountry.CNTR_INVALID;

                    if (_selectedCountry == null)
                    {
                        selectedCountry = SystemSettings.Instance.QUALARA_Country;
                    }
                    else
                    {
                        selectedCountry = _selectedCountry.Country;
                    }

                    // A null region hides the switch without marking the page modified. A real
                    // region marks the page modified even when the assignment comes from a load or
                    // a restore, and those callers reset the flag afterwards.
                    if (_selectedDbRegion != null)
                    {
                        if (selectedCountry == QUALARACountry.CNTR_UK && _selectedDbRegion.Region == DBRegion.DB_REGION_UK)
                        {
                            ShowUKMYIdentifyerSwitchIsVisible = true;
                        }
                        else
                        {
                            ShowUKMYIdentifyerSwitchIsVisible = false;
                        }
                        Modified = true;
                    }
                    else
                    {
                        ShowUKMYIdentifyerSwitchIsVisible = false;
                    }

                    RaisePropertyChanged(nameof(SelectedDbRegion));
                    SaveCommand.RaiseCanExecuteChanged();
                }
            }
        }

        #endregion

        #region country

        /// <summary>
        /// The countries.
        /// </summary>
        public IList<SelectableCountry> Countries
        {
            get
            {
                return _countries;
            }
            set
            {
                if (value != _countries)
                {
                    _countries = value;
                    RaisePropertyChanged(nameof(Countries));
                }
            }
        }

        /// <summary>
        /// The selected country.
        /// </summary>
        public SelectableCountry SelectedCountry
        {
            get
            {
                return _selectedCountry;
            }
            set
            {
                if (value != _selectedCountry)
                {
                    // Only this branch stores the value without side effects: no defaults, no
                    // label or enable changes, and Modified left untouched. It applies while there
                    // is no current country, or while the current one has a blank licence plate
                    // country name.
                    if (_selectedCountry == null || (_selectedCountry != null && string.IsNullOrWhiteSpace(_selectedCountry.LicensePlateCountryName)))
                    {
                        _selectedCountry = value;
                    }
                    else
                    {
                        // Choosing the CNTR_INVALID entry over an existing country leaves the
                        // field unchanged, but the change notification below still fires. The view
                        // therefore reads back the previous country. Example: with Belgium
                        // selected, picking that entry leaves SelectedCountry at Belgium and
                        // applies no defaults.
                        if (value.Country != QUALARACountry.CNTR_INVALID)
                        {
                            _selectedCountry = value;

                            // ChangeDefaultSettings reads QualaraActivation.SubscriptionInfo without a
                            // null check, so a user change of country needs an active
                            // subscription.
                            ChangeDefaultSettings(_selectedCountry.Country);

                            // The region for the UK identifier check is the selected one, or the
                            // stored region setting when none is selected. DB_REGION_EU is only an
                            // initial value, and both branches below overwrite it.
                            DBRegion region = DBRegion.DB_REGION_EU;

                            if (_selectedDbRegion == null)
                            {
                                region = SystemSettings.Instance.QUALARA_Region;
                            }
                            else
                            {
                                region = _selectedDbRegion.Region;
                            }

                            if (_selectedCountry.Country == QUALARACountry.CNTR_UK &&
                                region == DBRegion.DB_REGION_UK)
                            {
                                ShowUKMYIdentifyerSwitchIsVisible = true;
                            }
                            else
                            {
                                ShowUKMYIdentifyerSwitchIsVisible = false;
                            }

                            // Belgium enables both the custom settings and the custom VRS entry.
                            // Germany enables only custom VRS, with its own label. Any other
                            // country clears the label and disables both. onAppearing applies the
                            // same table after a load, because the loading branch above skips it.
                            if (_selectedCountry.Country == QUALARACountry.CNTR_BEL)
                            {
                                CustomVrsLabel = ResourceMobile.SETTINGS_CUSTOM_VRS_LABEL;
                                CustomSettingsIsEnabled = true;
                                CustomVrsIsEnabled = true;
                            }
                            else if (_selectedCountry.Country == QUALARACountry.CNTR_GER)
                            {
                                CustomVrsLabel = ResourceMobile.SETTINGS_CUSTOM_VRS_LABEL_GERMANY;
                                CustomSettingsIsEnabled = false;
                                CustomVrsIsEnabled = true;
                            }
                            else
                            {
                                CustomVrsLabel = string.Empty;
                                CustomSettingsIsEnabled = false;
                                CustomVrsIsEnabled = false;
                            }

                            // After any accepted country change the gateway option is disabled,
                            // whichever country was chosen.
                            UseQualaraGateWayIsEnabled = false;

                            Modified = true;
                        }

                    }

                    RaisePropertyChanged(nameof(SelectedCountry));
                    SaveCommand.RaiseCanExecuteChanged();
                }
            }
        }

        #endregion

        #region launchviewmode

        /// <summary>
        /// The launch view modes.
        /// </summary>
        public IList<LaunchViewMode> LaunchViewModes
        {
            get
            {
                return _launchModes;
            }
            set
            {
                if (value != _launchModes)
                {
                    _launchModes = value;
                    RaisePropertyChanged(nameof(LaunchViewModes));
                }
            }
        }

        /// <summary>
        /// The selected launch view.
        /// </summary>
        public LaunchViewMode SelectedLaunchViewMode
        {
            get
            {
                return _selectedLaunchViewMode;
            }
            set
            {
                if (value != _selectedLaunchViewMode)
                {
                    // The first assignment, or one replacing an entry with a blank name, only
                    // stores the value. Later changes mark the page modified and apply the mode to
                    // the view at once through checkLaunchViewMode, before any save.
                    // cancelSettings reassigns the stored mode through this setter, which applies
                    // it to the view again.
                    if (_selectedLaunchViewMode == null || (_selectedLaunchViewMode != null && string.IsNullOrWhiteSpace(_selectedLaunchViewMode.Name)))
                    {
                        _selectedLaunchViewMode = value;
                    }
                    else
                    {
                        _selectedLaunchViewMode = value;
                        Modified = true;
                        checkLaunchViewMode();
                    }

                    RaisePropertyChanged(nameof(SelectedLaunchViewMode));
                    SaveCommand.RaiseCanExecuteChanged();
                }
            }
        }

        #endregion

        /// <summary>
        /// A change here only notifies the view. It does not mark the page modified, and
        /// SaveSettingsAsync does not store this value.
        /// </summary>
        public bool AdvancedSettingsEnabled
        {
            get { return _advancedSettingsEnabled; }
            set
            {
                if (value != _advancedSettingsEnabled)
                {
                    _advancedSettingsEnabled = value;

                    RaisePropertyChanged(nameof(AdvancedSettingsEnabled));
                }
            }
        }

        public bool IsAutoStartApplicationOnStartUpEnabled
        {
            get { return _isAutoStartApplicationOnStartUpEnabled; }
            set
            {
                if (value != _isAutoStartApplicationOnStartUpEnabled)
                {
                    // MvvmLight's Set stores the value and raises PropertyChanged for this
                    // property, so no separate RaisePropertyChanged call follows. The equality
                    // check above keeps an unchanged value from marking the page modified.
                    Set(ref _isAutoStartApplicationOnStartUpEnabled, value);

                    Modified = true;
                    SaveCommand.RaiseCanExecuteChanged();

                    // The overlay permission check runs only after loading. setSettings writes
                    // this property during onAppearing while Initialized is still false, so
                    // reading a stored true value does not open the permission dialog.
                    if (Initialized && QUALARAFunctions.ShouldCheckOverlayPermissions(value))
                    {
                        CheckOverlayPermissions();
                    }
                }
            }
        }

        #region worstcase

        /// <summary>
        /// Property for the worst case switch value.
        /// </summary>
        public bool WorstCaseSwitchValue
        {
            get
            {
                return _worstCaseSwitchValue;
            }
            set
            {
                if (value != _worstCaseSwitchValue)
                {
                    _worstCaseSwitchValue = value;
                    Modified = true;
                    RaisePropertyChanged(nameof(WorstCaseSwitchValue));
                    SaveCommand.RaiseCanExecuteChanged();
                }
            }
        }

        #endregion

        #region quick_select

        /// <summary>
        /// Property for the quick select switch value.
        /// </summary>
        public bool QuickSelectSwitchValue
        {
            get
            {
                return _quickSelectSwitchValue;
            }
            set
            {
                if (value != _quickSelectSwitchValue)
                {
                    _quickSelectSwitchValue = value;
                    Modified = true;
                    RaisePropertyChanged(nameof(QuickSelectSwitchValue));
                    SaveCommand.RaiseCanExecuteChanged();
                }
            }
        }

        #endregion

        #region search

        /// <summary>
        /// Property for the value of the search enable / disable switch.
        /// </summary>
        public bool IsSearchEnabled
        {
            get
            {
                return _isSearchEnabled;
            }
            set
            {
                if (value != _isSearchEnabled)
                {
                    _isSearchEnabled = value;
                    Modified = true;
                    RaisePropertyChanged(nameof(IsSearchEnabled));
                    SaveCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Property for the value of the manual selection search field enable / disable switch.
        /// </summary>
        public bool IsManualSelectionSearchFieldEnabled
        {
            get
            {
                return _isManualSelectionSearchFieldEnabled;
            }
            set
            {
                if (value != _isManualSelectionSearchFieldEnabled)
                {
                    _isManualSelectionSearchFieldEnabled = value;
                    Modified = true;
                    RaisePropertyChanged(nameof(IsManualSelectionSearchFieldEnabled));
                    SaveCommand.RaiseCanExecuteChanged();
                }
            }
        }

        #endregion

        #region type selection

        /// <summary>
        /// Checks the selected launch view mode and changes the application accordingly.
        /// </summary>
        private void checkLaunchViewMode()
        {
            // Reads SelectedLaunchViewMode, so the field must be assigned before this is called,
            // as the setter does. A mode outside the three cases matches no branch and leaves the
            // view size unchanged.
            var viewSizeService = DependencyService.Get<Interfaces.IViewSizeService>();

            switch (SelectedLaunchViewMode.Mode)
            {
                case QUALARALaunchViewMode.AUTO:
                    viewSizeService.SetAuto();
                    break;
                case QUALARALaunchViewMode.MAXIMIZED:
                    viewSizeService.SetMaximized();
                    break;
                case QUALARALaunchViewMode.FULLSCREEN:
                    viewSizeService.SetFullScreen();
                    break;
            }
        }

        /// <summary>
        /// Property for the license plate enabled switch value.
        /// </summary>
        public bool LicensePlateEnabledSwitchValue
        {
            get
            {
                return _licensePlateEnabledSwitchValue;
            }
            set
            {
                if (value != _licensePlateEnabledSwitchValue)
                {
                    _licensePlateEnabledSwitchValue = value;
                    Modified = true;
                    RaisePropertyChanged(nameof(LicensePlateEnabledSwitchValue));
                    SaveCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Property for the vin code enabled switch value.
        /// </summary>
        public bool VinCodeEnabledSwitchValue
        {
            get
            {
                return _vinCodeEnabledSwitchValue;
            }
            set
            {
                if (value != _vinCodeEnabledSwitchValue)
                {
                    _vinCodeEnabledSwitchValue = value;
                    Modified = true;
                    RaisePropertyChanged(nameof(VinCodeEnabledSwitchValue));
                    SaveCommand.RaiseCanExecuteChanged();
                }
            }

        }

        /// <summary>
        /// Property for the qualara cid enabled switch value.
        /// </summary>
        public bool QualaraIdEnabledSwitchValue
        {
            get
            {
                return _qualaraIdEnabledSwitchValue;
            }
            set
            {
                if (value != _qualaraIdEnabledSwitchValue)
                {
                    _qualaraIdEnabledSwitchValue = value;
                    Modified = true;
                    RaisePropertyChanged(nameof(QualaraIdEnabledSwitchValue));
                    SaveCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Property for the oem id enabled switch value.
        /// </summary>
        public bool OemIdEnabledSwitchValue
        {
            get
            {
                return _oemIdEnabledSwitchValue;
            }
            set
            {
                if (value != _oemIdEnabledSwitchValue)
                {
                    _oemIdEnabledSwitchValue = value;
                    Modified = true;
                    RaisePropertyChanged(nameof(OemIdEnabledSwitchValue));
                    SaveCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Property for the UKMYIdentifyer switch value.
        /// </summary>
        public bool ShowUKMYIdentifyerSwitchValue
        {
            get
            {
                return _showUKMYIdentifyerSwitchValue;
            }
            set
            {
                if (value != _showUKMYIdentifyerSwitchValue)
                {
                    _showUKMYIdentifyerSwitchValue = value;
                    Modified = true;
                    RaisePropertyChanged(nameof(ShowUKMYIdentifyerSwitchValue));
                    SaveCommand.RaiseCanExecuteChanged();
                }
            }
        }

        #endregion

        #region KB Service

        /// <summary>
        /// Property for the KB service switch value.
        /// </summary>
        public bool KBServiceSwitchValue
        {
            get
            {
                return _kbServiceSwitchValue;
            }
            set
            {
                if (value != _kbServiceSwitchValue)
                {
                    _kbServiceSwitchValue = value;
                    Modified = true;
                    RaisePropertyChanged(nameof(KBServiceSwitchValue));
                    SaveCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Property for the KB service username.
        /// </summary>
        public string KBServiceUsernameValue
        {
            get
            {
                return _kbServiceUsernameValue;
            }
            set
            {
                if (value != _kbServiceUsernameValue)
                {
                    _kbServiceUsernameValue = value;
                    Modified = true;
                    RaisePropertyChanged(nameof(KBServiceUsernameValue));
                    SaveCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Property for the KB service password.
        /// </summary>
        public string KBServicePasswordValue
        {
            get
            {
                return _kbServicePasswordValue;
            }
            set
            {
                if (value != _kbServicePasswordValue)
                {
                    _kbServicePasswordValue = value;
                    Modified = true;
                    RaisePropertyChanged(nameof(KBServicePasswordValue));
                    SaveCommand.RaiseCanExecuteChanged();
                }
            }
        }

        #endregion

        #region DC Service

        /// <summary>
        /// Property for the DC service switch value.
        /// </summary>
        public bool DcServiceSwitchValue
        {
            get
            {
                return _dcServiceSwitchValue;
            }
            set
            {
                if (value != _dcServiceSwitchValue)
                {
                    _dcServiceSwitchValue = value;
                    Modified = true;
                    RaisePropertyChanged(nameof(DcServiceSwitchValue));
                    SaveCommand.RaiseCanExecuteChanged();
                }
            }
        }

        #endregion

        #region Qualara Gateway

        /// <summary>
        /// Property for the use Qualara gateway switch value.
        /// </summary>
        public bool UseQualaraGatewaySwitchValue
        {
            get
            {
                return _useQualaraGatewaySwitchValue;
            }
            set
            {
                if (value != _useQualaraGatewaySwitchValue)
                {
                    _useQualaraGatewaySwitchValue = value;
                    Modified = true;
                    RaisePropertyChanged(nameof(UseQualaraGatewaySwitchValue));
                    SaveCommand.RaiseCanExecuteChanged();
                    // Turning the switch on while no gateway base address is stored opens the
                    // gateway page, where an address can be entered. The sub-page flag is raised
                    // first because pushing the page makes this one disappear. The push is not
                    // awaited, so the setter returns before navigation completes. Turning the
                    // switch off never navigates.
                    if (_useQualaraGatewaySwitchValue && string.IsNullOrWhiteSpace(SystemSettings.Instance.QualaraGatewayBaseAddress))
                    {
                        _isNavigatingToSubPage = true;
                        Application.Current.MainPage.Navigation.PushAsync(new QualaraGatewayPage()).ConfigureAwait(false);
                    }
                }
            }
        }

        #endregion

        #region Net Proxy

        /// <summary>
        /// Property for the Bypass System Proxy switch value.
        /// </summary>
        public bool BypassSystemProxySwitchValue
        {
            get
            {
                return _bypassSystemProxySwitchValue;
            }
            set
            {
                if (value != _bypassSystemProxySwitchValue)
                {
                    _bypassSystemProxySwitchValue = value;
                    Modified = true;
                    RaisePropertyChanged(nameof(BypassSystemProxySwitchValue));
                    SaveCommand.RaiseCanExecuteChanged();
                }
            }
        }

        #endregion

        #region updates

        /// <summary>
        /// Property for the data updates switch value.
        /// </summary>
        public bool DataUpdatesSwitchValue
        {
            get
            {
                return _dataUpdatesSwitchValue;
            }
            set
            {
                if (value != _dataUpdatesSwitchValue)
                {
                    _dataUpdatesSwitchValue = value;
                    Modified = true;
                    RaisePropertyChanged(nameof(DataUpdatesSwitchValue));
                    SaveCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Property for the mobile data switch value.
        /// </summary>
        public bool MobileDataSwitchValue
        {
            get
            {
                return _mobileDataSwitchValue;
            }
            set
            {
                if (value != _mobileDataSwitchValue)
                {
                    _mobileDataSwitchValue = value;
                    Modified = true;
                    RaisePropertyChanged(nameof(MobileDataSwitchValue));
                    SaveCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Property for the license plate switch visibility.
        /// </summary>
        public bool LicensePlateSwitchIsVisible
        {
            get
            {
                return _licensePlateSwitchIsVisible;
            }
            set
            {
                if (value != _licensePlateSwitchIsVisible)
                {
                    _licensePlateSwitchIsVisible = value;
                    RaisePropertyChanged(nameof(LicensePlateSwitchIsVisible));
                }
            }
        }

        /// <summary>
        /// Property for the DCServices switch visibility.
        /// </summary>
        public bool DCServicesSwitchIsVisible
        {
            get
            {
                return _dcServicesSwitchIsVisible;
            }
            set
            {
                if (value != _dcServicesSwitchIsVisible)
                {
                    _dcServicesSwitchIsVisible = value;
                    RaisePropertyChanged(nameof(DCServicesSwitchIsVisible));
                }
            }
        }

        /// <summary>
        /// Property for the vin code switch visibility.
        /// </summary>
        public bool VinCodeSwitchIsVisible
        {
            get
            {
                return _vinCodeSwitchIsVisible;
            }
            set
            {
                if (value != _vinCodeSwitchIsVisible)
                {
                    _vinCodeSwitchIsVisible = value;
                    RaisePropertyChanged(nameof(VinCodeSwitchIsVisible));
                }
            }
        }

        /// <summary>
        /// Property for the UKMYIdentifyer switch visibility.
        /// </summary>
        public bool ShowUKMYIdentifyerSwitchIsVisible
        {
            get
            {
                return _showUKMYIdentifyerSwitchIsVisible;
            }
            set
            {
                if (value != _showUKMYIdentifyerSwitchIsVisible)
                {
                    _showUKMYIdentifyerSwitchIsVisible = value;
                    RaisePropertyChanged(nameof(ShowUKMYIdentifyerSwitchIsVisible));
                }
            }
        }

        /// <summary>
        /// Property for the worst case switch IsEnable.
        /// </summary>
        public bool WorstCaseSwitchIsEnabled
        {
            get
            {
                return _worstCaseSwitchIsEnabled;
            }
            set
            {
                if (value != _worstCaseSwitchIsEnabled)
                {
                    _worstCaseSwitchIsEnabled = value;
                    RaisePropertyChanged(nameof(WorstCaseSwitchIsEnabled));
                }
            }
        }

        /// <summary>
        /// Property for the custom settings IsEnable.
        /// </summary>
        public bool CustomSettingsIsEnabled
        {
            get
            {
                return _customSettingsIsEnabled;
            }
            set
            {
                if (value != _customSettingsIsEnabled)
                {
                    _customSettingsIsEnabled = value;
                    RaisePropertyChanged(nameof(CustomSettingsIsEnabled));
                }
            }
        }

        /// <summary>
        /// Property for the custom Vrs IsEnable.
        /// </summary>
        public bool CustomVrsIsEnabled
        {
            get
            {
                return _customVrsIsEnabled;
            }
            set
            {
                if (value != _customVrsIsEnabled)
                {
                    _customVrsIsEnabled = value;
                    RaisePropertyChanged(nameof(CustomVrsIsEnabled));
                }
            }
        }

        /// <summary>
        /// Property for the custom Vrs label.
        /// </summary>
        public string CustomVrsLabel
        {
            get
            {
                return _customVrsLabel;
            }
            set
            {
                if (value != _customVrsLabel)
                {
                    _customVrsLabel = value;
                    RaisePropertyChanged(nameof(CustomVrsLabel));
                }
            }
        }

        /// <summary>
        /// Property for the use qualara gateway IsEnable.
        /// </summary>
        public bool UseQualaraGateWayIsEnabled
        {
            get
            {
                return _useQualaraGateWayIsEnabled;
            }
            set
            {
                if (value != _useQualaraGateWayIsEnabled)
                {
                    _useQualaraGateWayIsEnabled = value;
                    RaisePropertyChanged(nameof(UseQualaraGateWayIsEnabled));
                }
            }
        }

        /// <summary>
        /// Property for the KB switch IsEnable.
        /// </summary>
        public bool KBSwitchIsEnabled
        {
            get
            {
                return _kbServiceIsEnabled;
            }
            set
            {
                // Unlike the other enabled-state properties, this one marks the page modified.
                // showAvailableOptions writes it, so a subscription change after loading can
                // enable the save button without any user edit.
                if (value != _kbServiceIsEnabled)
                {
                    _kbServiceIsEnabled = value;
                    Modified = true;
                    RaisePropertyChanged(nameof(KBSwitchIsEnabled));
                    SaveCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Property for the scheduled update start time.
        /// </summary>
        public TimeSpan ScheduledUpdateStartTime
        {
            get
            {
                return _scheduledUpdateStartTime;
            }
            set
            {
                // TimeSpan compares by value, so picking the same time again neither notifies nor
                // marks the page modified.
                if (value != _scheduledUpdateStartTime)
                {
                    _scheduledUpdateStartTime = value;
                    Modified = true;
                    RaisePropertyChanged(nameof(ScheduledUpdateStartTime));
                    SaveCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Property for the scheduled update end time.
        /// </summary>
        public TimeSpan ScheduledUpdateEndTime
        {
            get
            {
                return _scheduledUpdateEndTime;
            }
            set
            {
                if (value != _scheduledUpdateEndTime)
                {
                    _scheduledUpdateEndTime = value;
                    Modified = true;
                    RaisePropertyChanged(nameof(ScheduledUpdateEndTime));
                    SaveCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// Property for the IsWorstCaseVisible
        /// </summary>
        public bool IsWorstCaseVisible
        {
            get
            {
                return _isWorstCaseVisible;
            }
            set
            {
                if (value != _isWorstCaseVisible)
                {
                    _isWorstCaseVisible = value;
                    RaisePropertyChanged(nameof(IsWorstCaseVisible));
                }
            }
        }

        #endregion
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public SettingsViewModel(IPermissionWrapper permissionWrapper)
        {
            // The texts start empty rather than null. The footer test below and the edition and
            // database texts use IsNullOrWhiteSpace on FooterStatus, so an empty footer means no
            // configuration version is shown.
            _footerStatus = string.Empty;
            _footerExtendedStatus = string.Empty;
            _qualaraEdition = string.Empty;
            _databaseDescription = string.Empty;
            _cancelEnabled = true;

            // A null permission wrapper stops construction at once. CheckOverlayPermissions and
            // AskForOverlayPermissionAsync call it without checking.
            _permissionWrapper = permissionWrapper ?? throw new ArgumentNullException(nameof(permissionWrapper));

            // These instances are created only to read their list properties inside the try block
            // below.
            Language language = new Language();
            DatabaseRegion databaseRegion = new DatabaseRegion();
            SelectableCountry country = new SelectableCountry();
            LaunchViewMode launchViewMode = new LaunchViewMode();

            // Setting false changes nothing here, because _modified starts false. The setter
            // therefore returns before it reaches SaveCommand, which is only created below;
            // setting true at this point would dereference a null SaveCommand.
            Modified = false;
            CancelEnabled = true;

            // RelayCommand takes an Action, so each async lambda below runs as async void. The
            // command returns to the view at the first await, and a later exception is not handed
            // back to the caller.
            AppearingCommand = new RelayCommand(onAppearing, false);
            DisappearingCommand = new RelayCommand(async () => await onDisappearingAsync().ConfigureAwait(false), false);
            // SaveCommand is the only command here with a canExecute check. That check is canSave,
            // which the Modified setter re-queries.
            SaveCommand = new RelayCommand(async () => await SaveSettingsAsync(), canSave, false);
            CancelCommand = new RelayCommand(cancelSettings, false);
            CustomSettingsCommand = new RelayCommand(async () => await openCustomSettings(), false);
            CustomVrsCommand = new RelayCommand(async () => await openCustomVrsSettings(), false);
            UseQualaraGateWayCommand = new RelayCommand(async () => await openQualaraGatewaySettings(), false);
            UseProxyServerCommand = new RelayCommand(async () => await openProxyServerSettings(), false);
            UpdateServerCommand = new RelayCommand(async () => await openUpdateServerSettings(), false);
            DiagCommand = new RelayCommand(async () => await OpenDiag(), false);

            CustomVrsLabel = string.Empty;

            // The configuration version is shown only when all of these hold: a full-mode
            // subscription, a service-on licence, an embedded configuration file that exists and
            // reads to a non-null result, and a stored configuration version above 0.0. A null
            // activation or subscription fails the test through the null-conditional reads.
            // Example: version 1.2 gives the CONFIG resource text followed by ": v1.2", while
            // version 0.0 leaves the footer empty.
            if (QUALARAFunctions.QualaraActivation?.SubscriptionInfo?.AppMode == AppMode.APPMODE_QUALARA_FULL &&
                QUALARAFunctions.QualaraActivation?.SubscriptionInfo?.LicenseType == LicenseType.ServiceOnLicense &&
                QUALARAFunctions.EmbeddedConfigFileExist() &&
                new EmbeddedConfigService(new LocalConfigReader(QUALARAFunctions.EmbeddedConfigFilePath)).Read() != null &&
                SystemSettings.Instance.ConfigVersion > new Version("0.0"))
            {
                FooterStatus = $"{ResourceMobile.CONFIG}: v{SystemSettings.Instance.ConfigVersion}";
            }

            // Both texts receive whether the footer holds a configuration version, so they are
            // built after FooterStatus is settled.
            QualaraEdition = QUALARAFunctions.CreateQualaraEditionText(!string.IsNullOrWhiteSpace(FooterStatus));

            DatabaseDescription = QUALARAFunctions.CreateDatabaseDescriptionText(!string.IsNullOrWhiteSpace(FooterStatus));

            // The logger field is static, so each new instance replaces the logger that all
            // instances write to.
            _qualaraLogManager = DependencyService.Get<IQualaraLogManager>();
            _qualaraLogger = _qualaraLogManager.GetLog();
            _qualaraLogger.Info("SettingsViewModel constructor called.");

            // These handlers can run while the page is not shown. QualaraSystemSettingsChanged
            // clears Initialized so that the next appearing reloads.
            QUALARAFunctions.SubscriptionChanged += QualaraSubscriptionChanged;
            QUALARAFunctions.SystemSettingsChanged += QualaraSystemSettingsChanged;

            try
            {
                // Languages are sorted by full name, countries by licence plate country name and
                // regions by name. Launch view modes keep the order of their source list.
                var tmpLanguageList = from l in language.LanguageList orderby l.LanguageFullName select l;

                Languages = new List<Language>();

                foreach (var l in tmpLanguageList)
                {
                    Languages.Add(l);
                }

                var tmpCountryList = from cl in country.QUALARACountryList orderby cl.LicensePlateCountryName select cl;

                Countries = new List<SelectableCountry>();

                foreach (var c in tmpCountryList)
                {
                    Countries.Add(c);
                }

                // These two entries are added after sorting, so they stay at the end of the list.
                // SaveSettingsAsync stores CNTR_OTHER when the CNTR_INVALID entry is selected, and
                // getSettingsCountry then finds the Other entry added here.
                Countries.Add(new SelectableCountry(QUALARACountry.CNTR_INVALID, "——————"));
                Countries.Add(new SelectableCountry(QUALARACountry.CNTR_OTHER, ResourceMobile.COUNTRY_OTHER));

                var tmpDbRegionList = from dbr in databaseRegion.DatabaseRegionList
                                      orderby dbr.DatabaseRegionName
                                      select dbr;

                DbRegions = new List<DatabaseRegion>();

                foreach (var r in tmpDbRegionList)
                {
                    DbRegions.Add(r);
                }

                LaunchViewModes = new List<LaunchViewMode>();

                foreach (var r in launchViewMode.LaunchViewModeList)
                {
                    LaunchViewModes.Add(r);
                }

                Modified = false;
            }
            catch (Exception e)
            {
                // A failure leaves the lists partly built. The exception and its direct inner
                // exception are logged and construction still completes, so the later lookups
                // search whatever entries were added.
                _qualaraLogger.Error(e, e.Message);
                if (e.InnerException != null)
                {
                    _qualaraLogger.Error(e.InnerException, e.InnerException.Message);
                }
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Method to execute for the appearing command.
        /// </summary>
        private void onAppearing()
        {
            // Returning from a sub-page runs this again, so the flag is cleared and leaving later
            // asks about unsaved edits as usual. Initialized stays true in that case, so the edits
            // made before the sub-page opened are kept rather than reloaded.
            _isNavigatingToSubPage = false;
            try
            {
                if (!Initialized)
                {
                    // setSettings must run before showAvailableOptions. The latter rewrites the KB
                    // values from SystemSettings, or clears the credentials in CBT mode, so its
                    // result is the one that remains.
                    setSettings();
                    showAvailableOptions();
                    // Each lookup returns null when the stored value matches no entry. The pickers
                    // are set in this order so the SelectedDbRegion setter's UK check sees the
                    // country that was just loaded.
                    SelectedLanguage = getSettingsLanguage();
                    _qualaraLogger.Info($"SelectedLanguage set");
                    // Cleared first so the setter only stores the reloaded country and does not
                    // apply the defaults of a user's country change.
                    _selectedCountry = null;
                    SelectedCountry = getSettingsCountry();
                    _qualaraLogger.Info($"SelectedCountry set");
                    SelectedDbRegion = getSettingsDbRegion();
                    _qualaraLogger.Info($"SelectedDbRegion set");
                    SelectedLaunchViewMode = getSettingsLaunchViewMode();
                    _qualaraLogger.Info($"SelectedLaunchViewMode set");

                    // The UK identifier visibility and the custom VRS state are set here directly,
                    // because the country setter's loading branch skips them. Example: stored
                    // country Germany gives the Germany VRS label, custom VRS enabled and custom
                    // settings disabled.
                    if (_selectedCountry.Country == QUALARACountry.CNTR_UK &&
                        _selectedDbRegion.Region == DBRegion.DB_REGION_UK)
                    {
                        ShowUKMYIdentifyerSwitchIsVisible = true;
                    }
                    else
                    {
                        ShowUKMYIdentifyerSwitchIsVisible = false;
                    }

                    if (_selectedCountry.Country == QUALARACountry.CNTR_BEL)
                    {
                        CustomVrsLabel = ResourceMobile.SETTINGS_CUSTOM_VRS_LABEL;
                        CustomSettingsIsEnabled = true;
                        CustomVrsIsEnabled = true;
                    }
                    else if (_selectedCountry.Country == QUALARACountry.CNTR_GER)
                    {
                        CustomVrsLabel = ResourceMobile.SETTINGS_CUSTOM_VRS_LABEL_GERMANY;
                        CustomSettingsIsEnabled = false;
                        CustomVrsIsEnabled = true;
                    }
                    else
                    {
                        CustomVrsLabel = string.Empty;
                        CustomSettingsIsEnabled = false;
                        CustomVrsIsEnabled = false;
                    }

                    UseQualaraGateWayIsEnabled = false;

                    // The setters above marked the page modified while loading. Clearing the flag
                    // and then setting Initialized last keeps canSave false until the user changes
                    // something.
                    Modified = false;
                    Initialized = true;
                }
            }
            catch (Exception e)
            {
                // The error is only logged. Initialized is still false, so the next appearing runs
                // the whole load again.
                _qualaraLogger.Error(e, e.Message);
            }
        }

        /// <summary>
        /// Method to execute for the disappearing command.
        /// </summary>
        /// <returns></returns>
        private async Task onDisappearingAsync()
        {
            // The save-or-discard prompt is skipped while the overlay permission screen is open,
            // or a settings sub-page is pushed, since the page disappears then without the user
            // leaving the settings.
            if (Modified && !_isNavigatingToAndroidSettings && !_isNavigatingToSubPage)
            {
                // On Yes the values are saved with leaving set, so no page swap is attempted while
                // the page is already going away. On No both flags are cleared, which drops the
                // edits, and the next appearing reloads from SystemSettings.
                if (await Application.Current.MainPage.DisplayAlert(ResourceMobile.MSG_UNSAVED_SETTINGS, ResourceMobile.MSG_SAVE_SETTINGS, ResourceMobile.YES, ResourceMobile.NO))
                {
                    await SaveSettingsAsync(true);
                }
                else
                {
                    Initialized = false;
                    Modified = false;
                }
            }
        }

        private void QualaraSubscriptionChanged(object sender, EventArgs e)
        {
            // Recomputes switch visibility and enabled states for the new subscription and
            // rebuilds the edition text from the current footer. Because showAvailableOptions
            // reloads the KB values, a change after loading can mark the page modified.
            showAvailableOptions();
            QualaraEdition = QUALARAFunctions.CreateQualaraEditionText(!string.IsNullOrWhiteSpace(FooterStatus));
        }

        private void QualaraSystemSettingsChanged(object sender, EventArgs e)
        {
            // Clearing Initialized makes the next appearing reload every value from the changed
            // SystemSettings, which drops unsaved edits on this page.
            Initialized = false;

            // Uses the constructor's subscription and file-existence conditions without its
            // version check. When they fail, or the file reads to null, the previous footer texts
            // stay. A null ConfigInfo gives the text with nothing after "v". A null LicenceInfo or
            // Organisation gives an empty extended status.
            if (QUALARAFunctions.QualaraActivation?.SubscriptionInfo?.AppMode == AppMode.APPMODE_QUALARA_FULL &&
                QUALARAFunctions.QualaraActivation?.SubscriptionInfo?.LicenseType == LicenseType.ServiceOnLicense &&
                QUALARAFunctions.EmbeddedConfigFileExist())
            {
                var embeddedConfigFile = new EmbeddedConfigService(new LocalConfigReader(QUALARAFunctions.EmbeddedConfigFilePath)).Read();

                if (embeddedConfigFile != null)
                {
                    FooterStatus = "Configuration: v" + embeddedConfigFile.ConfigInfo?.ConfigVersion;
                    FooterExtendedStatus = embeddedConfigFile.LicenceInfo?.Organisation ?? "";
                }
            }
        }

        /// <summary>
        /// Method to canel the settings.
        /// </summary>
        private async void cancelSettings()
        {
            // With no edits, cancelling only pops the page and leaves SystemSettings as it is.
            if (!Modified)
            {
                await Application.Current.MainPage.Navigation.PopAsync();
            }
            else
            {
                // CancelEnabled is lowered during the restore and navigation so the view can
                // disable a second cancel while this runs. It is raised again after the pop
                // completes.
                CancelEnabled = false;
                _qualaraLogger.Info($"Call RestoreSettings");

                // The pickers are reassigned only after this restore, so getSettingsLanguage and
                // the other lookups read the restored values.
                SystemSettings.Instance.RestoreAppSettings(string.Empty, string.Empty);
                QUALARAFunctions.SetQualaraEditionSpecificSettings();

                // These assignments go through the setters while the current selection is still in
                // place. A restored country that differs from the current one therefore applies
                // the country defaults, and a different launch mode is applied to the view again.
                // The Initialized reset below makes the next appearing reload all values anyway.
                SelectedLanguage = getSettingsLanguage();
                SelectedCountry = getSettingsCountry();
                SelectedDbRegion = getSettingsDbRegion();
                SelectedLaunchViewMode = getSettingsLaunchViewMode();

                // The cancelled edits are dropped: leaving does not ask to save them, and the next
                // appearing reloads all values from SystemSettings.
                Modified = false;
                Initialized = false;

                _qualaraLogger.Info($"Navigate back from Settings to Main");

                await Application.Current.MainPage.Navigation.PopAsync();

                CancelEnabled = true;
            }
        }

        /// <summary>
        /// Method to save settings task.
        /// </summary>
        /// <param name="leaving">True when saving while the page is being left: the settings are
        /// stored, and the pages are neither swapped nor popped.</param>
        private async Task SaveSettingsAsync(bool leaving = false)
        {
            _qualaraLogger.Info($"saveSettings called, setting properties.");
            // Each selection is dereferenced without a check, so a save needs a language, region,
            // launch view mode and country to be selected.
            SystemSettings.Instance.QUALARA_Language = SelectedLanguage.LanguageLocale;
            SystemSettings.Instance.QUALARA_Region = SelectedDbRegion.Region;
            SystemSettings.Instance.QUALARA_LaunchViewMode = SelectedLaunchViewMode.Mode;

            // Example: a selection with Country CNTR_INVALID stores CNTR_OTHER, so the next load
            // selects the Other entry. Belgium is stored as CNTR_BEL unchanged.
            if (SelectedCountry.Country == QUALARACountry.CNTR_INVALID)
            {
                SystemSettings.Instance.QUALARA_Country = QUALARACountry.CNTR_OTHER;
            }
            else
            {
                SystemSettings.Instance.QUALARA_Country = SelectedCountry.Country;
            }

            SystemSettings.Instance.WorstCase = WorstCaseSwitchValue;
            SystemSettings.Instance.QuickSelect = QuickSelectSwitchValue;
            SystemSettings.Instance.SearchEnabled = IsSearchEnabled;
            SystemSettings.Instance.ManualSelectionSearchFieldEnabled = IsManualSelectionSearchFieldEnabled;
            SystemSettings.Instance.AutoStartApplicationOnStartUp = IsAutoStartApplicationOnStartUpEnabled;
            SystemSettings.Instance.LPEnabled = LicensePlateEnabledSwitchValue;
            SystemSettings.Instance.VINEnabled = VinCodeEnabledSwitchValue;
            SystemSettings.Instance.CRSIDEnabled = QualaraIdEnabledSwitchValue;
            SystemSettings.Instance.OEMIDEnabled = OemIdEnabledSwitchValue;
            SystemSettings.Instance.ShowUKMYIdentifyer = ShowUKMYIdentifyerSwitchValue;
            SystemSettings.Instance.KBEnabled = KBServiceSwitchValue;
            SystemSettings.Instance.KBServiceUsername = KBServiceUsernameValue;
            // A blank password is stored as an empty string, and any other value is stored
            // encrypted. setSettings and showAvailableOptions decrypt it when loading, but skip a
            // blank stored value, so the field then keeps whatever it held.
            SystemSettings.Instance.KBServicePassword = string.IsNullOrWhiteSpace(KBServicePasswordValue)
                                                        ? string.Empty
                                                        : StringCryptoFunctions.Default.EncryptString(KBServicePasswordValue);
            SystemSettings.Instance.DataUpdatesEnabled = DataUpdatesSwitchValue;
            SystemSettings.Instance.MobileDataEnabled = MobileDataSwitchValue;
            SystemSettings.Instance.ScheduledUpdateStartTime = ScheduledUpdateStartTime;
            SystemSettings.Instance.ScheduledUpdateEndTime = ScheduledUpdateEndTime;
            // The gateway flag is written as false whatever UseQualaraGatewaySwitchValue holds, in
            // the same way setSettings loads that switch as false.
            SystemSettings.Instance.UseQualaraGateway = false;
            SystemSettings.Instance.BypassSystemProxy = BypassSystemProxySwitchValue;
            SystemSettings.Instance.DcResultsEnabled = DcServiceSwitchValue;

            SystemSettings.Instance.SaveSystemSettings();
            QUALARAFunctions.OnSettingsChanged();

            // The culture is built from the selected language's culture name. CultureInfo throws
            // CultureNotFoundException for a name it does not know, and that stops the method
            // after the settings are saved but before Modified is cleared.
            ResourceMobile.Culture = new CultureInfo(SelectedLanguage.LanguageCultureInfo);
            TranslationService.GetInstance(ResourceMobile.Culture).UpdateCulture(ResourceMobile.Culture);

            // Modified is cleared before any navigation, so onDisappearingAsync, which runs when
            // this page goes away, does not ask to save again.
            Modified = false;

            // When called from onDisappearingAsync the page is already leaving, so nothing is
            // pushed or popped.
            if (leaving)
            {
                return;
            }

            // A new SettingsPage is inserted below the current top page and the top is popped. The
            // settings page is built again after the culture change, and the user stays on
            // settings.
            var tmpPage = new SettingsPage();

            Application.Current.MainPage.Navigation.InsertPageBefore(tmpPage, Application.Current.MainPage.Navigation.NavigationStack.Last());
            await Application.Current.MainPage.Navigation.PopAsync();
        }

        /// <summary>
        /// Method to open the custom settings.
        /// </summary>
        private async Task openCustomSettings()
        {
            // determineCustomSettingsPage throws InvalidOperationException for every country
            // except Belgium. The throw happens before the sub-page flag is raised, and the
            // exception leaves through the command's async void lambda.
            var page = determineCustomSettingsPage(_selectedCountry.Country);

            // The flag must be set before PushAsync because the push makes this page disappear and
            // onDisappearingAsync reads the flag. onAppearing clears it when the user comes back.
            _isNavigatingToSubPage = true;
            await Application.Current.MainPage.Navigation.PushAsync(page).ConfigureAwait(false);
        }

        /// <summary>
        /// Method to open qualara gateway settings.
        /// </summary>
        private async Task openQualaraGatewaySettings()
        {
            // The flag is set first and the page pushed second, for the same reason as in the
            // other sub-page openers.
            _isNavigatingToSubPage = true;
            await Application.Current.MainPage.Navigation.PushAsync(new QualaraGatewayPage()).ConfigureAwait(false);
        }

        /// <summary>
        /// Method to open proxy server settings.
        /// </summary>
        private async Task openProxyServerSettings()
        {
            // The flag is raised before the push so leaving for the proxy page does not prompt
            // about unsaved edits.
            _isNavigatingToSubPage = true;
            await Application.Current.MainPage.Navigation.PushAsync(new ProxyServerPage()).ConfigureAwait(false);
        }

        /// <summary>
        /// Method to open update server settings.
        /// </summary>
        private async Task openUpdateServerSettings()
        {
            // The flag is raised before the push so leaving for the update server page does not
            // prompt about unsaved edits.
            _isNavigatingToSubPage = true;
            await Application.Current.MainPage.Navigation.PushAsync(new UpdateServerPage()).ConfigureAwait(false);
        }

        /// <summary>
        /// Method to open custom VRS settings.
        /// </summary>
        private async Task openCustomVrsSettings()
        {
            // Only Belgium and Germany have a VRS page. For any other country, or no selected
            // country, nothing is pushed and the flag stays down.
            if (_selectedCountry?.Country == QUALARACountry.CNTR_BEL)
            {
                _isNavigatingToSubPage = true;
                await Application.Current.MainPage.Navigation.PushAsync(new VrsServerBelgiumPage()).ConfigureAwait(false);
            }
            else if (_selectedCountry?.Country == QUALARACountry.CNTR_GER)
            {
                _isNavigatingToSubPage = true;
                await Application.Current.MainPage.Navigation.PushAsync(new VrsServerGermanyPage()).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Method to show the available options, greyed out of visible.
        /// </summary>
        private void showAvailableOptions()
        {
            if (QUALARAFunctions.QualaraActivation != null && QUALARAFunctions.QualaraActivation.SubscriptionInfo != null)
            {
                // Visibility is only raised inside this branch. A product outside a list leaves
                // LicensePlateSwitchIsVisible or VinCodeSwitchIsVisible as it was, while
                // DCServicesSwitchIsVisible is set either way. Example: RDW_PLUS shows the plate,
                // VIN and DC switches; VIN_LITE shows VIN and DC; RDW_RSA shows the plate switch
                // and hides DC.
                if (QUALARAFunctions.QualaraActivation.SubscriptionInfo.Product == QUALARAProduct.QUALARA_PRODUCTID_RDW ||
                    QUALARAFunctions.QualaraActivation.SubscriptionInfo.Product == QUALARAProduct.QUALARA_PRODUCTID_RDW_LITE ||
                    QUALARAFunctions.QualaraActivation.SubscriptionInfo.Product == QUALARAProduct.QUALARA_PRODUCTID_RDW_PLUS_LITE ||
                    QUALARAFunctions.QualaraActivation.SubscriptionInfo.Product == QUALARAProduct.QUALARA_PRODUCTID_RDW_PLUS ||
                    QUALARAFunctions.QualaraActivation.SubscriptionInfo.Product == QUALARAProduct.QUALARA_PRODUCTID_RDW_RSA
                   )
                {
                    LicensePlateSwitchIsVisible = true;
                }

                if (QUALARAFunctions.QualaraActivation.SubscriptionInfo.Product == QUALARAProduct.QUALARA_PRODUCTID_RDW_PLUS ||
                    QUALARAFunctions.QualaraActivation.SubscriptionInfo.Product == QUALARAProduct.QUALARA_PRODUCTID_RDW_PLUS_LITE ||
                    QUALARAFunctions.QualaraActivation.SubscriptionInfo.Product == QUALARAProduct.QUALARA_PRODUCTID_VIN_LITE ||
                    QUALARAFunctions.QualaraActivation.SubscriptionInfo.Product == QUALARAProduct.QUALARA_PRODUCTID_VIN
                   )
                {
                    VinCodeSwitchIsVisible = true;
                }

                if (QUALARAFunctions.QualaraActivation.SubscriptionInfo.Product == QUALARAProduct.QUALARA_PRODUCTID_RDW ||
                    QUALARAFunctions.QualaraActivation.SubscriptionInfo.Product == QUALARAProduct.QUALARA_PRODUCTID_RDW_LITE ||
                    QUALARAFunctions.QualaraActivation.SubscriptionInfo.Product == QUALARAProduct.QUALARA_PRODUCTID_RDW_PLUS_LITE ||
                    QUALARAFunctions.QualaraActivation.SubscriptionInfo.Product == QUALARAProduct.QUALARA_PRODUCTID_RDW_PLUS ||
                    QUALARAFunctions.QualaraActivation.SubscriptionInfo.Product == QUALARAProduct.QUALARA_PRODUCTID_VIN_LITE ||
                    QUALARAFunctions.QualaraActivation.SubscriptionInfo.Product == QUALARAProduct.QUALARA_PRODUCTID_VIN
                   )
                {
                    DCServicesSwitchIsVisible = true;
                }
                else
                {
                    DCServicesSwitchIsVisible = false;
                }

                // In CBT mode the credentials are cleared and the switch is disabled, but the
                // switch value is left as it was. Otherwise the switch value and credentials are
                // reloaded from SystemSettings, which overwrites unsaved KB edits when a
                // subscription change calls this after loading. A blank stored password leaves
                // KBServicePasswordValue unchanged.
                if (QUALARAFunctions.QualaraActivation.SubscriptionInfo.AppMode == AppMode.CBT)
                {
                    KBServiceUsernameValue = string.Empty;
                    KBServicePasswordValue = string.Empty;
                    KBSwitchIsEnabled = false;
                }
                else
                {
                    KBSwitchIsEnabled = true;

                    KBServiceSwitchValue = SystemSettings.Instance.KBEnabled;
                    KBServiceUsernameValue = SystemSettings.Instance.KBServiceUsername;
                    if (!string.IsNullOrWhiteSpace(SystemSettings.Instance.KBServicePassword))
                    {
                        KBServicePasswordValue = StringCryptoFunctions.Default.DecryptString(SystemSettings.Instance.KBServicePassword);
                    }
                }

                // The two worst case flags move in opposite directions. STD_FULL, VIN, RDW and
                // RDW_PLUS enable the switch and set IsWorstCaseVisible false; every other product
                // disables the switch and sets IsWorstCaseVisible true.
                if (QUALARAFunctions.QualaraActivation.SubscriptionInfo.Product == QUALARAProduct.QUALARA_PRODUCTID_STD_FULL ||
                    QUALARAFunctions.QualaraActivation.SubscriptionInfo.Product == QUALARAProduct.QUALARA_PRODUCTID_VIN ||
                    QUALARAFunctions.QualaraActivation.SubscriptionInfo.Product == QUALARAProduct.QUALARA_PRODUCTID_RDW ||
                    QUALARAFunctions.QualaraActivation.SubscriptionInfo.Product == QUALARAProduct.QUALARA_PRODUCTID_RDW_PLUS)
                {
                    WorstCaseSwitchIsEnabled = true;
                    IsWorstCaseVisible = false;
                }
                else
                {
                    WorstCaseSwitchIsEnabled = false;
                    IsWorstCaseVisible = true;
                }
            }
            else
            {
                // Without an activation or subscription all feature switches are hidden or
                // disabled and the KB switch is turned off. IsWorstCaseVisible, the UK identifier
                // visibility and the KB credentials keep their earlier values in this case.
                LicensePlateSwitchIsVisible = false;
                DCServicesSwitchIsVisible = false;
                VinCodeSwitchIsVisible = false;
                WorstCaseSwitchIsEnabled = false;
                KBServiceSwitchValue = false;
                KBSwitchIsEnabled = false;
            }
        }

        /// <summary>
        /// Method to change the deault on a country change.
        /// </summary>
        /// <param name="country"></param>
        private void ChangeDefaultSettings(QUALARACountry country)
        {
            // Each switch changed below goes through its setter, so it notifies the view and marks
            // the page modified along with the country change that called this.
            _qualaraLogger.Info($"ChangeDefaultSettings called");

            // For Germany the identification defaults switch from plate and VIN to QUALARA ID; the OEM
            // ID is always turned off.
            if (country == QUALARACountry.CNTR_GER)
            {
                // Example for Germany: RDW_PLUS turns the plate and VIN switches off and QUALARA
                // ID on. RDW_RSA turns the plate switch off and QUALARA ID on, leaving VIN as it
                // was.
                if (QUALARAFunctions.QualaraActivation.SubscriptionInfo.Product == QUALARAProduct.QUALARA_PRODUCTID_RDW ||
                    QUALARAFunctions.QualaraActivation.SubscriptionInfo.Product == QUALARAProduct.QUALARA_PRODUCTID_RDW_LITE ||
                    QUALARAFunctions.QualaraActivation.SubscriptionInfo.Product == QUALARAProduct.QUALARA_PRODUCTID_RDW_RSA)
                {
                    LicensePlateEnabledSwitchValue = false;
                    QualaraIdEnabledSwitchValue = true;
                }
                else if (QUALARAFunctions.QualaraActivation.SubscriptionInfo.Product == QUALARAProduct.QUALARA_PRODUCTID_RDW_PLUS_LITE ||
                         QUALARAFunctions.QualaraActivation.SubscriptionInfo.Product == QUALARAProduct.QUALARA_PRODUCTID_RDW_PLUS)
                {
                    LicensePlateEnabledSwitchValue = false;
                    VinCodeEnabledSwitchValue = false;
                    QualaraIdEnabledSwitchValue = true;
                }
                else if (QUALARAFunctions.QualaraActivation.SubscriptionInfo.Product == QUALARAProduct.QUALARA_PRODUCTID_VIN_LITE)
                {
                    VinCodeEnabledSwitchValue = false;
                    QualaraIdEnabledSwitchValue = true;
                }
                else
                {
                    // Products not listed above turn off only the QUALARA ID and leave plate and VIN
                    // as they were.
                    QualaraIdEnabledSwitchValue = false;
                }

                OemIdEnabledSwitchValue = false;
            }
            else
            {
                // For every other country, plate and VIN are switched on according to the product,
                // and QUALARA ID and OEM ID are switched off. Example: with RDW_PLUS, plate and
                // VIN turn on. With STD_FULL, which is in no list, only QUALARA ID and OEM ID
                // change.
                if (QUALARAFunctions.QualaraActivation.SubscriptionInfo.Product == QUALARAProduct.QUALARA_PRODUCTID_RDW ||
                    QUALARAFunctions.QualaraActivation.SubscriptionInfo.Product == QUALARAProduct.QUALARA_PRODUCTID_RDW_LITE ||
                    QUALARAFunctions.QualaraActivation.SubscriptionInfo.Product == QUALARAProduct.QUALARA_PRODUCTID_RDW_RSA)
                {
                    LicensePlateEnabledSwitchValue = true;
                }
                else if (QUALARAFunctions.QualaraActivation.SubscriptionInfo.Product == QUALARAProduct.QUALARA_PRODUCTID_RDW_PLUS_LITE ||
                         QUALARAFunctions.QualaraActivation.SubscriptionInfo.Product == QUALARAProduct.QUALARA_PRODUCTID_RDW_PLUS)
                {
                    LicensePlateEnabledSwitchValue = true;
                    VinCodeEnabledSwitchValue = true;
                }
                else if (QUALARAFunctions.QualaraActivation.SubscriptionInfo.Product == QUALARAProduct.QUALARA_PRODUCTID_VIN_LITE)
                {
                    VinCodeEnabledSwitchValue = true;
                }

                QualaraIdEnabledSwitchValue = false;
                OemIdEnabledSwitchValue = false;
            }
        }

        /// <summary>
        /// Method to get the language from the system settings.
        /// </summary>
        /// <returns>The language object.</returns>
        private Language getSettingsLanguage()
        {
            _qualaraLogger.Info($"SystemSettings Language: {SystemSettings.Instance.QUALARA_Language}");

            // SingleOrDefault returns null when no language has the stored locale and throws
            // InvalidOperationException when more than one has it. A null Languages list throws
            // ArgumentNullException. The result goes straight to SelectedLanguage.
            return Languages.SingleOrDefault(l => l.LanguageLocale == SystemSettings.Instance.QUALARA_Language);
        }

        /// <summary>
        /// Method to get the database region from the system settings.
        /// </summary>
        /// <returns>The database region.</returns>
        private DatabaseRegion getSettingsDbRegion()
        {
            _qualaraLogger.Info($"SystemSettings Region: {SystemSettings.Instance.QUALARA_Region}");

            // Follows the same rules as the language lookup, matched on Region. A null result
            // hides the UK identifier switch through the SelectedDbRegion setter.
            return DbRegions.SingleOrDefault(dbr => dbr.Region == SystemSettings.Instance.QUALARA_Region);
        }

        private LaunchViewMode getSettingsLaunchViewMode()
        {
            _qualaraLogger.Info($"SystemSettings LaunchView: {SystemSettings.Instance.QUALARA_LaunchViewMode}");

            try
            {
                // Unlike the other lookups, this one catches exceptions and falls back to an AUTO
                // entry. A stored mode with no match still returns null rather than the fallback,
                // because SingleOrDefault only throws for a null list or for more than one match.
                return LaunchViewModes.SingleOrDefault(lm => lm.Mode == SystemSettings.Instance.QUALARA_LaunchViewMode);
            }
            catch (ArgumentNullException e)
            {
                _qualaraLogger.Error(e, e.Message);
            }
            catch (InvalidOperationException e)
            {
                _qualaraLogger.Error(e, e.Message);
            }
            catch (Exception e)
            {
                _qualaraLogger.Error(e, e.Message);
            }

            // The fallback is a new LaunchViewMode built here, not an entry taken from
            // LaunchViewModes.
            return new LaunchViewMode(QUALARALaunchViewMode.AUTO, ResourceMobile.SETTINGS_LAUNCHMODE_AUTO_LABEL);
        }

        /// <summary>
        /// Method to get the country from the system settings.
        /// </summary>
        /// <returns>The country.</returns>
        private SelectableCountry getSettingsCountry()
        {
            _qualaraLogger.Info($"SystemSettings Country: {SystemSettings.Instance.QUALARA_Country}");

            // Matched on Country, so a stored CNTR_OTHER finds the Other entry that the
            // constructor appends. No match returns null, and more than one match throws
            // InvalidOperationException.
            return Countries.Where(sc => sc.Country == SystemSettings.Instance.QUALARA_Country).SingleOrDefault();
        }

        /// <summary>
        /// Determines what page should be opened for the custom settings.
        /// </summary>
        /// <param name="country">The selected country.</param>
        /// <returns>A Content page.</returns>
        private ContentPage determineCustomSettingsPage(QUALARACountry country)
        {
            // Only Belgium has a custom settings page. Any other country throws, so callers check
            // the country first or let the exception pass.
            if (country == QUALARACountry.CNTR_BEL)
            {
                return new CustomSettingsBelgiumPage();
            }

            throw new InvalidOperationException("Country has no custom settings");
        }

        /// <summary>
        /// Method to set the settings on start-up.
        /// </summary>
        private void setSettings()
        {
            // Each assignment goes through a property setter, so values that differ from the
            // current ones mark the page modified, and onAppearing clears the flag afterwards. A
            // blank stored password is not decrypted and leaves the current value in place.
            WorstCaseSwitchValue = SystemSettings.Instance.WorstCase;
            QuickSelectSwitchValue = SystemSettings.Instance.QuickSelect;
            IsSearchEnabled = SystemSettings.Instance.SearchEnabled;
            IsManualSelectionSearchFieldEnabled = SystemSettings.Instance.ManualSelectionSearchFieldEnabled;
            IsAutoStartApplicationOnStartUpEnabled = SystemSettings.Instance.AutoStartApplicationOnStartUp;
            LicensePlateEnabledSwitchValue = SystemSettings.Instance.LPEnabled;
            VinCodeEnabledSwitchValue = SystemSettings.Instance.VINEnabled;
            QualaraIdEnabledSwitchValue = SystemSettings.Instance.CRSIDEnabled;
            OemIdEnabledSwitchValue = SystemSettings.Instance.OEMIDEnabled;
            ShowUKMYIdentifyerSwitchValue = SystemSettings.Instance.ShowUKMYIdentifyer;
            KBServiceSwitchValue = SystemSettings.Instance.KBEnabled;
            KBServiceUsernameValue = SystemSettings.Instance.KBServiceUsername;
            if (!string.IsNullOrWhiteSpace(SystemSettings.Instance.KBServicePassword))
            {
                KBServicePasswordValue = StringCryptoFunctions.Default.DecryptString(SystemSettings.Instance.KBServicePassword);
            }
            DataUpdatesSwitchValue = SystemSettings.Instance.DataUpdatesEnabled;
            MobileDataSwitchValue = SystemSettings.Instance.MobileDataEnabled;
            ScheduledUpdateStartTime = SystemSettings.Instance.ScheduledUpdateStartTime;
            ScheduledUpdateEndTime = SystemSettings.Instance.ScheduledUpdateEndTime;
            DcServiceSwitchValue = SystemSettings.Instance.DcResultsEnabled;
            // The gateway switch is loaded as false rather than from SystemSettings. Assigning
            // false does not open the gateway page, which happens only when the switch turns on.
            UseQualaraGatewaySwitchValue = false;
            BypassSystemProxySwitchValue = SystemSettings.Instance.BypassSystemProxy;
        }

        private void CheckOverlayPermissions()
        {
            // StartNew with an async lambda returns the outer task only, so nothing waits for the
            // check and an exception inside it is not observed here. The request blocks its thread
            // until the settings screen returns, so it must not run on the main thread.
            Task.Factory.StartNew(async () =>
            {
                // The permission is checked first, so the explanation dialog appears only when the
                // overlay permission is not already held.
                if (!await _permissionWrapper.CheckForPermissionsAsync(DeviceTypes.AndroidOverlay))
                {
                    if (!await AskForOverlayPermissionAsync())
                    {
                        // A refusal switches the option back off through the setter, which marks
                        // the page modified again; the setter runs on the main thread.
                        Device.BeginInvokeOnMainThread(() => IsAutoStartApplicationOnStartUpEnabled = false);
                    }
                }
            });
        }

        private async Task<bool> AskForOverlayPermissionAsync()
        {
            // Returns false without asking the system when the user dismisses the explanation
            // dialog. Otherwise it returns the result of the system permission request.
            var permissionGranted = false;
            var overlayTitle = ResourceMobile.PERMISSION_OVERLAY_TITLE;
            var overlayMessage = ResourceMobile.PERMISSION_OVERLAY_REQ_FOR_FUNCTIONALITY;
            var settingsButton = ResourceMobile.PERMISSION_OVERLAY_ANDROID_PERMISSION;
            var cancelButton = ResourceMobile.CANCEL;

            if (await QUALARAFunctions.InvokeDisplayAlertAsync(overlayTitle, overlayMessage, settingsButton, cancelButton))
            {
                // The flag surrounds the system request so onDisappearingAsync skips its prompt
                // while the permission screen covers this page.
                _isNavigatingToAndroidSettings = true;
                permissionGranted = await _permissionWrapper.AskForPermissionAsync(DeviceTypes.AndroidOverlay);
                _isNavigatingToAndroidSettings = false;
            }

            return permissionGranted;
        }

        // Shows the diagnostics log file.
        private async Task OpenDiag()
        {
            try
            {
                // The diagnostics page shows the file Log.txt from the folder that ILocalStorage
                // reports as the current local folder.
                string filepath = System.IO.Path.Combine(
                    DependencyService.Get<ILocalStorage>().GetCurrentLocalFolderPath(),
                    "Log.txt"
                );

                var page = new DocumentViewerBuilder()
                    .SetTitle(ResourceMobile.CRSMNGT_MENU_ITEM_DIAGNOSTICS)
                    .SetFilePath(filepath)
                    .Build();

                // The flag is set only after the page is built, so a builder failure leaves it
                // down and is logged by the catch below.
                _isNavigatingToSubPage = true;
                await Application.Current.MainPage.Navigation
                    .PushAsync(page)
                    .ConfigureAwait(false);
            }
            catch (Exception e)
            {
                // Errors while resolving the folder, building the page or pushing it are only
                // logged. The user sees no message and stays on the settings page.
                _qualaraLogger.Error(e, e.Message);
            }
        }

        #endregion
    }
}
