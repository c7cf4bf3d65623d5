/*
 * Keeps the app's system settings in one shared in-memory object that is backed by
 * Xamarin.Essentials Preferences. LoadSettings, usually reached through RestoreAppSettings, reads
 * each stored key into a property. When a key is missing it falls back to defaults, some of them
 * taken from the device culture or the selected country. SaveSystemSettings writes most properties
 * back under the same keys, and SyncWithAzure overwrites service addresses, ports, a connection
 * string and a container name in memory from an IAppConfiguration source. Smaller helpers read or
 * write single groups of keys directly, and the logger and serialiser are static fields set by
 * whichever constructor ran last.
 */
using QUALARA.Mobile.App.Essentials.Interfaces;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models.CustomSettings;
using QUALARA.Mobile.App.Models.Enums;
using QUALARA.Fennozo.Globals;
using QUALARA.Fennozo.Globals.Enums;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace QUALARA.Mobile.App.Models
{
    /// <summary>
    /// There is one shared instance, reached through Instance or created first by
    /// CreateInstanceWithoutDI. Its properties hold the last loaded, synced or assigned values, and
    /// they reach storage only when a save method runs.
    /// </summary>
    public class SystemSettings
    {
        /// <summary>
        /// Numeric error code for a failed load of settings from Preferences.
        /// </summary>
        public enum SystemSettingsErrors
        {
            LOAD_SETTINGS_FROM_SETTINGS_STORAGE_FAILED = 301051
        };

        /// <summary>
        /// The shared instance, created lazily by Instance or up front by CreateInstanceWithoutDI.
        /// It is volatile so that each read sees the most recently written reference.
        /// </summary>
        private static volatile SystemSettings instance;
        /// <summary>
        /// Turns the stored Belgian custom-settings text into a CustomSettingsBE object in
        /// GetBelgiumCustomSettings. It is assigned by the constructors, so it is set only once an
        /// instance has been built.
        /// </summary>
        private static ICustomSettingsSerialiser customSettingsSerialiser;
        /// <summary>
        /// Backing field for QUALARA_USAState. The getter replaces a null here with an empty
        /// LPStateUSA.
        /// </summary>
        private LPStateUSA crsusea;
        /// <summary>
        /// Logger shared by every member. Each constructor call replaces it.
        /// </summary>
        private static IQualaraLogger _qualaraLogger;

        /// <summary>
        /// Builds the instance with a logger taken from the given log manager, so DependencyService
        /// is not needed. If an instance already exists, nothing happens and the passed log manager
        /// is ignored. For its logger to be used, call this before the first read of Instance.
        /// </summary>
        public static void CreateInstanceWithoutDI(IQualaraLogManager qualaraLogManager)
        {
            if (instance == null)
            {
                instance = new SystemSettings(new XmlCustomSettingsSerialiser(), qualaraLogManager.GetLog());
            }

            return;
        }

        /// <summary>
        /// The first access resolves IQualaraLogManager through DependencyService, so that service
        /// must be registered beforehand unless CreateInstanceWithoutDI has already created the
        /// instance.
        /// </summary>
        public static SystemSettings Instance
        {
            get
            {
                // First access uses the constructor that resolves the logger through
                // DependencyService.
                if (instance == null)
                {
                    instance = new SystemSettings(new XmlCustomSettingsSerialiser());
                }

                return instance;
            }
        }

        public QUALARALocale QUALARA_Language { get; set; }
        public QUALARACountry QUALARA_Country { get; set; }

        /// <summary>
        /// Never returns null. After a null is assigned, the next read creates and keeps a fresh,
        /// empty LPStateUSA.
        /// </summary>
        public LPStateUSA QUALARA_USAState
        {
            get
            {
                if (crsusea == null)
                    crsusea = new LPStateUSA();
                return crsusea;
            }
            set
            {
                if (value != crsusea)
                    crsusea = value;
            }
        }

        /// <summary>
        /// Stays "0.0" until LoadSettings reads pre_config_version. SaveSystemSettings stores the
        /// value with Version.ToString, so it parses back unchanged.
        /// </summary>
        public Version ConfigVersion { get; set; } = new Version("0.0");

        public DBRegion QUALARA_Region { get; set; }

        /// <summary>
        /// Only code in the same assembly can change the licence status. LoadSettings reads it from
        /// slc_status, and SaveSystemSettings and SaveSubscriptionStatus write it back.
        /// </summary>
        public SiteLicenseStatus SLC_Status { get; internal set; }
        public QUALARADownloadStatus DownloadStatus { get; set; }

        public bool WorstCase { get; set; }
        public bool QuickSelect { get; set; }
        public bool SearchEnabled { get; set; }
        public bool ManualSelectionSearchFieldEnabled { get; set; }
        public bool AutoStartApplicationOnStartUp { get; set; }

        public QUALARALaunchViewMode QUALARA_LaunchViewMode { get; set; }

        public bool LPEnabled { get; set; }
        public bool VINEnabled { get; set; }
        public bool CRSIDEnabled { get; set; }
        public bool OEMIDEnabled { get; set; }
        /// <summary>
        /// Defaults to true. SaveSystemSettings persists it under allow_advanced_settings.
        /// </summary>
        public bool AllowAdvancedSettings { get; set; } = true;

        public QUALARACountry? LastUsedLicencePlateSelectionCountry { get; set; }
        public LPStateUSA LastUsedLicensePlateSelectionUsaState { get; set; }
        public QUALARACountry? LastUsedVinCodeSelectionCountry { get; set; }

        //Knowledge
        public bool KBEnabled { get; set; }
        public string KBServiceUsername { get; set; }
        public string KBServicePassword { get; set; }

        public bool ShowUKMYIdentifyer { get; set; }

        /// <summary>
        /// Loaded from last_license_check_timestamp. On a first run, with no key stored, it is set
        /// to the current time.
        /// </summary>
        public DateTime LastSubscriptionCheck { get; set; }
        /// <summary>
        /// Set to the current time by SaveExtranetVersionInfo and ResetExtranetVersionInfo.
        /// GetExtranetVersionInfo returns it from memory.
        /// </summary>
        public DateTime ExtranetUpdateTimestamp { get; set; }
        public bool DataUpdatesEnabled { get; set; }
        public bool MobileDataEnabled { get; set; }
        public bool CheckLocalStorageForInitialDB { get; set; }
        public bool RemoveLocalSourceForInitialDB { get; set; }

        /// <summary>
        /// Defaults to 00:00, and the end time defaults to 06:00. Both are saved in hh:mm form, so
        /// seconds and whole days are dropped.
        /// </summary>
        public TimeSpan ScheduledUpdateStartTime { get; set; }
        public TimeSpan ScheduledUpdateEndTime { get; set; }

        /// <summary>
        /// The ports have no initialiser, so they are 0 until LoadSettings or SyncPorts sets them.
        /// LoadSettings passes the current value as the Preferences default.
        /// </summary>
        public string SubServiceBaseAddress { get; set; }
        public ushort SubServicePort { get; set; }

        public string VrsServiceBaseAddress { get; set; }
        public ushort VrsServicePort { get; set; }

        /// <summary>
        /// Has no initialiser, so it is null until it is loaded from api_base_address or synced.
        /// </summary>
        public string ApiServiceBaseAddress { get; set; }
        public ushort ApiServicePort { get; set; }

        public bool UseQualaraGateway { get; set; }

        public string QualaraGatewayBaseAddress { get; set; }
        public ushort QualaraGatewayPort { get; set; }
        public string QualaraGatewayUsername { get; set; }
        public string QualaraGatewayPassword { get; set; }

        public bool BypassSystemProxy { get; set; }

        public string VrsServiceBaseAddressBelgium { get; set; }
        public ushort VrsServicePortBelgium { get; set; }
        public string VrsServiceUsernameBelgium { get; set; }
        public string VrsServicePasswordBelgium { get; set; }

        public string VrsServiceBaseAddressGermany { get; set; }
        public ushort VrsServicePortGermany { get; set; }
        public string VrsServiceUsernameGermany { get; set; }
        public string VrsServicePasswordGermany { get; set; }

        public string DefaultUpdateServerAddress { get; set; }
        public ushort DefaultUpdateServerPort { get; set; }

        public string UpdateServerAddress { get; set; }
        public ushort UpdateServerPort { get; set; }
        public string UpdateServerUsername { get; set; }
        public string UpdateServerPassword { get; set; }

        public string DocBaseAddress { get; set; }

        public string OcrBaseAddress { get; set; }
        public string ConfigBaseAddress { get; set; }
        /// <summary>
        /// Compiled-in value that LoadSettings uses as its fallback when app_configuration_address
        /// is not stored.
        /// </summary>
        public string AppConfigurationAddress { get; set; } = "https://prod.settings-host.example/";
        // Read at once: the app's first connectivity check runs before LoadSettings.
        public string ConnectivityCheckAddress { get; set; } = Preferences.Get("connectivity_check_address", "https://connectivity-check.example/");
        public string DataBlobStorageEndpoint { get; set; } = "https://data-blobstorage.example/";

        public string ExternalGraphicFilesConnectionString { get; set; }
        public string ExternalGraphicFilesContainerName { get; set; }
        public string ExternalGraphicFilesStorageAddress { get; set; }
        public string ExternalGraphicFIlesSASToken { get; set; }

        public bool DcResultsEnabled { get; set; }
        /// <summary>
        /// These start empty rather than null, so they can be compared before LoadSettings runs.
        /// </summary>
        public string SentFullDataReleaseNotificationByReleaseVersion { get; set; } = String.Empty;
        public string SentFullDataReleaseNotificationByDatabaseVersion { get; set; } = String.Empty;
        public string SentFullDataReleaseNotificationTimeStamp { get; set; } = String.Empty;

        public string LastUpdateCheck { get; set; }
        public bool IsBackgroundUpdateInProgress { get; set; }
        public string LastUpdateInstalled { get; set; }
        /// <summary>
        /// Stored as a long under lastupdate_result. LoadSettings and SyncLastCheckForUpdate
        /// default it to 0.
        /// </summary>
        public long LastUpdateCheckResult { get; set; }

        public string StartUpUri { get; set; }

        /// <summary>
        /// Returns null when custom_settings_BE is missing or holds only whitespace. Otherwise the
        /// stored text is deserialised, and the "as" cast also gives null if the result is not a
        /// CustomSettingsBE.
        /// </summary>
        public CustomSettingsBE GetBelgiumCustomSettings()
        {
            // Key presence is tested first, then the value is read again for the whitespace check
            // and read a third time for deserialising.
            if (Preferences.ContainsKey("custom_settings_BE") && !string.IsNullOrWhiteSpace(Preferences.Get("custom_settings_BE", string.Empty)))
            {
                return customSettingsSerialiser.Deserialise(Preferences.Get("custom_settings_BE", string.Empty)) as CustomSettingsBE;
            }
            else
            {
                return null;
            }
        }

        public string CurrentDownloadIdentifier { get; set; }

        /// <summary>
        /// Removes every key in the default Preferences store. This includes keys written by
        /// helpers such as custom_settings_BE and extranet_db_version. In-memory properties keep
        /// their values until LoadSettings runs again.
        /// </summary>
        public void ClearAll()
        {
            Preferences.Clear();
        }

        /// <summary>
        /// Each construction overwrites the static logger and serialiser. QUALARA_USAState starts
        /// empty so that LoadSettings can reach StateList.
        /// </summary>
        private SystemSettings(ICustomSettingsSerialiser csSerialiser, IQualaraLogger logger)
        {
            // The logger is assigned before the Info call because that call uses the static field.
            _qualaraLogger = logger;
            _qualaraLogger.Info("SystemSettings constructor called with custom logger");
            customSettingsSerialiser = csSerialiser;
            QUALARA_USAState = new LPStateUSA();
        }

        /// <summary>
        /// Used by Instance. The logger comes from the IQualaraLogManager registered with
        /// DependencyService.
        /// </summary>
        private SystemSettings(ICustomSettingsSerialiser csSerialiser)
        {
            _qualaraLogger = DependencyService.Get<IQualaraLogManager>().GetLog();
            _qualaraLogger.Info("SystemSettings constructor called.");
            customSettingsSerialiser = csSerialiser;
            QUALARA_USAState = new LPStateUSA();
        }

        /// <summary>
        /// Loads all settings and then applies the UI culture. Any exception is logged and
        /// swallowed, so properties set before the failure keep their new values and the rest keep
        /// their previous ones. SetUICulture is skipped when LoadSettings throws.
        /// </summary>
        public void RestoreAppSettings(string def_language = "", string def_country = "")
        {
            try
            {
                LoadSettings(def_language, def_country);
                QUALARAFunctions.SetUICulture(); //write specific regional format
            }
            catch (Exception ex)
            {
                LogException(ex); //should not blow up the app if this does not exist.
            }
        }

        /// <summary>
        /// Reads every setting from Preferences into the properties. A missing key gets a fixed
        /// default, a culture-derived default, a country-derived default or the property's current
        /// value, depending on the setting. Exceptions are not caught here except around the USA
        /// state and the timestamps. A failure part way through leaves the remaining properties as
        /// they were.
        /// </summary>
        public void LoadSettings(string def_language = "", string def_country = "")
        {
            // Hard defaults that GetRegionalSettingsFromDefaultCulture may replace through its ref
            // arguments. The replacement is based on def_language and def_country.
            DBRegion defaultRegion = DBRegion.DB_REGION_USA;
            QUALARALocale defaultLocale = QUALARALocale.LOCALE_ENU;
            QUALARACountry default_qualara_country = QUALARACountry.CNTR_UK;

            QUALARAFunctions.GetRegionalSettingsFromDefaultCulture(def_language, def_country, ref defaultRegion, ref defaultLocale, ref default_qualara_country);

            // The Version constructor throws on a malformed stored string, and that aborts the
            // rest of the load.
            this.ConfigVersion = new Version(Preferences.Get("pre_config_version", "0.0"));
            this.WorstCase = Preferences.Get("worst_case", false);
            this.QuickSelect = Preferences.Get("quick_select", true);
            this.SearchEnabled = Preferences.Get("search_enabled", true);
            this.ManualSelectionSearchFieldEnabled = Preferences.Get("manual_selection_search_field_enabled", true);
            this.AutoStartApplicationOnStartUp = Preferences.Get("auto_start_application_on_start_up", false);
            // Stored integers are cast to enums without range checks. A value outside the enum is
            // kept as a raw number.
            this.QUALARA_LaunchViewMode = (QUALARALaunchViewMode)Preferences.Get("launchmode", 0);
            // If a stored region equals DBRegion.NONE, it is replaced by the culture default. For
            // example, a device whose culture yields USA gets DB_REGION_USA in place of NONE.
            this.QUALARA_Region = (DBRegion)Preferences.Get("db_region", (int)defaultRegion);
            if (this.QUALARA_Region == DBRegion.NONE)
            {
                this.QUALARA_Region = defaultRegion;
            }
            // Country must be loaded before the lp_enabled, vin_enabled, qualara_id_enabled and
            // show_uk_reg_id blocks, because their defaults depend on it.
            this.QUALARA_Country = (QUALARACountry)Preferences.Get("qualara_country", (int)default_qualara_country);
            // Looks up the saved abbreviation in the state list of the current USAState object.
            // When nothing matches, including when the key was never stored, the first list entry
            // is used.
            LPStateUSA savedLpUsaState;
            try
            {
                string stateAbbr = Preferences.Get("usa_state", string.Empty);
                // Only the first match is kept if several states share an abbreviation.
                savedLpUsaState = this.QUALARA_USAState.StateList.Where(s => s.StateAbbreviation == stateAbbr).ToList().FirstOrDefault();
                if (savedLpUsaState != null)
                {
                    this.QUALARA_USAState = savedLpUsaState;
                }
                else
                {
                    // If StateList is empty, FirstOrDefault gives null. The QUALARA_USAState
                    // getter then hands out a new empty LPStateUSA.
                    this.QUALARA_USAState = this.QUALARA_USAState.StateList.FirstOrDefault();
                }
            }
            catch (Exception e)
            {
                // Any failure during the lookup is logged, and the first list entry is chosen
                // instead.
                _qualaraLogger.Error(e, e.Message);
                this.QUALARA_USAState = this.QUALARA_USAState.StateList.FirstOrDefault();
            }

            this.QUALARA_Language = (QUALARALocale)Preferences.Get("qualara_locale", (int)defaultLocale);

            // ContainsKey separates "never saved" from "saved as false". The country default
            // applies only while the key is absent. SaveSystemSettings always writes lp_enabled,
            // so after the first save a later country change no longer affects it. Example: first
            // start with CNTR_SWE gives true, and switching to CNTR_CAN afterwards keeps the saved
            // true.
            if (Preferences.ContainsKey("lp_enabled"))
            {
                this.LPEnabled = Preferences.Get("lp_enabled", false);
            }
            else
            {
                switch (this.QUALARA_Country)
                {
                    case QUALARACountry.CNTR_NLD:
                    case QUALARACountry.CNTR_BEL:
                    case QUALARACountry.CNTR_USA:
                    case QUALARACountry.CNTR_UK:
                    case QUALARACountry.CNTR_SWE:
                    case QUALARACountry.CNTR_DEN:
                    case QUALARACountry.CNTR_NOR:
                    case QUALARACountry.CNTR_CHE:
                    case QUALARACountry.CNTR_LIE:
                    case QUALARACountry.CNTR_FRO:
                        {
                            this.LPEnabled = true;
                            break;
                        }
                    default:
                        {
                            this.LPEnabled = false;
                            break;
                        }
                }
            }

            // With no stored value, VIN entry defaults to on only for the USA and Canada.
            if (Preferences.ContainsKey("vin_enabled"))
            {
                this.VINEnabled = Preferences.Get("vin_enabled", false);
            }
            else
            {
                switch (this.QUALARA_Country)
                {
                    case QUALARACountry.CNTR_USA:
                    case QUALARACountry.CNTR_CAN:
                        {
                            this.VINEnabled = true;
                            break;
                        }
                    default:
                        {
                            this.VINEnabled = false;
                            break;
                        }
                }
            }

            // With no stored value, this flag defaults to on only for Germany.
            if (Preferences.ContainsKey("qualara_id_enabled"))
            {
                this.CRSIDEnabled = Preferences.Get("qualara_id_enabled", false);
            }
            else
            {
                if (this.QUALARA_Country == QUALARACountry.CNTR_GER)
                    this.CRSIDEnabled = true;
                else
                    this.CRSIDEnabled = false;
            }

            // These have no country-based default. An unstored key simply reads as false, or as an
            // empty string for the credentials.
            this.OEMIDEnabled = Preferences.Get("oem_id_enabled", false);
            this.KBEnabled = Preferences.Get("kb_enabled", false);
            this.KBServiceUsername = Preferences.Get("kbservice_username", string.Empty);
            this.KBServicePassword = Preferences.Get("kbservice_password", string.Empty);

            if (Preferences.ContainsKey("show_uk_reg_id"))
            {
                this.ShowUKMYIdentifyer = Preferences.Get("show_uk_reg_id", false);
            }
            else
            {
                //Preference set only for MY so fall back to uk
                if (this.QUALARA_Country == QUALARACountry.CNTR_UK)
                {
                    this.ShowUKMYIdentifyer = true;
                }
                else
                {
                    this.ShowUKMYIdentifyer = false;
                }
            }

            // Data updates default to enabled, while use of mobile data defaults to disabled.
            this.DataUpdatesEnabled = Preferences.Get("data_updates_enabled", true);
            this.MobileDataEnabled = Preferences.Get("mobile_data_enabled", false);
            this.CheckLocalStorageForInitialDB = Preferences.Get("check_local_storage", false);
            this.RemoveLocalSourceForInitialDB = Preferences.Get("remove_local_source", false);

            // TimeSpan.Parse throws FormatException on a malformed stored value, which stops the
            // remaining loads.
            if (Preferences.ContainsKey("scheduled_update_start_time"))
            {
                this.ScheduledUpdateStartTime = TimeSpan.Parse(Preferences.Get("scheduled_update_start_time", "00:00"));
            }
            else
            {
                this.ScheduledUpdateStartTime = TimeSpan.Parse("00:00");
            }

            if (Preferences.ContainsKey("scheduled_update_end_time"))
            {
                this.ScheduledUpdateEndTime = TimeSpan.Parse(Preferences.Get("scheduled_update_end_time", "06:00"));
            }
            else
            {
                this.ScheduledUpdateEndTime = TimeSpan.Parse("06:00");
            }

            this.SLC_Status = (SiteLicenseStatus)Preferences.Get("slc_status", (int)SiteLicenseStatus.LICENSE_STATUS_UNKNOWN);
            // If reading either timestamp throws, both fall back to the current time, even if one
            // of them had been read successfully.
            try
            {
                this.LastSubscriptionCheck = Preferences.Get("last_license_check_timestamp", System.DateTime.Now);
                this.ExtranetUpdateTimestamp = Preferences.Get("extranet_update_timestamp", System.DateTime.Now);
            }
            catch (Exception)
            {
                this.LastSubscriptionCheck = System.DateTime.Now;
                this.ExtranetUpdateTimestamp = System.DateTime.Now;
            }

            this.DownloadStatus = (QUALARADownloadStatus)Preferences.Get("download_status", (int)QUALARADownloadStatus.IS_UNKNOWN);

            // These defaults apply only while no value is stored. SyncWithAzure can later replace
            // the connection string, container name and storage address in memory.
            this.ExternalGraphicFilesConnectionString = Preferences.Get("external_graphic_files_connection_string", "BlobEndpoint=https://blobstorage.example;SharedAccessSignature=YOUR_SAS_TOKEN");

            this.ExternalGraphicFilesContainerName = Preferences.Get("external_graphic_files_container_name", "qualara-external-graphic-files");

            this.ExternalGraphicFilesStorageAddress = Preferences.Get("external_graphic_files_storage_address", "https://storage.rescueinfo.example");

            this.ExternalGraphicFIlesSASToken = Preferences.Get("external_graphic_files_sas_token", "YOUR_SAS_TOKEN");

            this.DefaultUpdateServerAddress = Preferences.Get("default_update_address", "https://www.vendor.example");
            // Convert.ToUInt16 throws OverflowException for a stored integer outside 0 to 65535,
            // for example 70000 or -1.
            this.DefaultUpdateServerPort = Convert.ToUInt16(Preferences.Get("default_update_port", 443));
            // The update server has its own fallback, port 80, separate from the default update
            // server on port 443.
            this.UpdateServerAddress = Preferences.Get("update_address", "http://www.vendor.example");
            this.UpdateServerPort = Convert.ToUInt16(Preferences.Get("update_port", 80));
            this.UpdateServerUsername = Preferences.Get("update_username", "");
            this.UpdateServerPassword = Preferences.Get("update_password", "");

            this.DcResultsEnabled = Preferences.Get("dc_results_enabled", false);

            // The gateway settings are read as a unit here. SaveSystemSettings writes them only
            // while the address is non-blank and the port is above zero.
            this.UseQualaraGateway = Preferences.Get("use_gateway", false);
            this.QualaraGatewayBaseAddress = Preferences.Get("gateway_base_address", "https://gateway.partner.example");
            this.QualaraGatewayPort = Convert.ToUInt16(Preferences.Get("gateway_port", 443));
            this.QualaraGatewayUsername = Preferences.Get("gateway_username", "gatewayuser");
            this.QualaraGatewayPassword = Preferences.Get("gateway_password", "GATEWAY_PASSWORD");
            this.BypassSystemProxy = Preferences.Get("bypass_system_proxy", false);

            this.VrsServiceBaseAddress = Preferences.Get("vrs_base_address", "https://prod.rescueinfo.example");
            this.VrsServicePort = Convert.ToUInt16(Preferences.Get("vrs_port", 443));
            this.VrsServiceBaseAddressBelgium = Preferences.Get("vrs_address_belgium", "https://vrs.customer-be.example");
            this.VrsServicePortBelgium = Convert.ToUInt16(Preferences.Get("vrs_port_belgium", 443));
            this.VrsServiceUsernameBelgium = Preferences.Get("vrs_username_belgium", "vrsuser");
            this.VrsServicePasswordBelgium = Preferences.Get("vrs_password_belgium", "VRS_PASSWORD");
            // The German VRS values default to empty strings and port 443, while the Belgian ones
            // default to fixed values.
            this.VrsServiceBaseAddressGermany = Preferences.Get("vrs_address_germany", string.Empty);
            this.VrsServicePortGermany = Convert.ToUInt16(Preferences.Get("vrs_port_germany", 443));
            this.VrsServiceUsernameGermany = Preferences.Get("vrs_username_germany", string.Empty);
            this.VrsServicePasswordGermany = Preferences.Get("vrs_password_germany", string.Empty);
            this.DocBaseAddress = Preferences.Get("documents_base_address", "https://storage.rescueinfo.example");
            this.SubServiceBaseAddress = Preferences.Get("subservice_base_address", "https://wws.rescueinfo.example");
            // The default is the current port, which is 0 on a first load. A missing key therefore
            // leaves 0, and SaveSystemSettings does not write a zero port. The key stays absent
            // until SyncPorts supplies a non-zero value and a save follows.
            this.SubServicePort = Convert.ToUInt16(Preferences.Get("subservic_port", (int)this.SubServicePort));
            // Falls back to the current value, which is null on a first load, so a missing key
            // leaves the address null.
            this.ApiServiceBaseAddress = Preferences.Get("api_base_address", this.ApiServiceBaseAddress);
            this.ApiServicePort = Convert.ToUInt16(Preferences.Get("api_port", (int)this.ApiServicePort));
            this.OcrBaseAddress = Preferences.Get("ocr_service_base_address", "https://www.vendor.example");
            this.ConfigBaseAddress = Preferences.Get("config_base_address", "https://www.vendor.example");
            // Each of these falls back to its initialiser value, so the compiled-in address holds
            // until a stored one exists. ConnectivityCheckAddress was already read from the same
            // key at construction, and this refreshes it with anything stored since.
            this.AppConfigurationAddress = Preferences.Get("app_configuration_address", this.AppConfigurationAddress);
            this.ConnectivityCheckAddress = Preferences.Get("connectivity_check_address", this.ConnectivityCheckAddress);
            this.DataBlobStorageEndpoint = Preferences.Get("data_blob_storage_endpoint", this.DataBlobStorageEndpoint);

            // These reads of update-check state match SyncLastCheckForUpdate and
            // SyncIsBackgroundUpdateInProgress.
            LastUpdateCheck = Preferences.Get("lastupdate_check_timestamp", string.Empty);
            IsBackgroundUpdateInProgress = Preferences.Get("is_backgroundupdate_in_progress", false);
            LastUpdateInstalled = Preferences.Get("lastupdate_installed_timestamp", string.Empty);
            LastUpdateCheckResult = Preferences.Get("lastupdate_result", 0L);

            CurrentDownloadIdentifier = Preferences.Get("current_download_identifier", string.Empty);

            SentFullDataReleaseNotificationByDatabaseVersion = Preferences.Get("sent_notification_for_database_version", string.Empty);
            SentFullDataReleaseNotificationByReleaseVersion = Preferences.Get("sent_notification_for_release_version", string.Empty);
            SentFullDataReleaseNotificationTimeStamp = Preferences.Get("sent_notification_fulldata_release_timestamp", string.Empty);
        }

        /// <summary>
        /// Runs the four sync steps one after another. The first exception stops the later steps,
        /// and values applied by earlier steps stay. Every exception is logged and none is
        /// rethrown, including cancellation, so callers cannot tell success from failure. Changes
        /// stay in memory until SaveSystemSettings writes them.
        /// </summary>
        public async Task SyncWithAzure(IAppConfiguration appConfigurationService, CancellationToken cancellationToken)
        {
            _qualaraLogger.Info("Start SyncWithAzure");
            try
            {
                await this.SyncAddresses(appConfigurationService, cancellationToken);
                await this.SyncPorts(appConfigurationService, cancellationToken);
                await this.SyncConnectionStrings(appConfigurationService, cancellationToken);
                await this.SyncServiceNames(appConfigurationService, cancellationToken);
            }
            catch (System.Net.Http.HttpRequestException ex)
            {
                _qualaraLogger.Error("SyncWithAzure failed", ex);
            }
            catch (ArgumentNullException ex)
            {
                _qualaraLogger.Error("SyncWithAzure failed", ex);
            }
            catch (TaskCanceledException ex)
            {
                _qualaraLogger.Error("Task is cancelled for SyncWithAzure", ex);
            }
            catch (Exception ex)
            {
                _qualaraLogger.Error("SyncWithAzure failed", ex);
            }
        }

        /// <summary>
        /// All five keys are fetched before any port is applied, so a failing fetch leaves every
        /// port unchanged. A value that fails ushort.TryParse, such as null, "abc", "-1" or
        /// "70000", is ignored and the current port is kept. A value of "0" parses and sets the
        /// port to 0.
        /// </summary>
        private async Task SyncPorts(IAppConfiguration appConfigurationService, CancellationToken cancellationToken)
        {
            string subServicePort = await appConfigurationService.GetConfigurationByKeyAsync("subservic_port", cancellationToken);
            string vrsServicePort = await appConfigurationService.GetConfigurationByKeyAsync("vrs_port", cancellationToken);
            string defaultUpdateServerPort = await appConfigurationService.GetConfigurationByKeyAsync("default_update_port", cancellationToken);
            string updateServerPort = await appConfigurationService.GetConfigurationByKeyAsync("update_port", cancellationToken);
            string apiServicePort = await appConfigurationService.GetConfigurationByKeyAsync("api_port", cancellationToken);

            if (ushort.TryParse(subServicePort, out ushort portSubService))
            {
                SubServicePort = portSubService;
            }

            if (ushort.TryParse(vrsServicePort, out ushort portVrsService))
            {
                VrsServicePort = portVrsService;
            }

            if (ushort.TryParse(defaultUpdateServerPort, out ushort portDefaultUpdate))
            {
                DefaultUpdateServerPort = portDefaultUpdate;
            }

            if (ushort.TryParse(updateServerPort, out ushort portUpdateServer))
            {
                UpdateServerPort = portUpdateServer;
            }

            if (ushort.TryParse(apiServicePort, out ushort portApiService))
            {
                ApiServicePort = portApiService;
            }
        }

        /// <summary>
        /// All nine keys are fetched first. Each non-blank value then replaces its property and is
        /// logged, while null or whitespace values keep the current address.
        /// </summary>
        private async Task SyncAddresses(IAppConfiguration appConfigurationService, CancellationToken cancellationToken)
        {
            string subServiceBaseAddressConfiguration = await appConfigurationService.GetConfigurationByKeyAsync("subservice_base_address", cancellationToken);
            string defaultUpdateServerAddressConfig = await appConfigurationService.GetConfigurationByKeyAsync("default_update_address", cancellationToken);
            string updateServerAddressConfig = await appConfigurationService.GetConfigurationByKeyAsync("update_address", cancellationToken);
            string vrsServiceBaseAddressConfig = await appConfigurationService.GetConfigurationByKeyAsync("vrs_base_address", cancellationToken);
            string apiServiceBaseAddressConfig = await appConfigurationService.GetConfigurationByKeyAsync("api_base_address", cancellationToken);
            string configServiceBaseAddressConfig = await appConfigurationService.GetConfigurationByKeyAsync("config_base_address", cancellationToken);
            string ocrServiceBaseAddressConfig = await appConfigurationService.GetConfigurationByKeyAsync("ocr_service_base_address", cancellationToken);
            string docServiceBaseAddressConfig = await appConfigurationService.GetConfigurationByKeyAsync("documents_base_address", cancellationToken);
            string externalGraphicFilesStorageAddress = await appConfigurationService.GetConfigurationByKeyAsync("external_graphic_files_storage_address", cancellationToken);

            if (!string.IsNullOrWhiteSpace(subServiceBaseAddressConfiguration))
            {
                _qualaraLogger.Info("Set subServiceBaseAddressConfiguration to " + subServiceBaseAddressConfiguration);
                SubServiceBaseAddress = subServiceBaseAddressConfiguration;
            }

            if (!string.IsNullOrWhiteSpace(vrsServiceBaseAddressConfig))
            {
                _qualaraLogger.Info("Set vrsServiceBaseAddressConfig to " + vrsServiceBaseAddressConfig);
                VrsServiceBaseAddress = vrsServiceBaseAddressConfig;
            }

            if (!string.IsNullOrWhiteSpace(apiServiceBaseAddressConfig))
            {
                _qualaraLogger.Info("Set apiServiceBaseAddressConfig to " + apiServiceBaseAddressConfig);
                ApiServiceBaseAddress = apiServiceBaseAddressConfig;
            }

            if (!string.IsNullOrWhiteSpace(defaultUpdateServerAddressConfig))
            {
                _qualaraLogger.Info("Set defaultUpdateServerAddressConfig to " + defaultUpdateServerAddressConfig);
                DefaultUpdateServerAddress = defaultUpdateServerAddressConfig;
            }

            if (!string.IsNullOrWhiteSpace(updateServerAddressConfig))
            {
                _qualaraLogger.Info("Set updateServerAddressConfig to " + updateServerAddressConfig);
                UpdateServerAddress = updateServerAddressConfig;
            }

            if (!string.IsNullOrWhiteSpace(configServiceBaseAddressConfig))
            {
                _qualaraLogger.Info("Set configServiceBaseAddressConfig to " + configServiceBaseAddressConfig);
                ConfigBaseAddress = configServiceBaseAddressConfig;
            }

            if (!string.IsNullOrWhiteSpace(ocrServiceBaseAddressConfig))
            {
                _qualaraLogger.Info("Set ocrServiceBaseAddressConfig to " + ocrServiceBaseAddressConfig);
                OcrBaseAddress = ocrServiceBaseAddressConfig;
            }

            if (!string.IsNullOrWhiteSpace(docServiceBaseAddressConfig))
            {
                _qualaraLogger.Info("Set docServiceBaseAddressConfig to " + docServiceBaseAddressConfig);
                DocBaseAddress = docServiceBaseAddressConfig;
            }

            if (!string.IsNullOrWhiteSpace(externalGraphicFilesStorageAddress))
            {
                _qualaraLogger.Info("Set externalGraphicFilesStorageAddress to " + externalGraphicFilesStorageAddress);
                ExternalGraphicFilesStorageAddress = externalGraphicFilesStorageAddress;
            }
        }

        /// <summary>
        /// Applies a non-blank connection string. The log line leaves out the value itself.
        /// </summary>
        private async Task SyncConnectionStrings(IAppConfiguration appConfigurationService, CancellationToken cancellationToken)
        {
            string externalGraphicFilesConnectionString = await appConfigurationService.GetConfigurationByKeyAsync("external_graphic_files_connection_string", cancellationToken);

            if (!string.IsNullOrWhiteSpace(externalGraphicFilesConnectionString))
            {
                _qualaraLogger.Info("Set externalGraphicFilesConnectionString");
                ExternalGraphicFilesConnectionString = externalGraphicFilesConnectionString;
            }
        }

        /// <summary>
        /// Applies a non-blank container name and logs it.
        /// </summary>
        private async Task SyncServiceNames(IAppConfiguration appConfigurationService, CancellationToken cancellationToken)
        {
            string externalGraphicFilesContainerName = await appConfigurationService.GetConfigurationByKeyAsync("external_graphic_files_container_name", cancellationToken);

            if (!string.IsNullOrWhiteSpace(externalGraphicFilesContainerName))
            {
                _qualaraLogger.Info("Set externalGraphicFilesContainerName to " + externalGraphicFilesContainerName);
                ExternalGraphicFilesContainerName = externalGraphicFilesContainerName;
            }
        }

        /// <summary>
        /// Same pattern for the SAS token. It is logged without its value.
        /// </summary>
        private async Task SyncTokens(IAppConfiguration appConfigurationService, CancellationToken cancellationToken)
        {
            string externalGraphicFilesSASToken = await appConfigurationService.GetConfigurationByKeyAsync("external_graphic_files_sas_token", cancellationToken);

            if (!string.IsNullOrWhiteSpace(externalGraphicFilesSASToken))
            {
                _qualaraLogger.Info("Set externalGraphicFilesSASToken");
                ExternalGraphicFIlesSASToken = externalGraphicFilesSASToken;
            }
        }

        /// <summary>
        /// Persists the in-memory settings. An exception stops the remaining writes and is logged,
        /// and keys written before it stay written. Some groups are written only when they hold
        /// usable values, so a blank or zero never replaces what is stored.
        /// </summary>
        public void SaveSystemSettings()
        {
            _qualaraLogger.Info("SaveSystemSettings called");
            try
            {
                /*Preferences are automatically persisted according to the platform (eg. NSUserDefaults, Shared Settings, etc...They will automatically persist app restarts, but not uninstalls*/
                Preferences.Set("pre_config_version", this.ConfigVersion.ToString());
                Preferences.Set("worst_case", this.WorstCase);
                Preferences.Set("quick_select", this.QuickSelect);
                Preferences.Set("search_enabled", this.SearchEnabled);
                Preferences.Set("manual_selection_search_field_enabled", this.ManualSelectionSearchFieldEnabled);
                Preferences.Set("auto_start_application_on_start_up", this.AutoStartApplicationOnStartUp);
                Preferences.Set("launchmode", (int)this.QUALARA_LaunchViewMode);
                Preferences.Set("db_region", (int)this.QUALARA_Region);
                Preferences.Set("qualara_country", (int)this.QUALARA_Country);
                Preferences.Set("usa_state", this.QUALARA_USAState?.StateAbbreviation);
                Preferences.Set("qualara_locale", (int)this.QUALARA_Language);
                Preferences.Set("lp_enabled", this.LPEnabled);
                Preferences.Set("vin_enabled", this.VINEnabled);
                Preferences.Set("qualara_id_enabled", this.CRSIDEnabled);
                Preferences.Set("oem_id_enabled", this.OEMIDEnabled);
                Preferences.Set("kb_enabled", this.KBEnabled);
                Preferences.Set("kbservice_username", this.KBServiceUsername);
                Preferences.Set("kbservice_password", this.KBServicePassword);
                Preferences.Set("show_uk_reg_id", this.ShowUKMYIdentifyer);
                Preferences.Set("data_updates_enabled", this.DataUpdatesEnabled);
                Preferences.Set("mobile_data_enabled", this.MobileDataEnabled);
                Preferences.Set("check_local_storage", this.CheckLocalStorageForInitialDB);
                Preferences.Set("remove_local_source", this.RemoveLocalSourceForInitialDB);

                if (this.ScheduledUpdateStartTime is TimeSpan)
                {
                    // The hh\:mm format keeps only hours and minutes. For example, 1.02:30:45 is
                    // stored as "02:30", which LoadSettings parses back as 2 hours 30 minutes.
                    Preferences.Set("scheduled_update_start_time", this.ScheduledUpdateStartTime.ToString(@"hh\:mm"));
                }

                if (this.ScheduledUpdateEndTime is TimeSpan)
                {
                    Preferences.Set("scheduled_update_end_time", this.ScheduledUpdateEndTime.ToString(@"hh\:mm"));
                }

                Preferences.Set("slc_status", (int)this.SLC_Status);
                Preferences.Set("last_license_check_timestamp", this.LastSubscriptionCheck);
                Preferences.Set("extranet_update_timestamp", this.ExtranetUpdateTimestamp);

                Preferences.Set("download_status", (int)this.DownloadStatus);

                Preferences.Set("dc_results_enabled", this.DcResultsEnabled);

                // Base addresses are written only when non-blank, and ports only when non-zero. An
                // unset value therefore leaves the previously stored one in place.
                if (!string.IsNullOrWhiteSpace(this.SubServiceBaseAddress))
                {
                    Preferences.Set("subservice_base_address", this.SubServiceBaseAddress);
                }

                if (this.SubServicePort != 0)
                {
                    Preferences.Set("subservic_port", (int)this.SubServicePort);
                }

                if (!string.IsNullOrWhiteSpace(this.VrsServiceBaseAddress))
                {
                    Preferences.Set("vrs_base_address", this.VrsServiceBaseAddress);
                }

                if (this.VrsServicePort != 0)
                {
                    Preferences.Set("vrs_port", (int)this.VrsServicePort);
                }

                if (!string.IsNullOrWhiteSpace(this.ApiServiceBaseAddress))
                {
                    Preferences.Set("api_base_address", this.ApiServiceBaseAddress);
                }

                if (this.ApiServicePort != 0)
                {
                    Preferences.Set("api_port", (int)this.ApiServicePort);
                }

                Preferences.Set("use_gateway", this.UseQualaraGateway);

                // Address, port and both credentials are written together, and only when the
                // address is non-blank and the port is above zero. Otherwise all four stored
                // values stay as they were.
                if (!string.IsNullOrWhiteSpace(this.QualaraGatewayBaseAddress)
                    && this.QualaraGatewayPort > 0)
                {
                    Preferences.Set("gateway_base_address", this.QualaraGatewayBaseAddress);
                    Preferences.Set("gateway_port", (int)this.QualaraGatewayPort);
                    Preferences.Set("gateway_username", this.QualaraGatewayUsername);
                    Preferences.Set("gateway_password", this.QualaraGatewayPassword);
                }

                Preferences.Set("bypass_system_proxy", this.BypassSystemProxy);

                // The Belgian and German VRS values are written without checks, so empty values
                // replace stored ones.
                Preferences.Set("vrs_address_belgium", this.VrsServiceBaseAddressBelgium);
                Preferences.Set("vrs_port_belgium", (int)this.VrsServicePortBelgium);
                Preferences.Set("vrs_username_belgium", this.VrsServiceUsernameBelgium);
                Preferences.Set("vrs_password_belgium", this.VrsServicePasswordBelgium);

                Preferences.Set("vrs_address_germany", this.VrsServiceBaseAddressGermany);
                Preferences.Set("vrs_port_germany", (int)this.VrsServicePortGermany);
                Preferences.Set("vrs_username_germany", this.VrsServiceUsernameGermany);
                Preferences.Set("vrs_password_germany", this.VrsServicePasswordGermany);

                // Both update-server blocks write update_username and update_password with the
                // same values. The credentials are saved if either server is valid.
                if (!string.IsNullOrWhiteSpace(this.DefaultUpdateServerAddress)
                    && this.DefaultUpdateServerPort > 0)
                {
                    Preferences.Set("default_update_address", this.DefaultUpdateServerAddress);
                    Preferences.Set("default_update_port", (int)this.DefaultUpdateServerPort);
                    Preferences.Set("update_username", this.UpdateServerUsername);
                    Preferences.Set("update_password", this.UpdateServerPassword);
                }

                if (!string.IsNullOrWhiteSpace(this.UpdateServerAddress)
                    && this.UpdateServerPort > 0)
                {
                    Preferences.Set("update_address", this.UpdateServerAddress);
                    Preferences.Set("update_port", (int)this.UpdateServerPort);
                    Preferences.Set("update_username", this.UpdateServerUsername);
                    Preferences.Set("update_password", this.UpdateServerPassword);
                }

                Preferences.Set("lastupdate_check_timestamp", LastUpdateCheck);
                Preferences.Set("is_backgroundupdate_in_progress", IsBackgroundUpdateInProgress);
                Preferences.Set("lastupdate_installed_timestamp", LastUpdateInstalled);
                Preferences.Set("lastupdate_result", LastUpdateCheckResult);

                Preferences.Set("allow_advanced_settings", AllowAdvancedSettings);

                Preferences.Set("current_download_identifier", CurrentDownloadIdentifier);

                Preferences.Set("sent_notification_for_database_version", SentFullDataReleaseNotificationByDatabaseVersion);
                Preferences.Set("sent_notification_for_release_version", SentFullDataReleaseNotificationByReleaseVersion);
                Preferences.Set("sent_notification_fulldata_release_timestamp", SentFullDataReleaseNotificationTimeStamp);

                // These addresses and external-graphics values are written without checks, so a
                // blank value here replaces the stored one.
                Preferences.Set("documents_base_address", this.DocBaseAddress);
                Preferences.Set("ocr_service_base_address", this.OcrBaseAddress);

                Preferences.Set("config_base_address", this.ConfigBaseAddress);

                Preferences.Set("external_graphic_files_connection_string", this.ExternalGraphicFilesConnectionString);

                Preferences.Set("external_graphic_files_container_name", this.ExternalGraphicFilesContainerName);

                Preferences.Set("external_graphic_files_storage_address", this.ExternalGraphicFilesStorageAddress);

                Preferences.Set("external_graphic_files_sas_token", this.ExternalGraphicFIlesSASToken);
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }

        /// <summary>
        /// Acts only for Belgium. It switches the in-memory country to Belgium and immediately
        /// stores both the custom-settings text and the country. Other countries leave everything
        /// unchanged.
        /// </summary>
        internal void SaveCustomSettings(QUALARACountry country, string customSettings)
        {
            if (country == QUALARACountry.CNTR_BEL)
            {
                QUALARA_Country = QUALARACountry.CNTR_BEL;
                Preferences.Set("custom_settings_BE", customSettings);
                Preferences.Set("qualara_country", (int)QUALARA_Country);
            }
        }

        /// <summary>
        /// Returns the raw stored text for Belgium, or an empty string if nothing is stored. Every
        /// other country gets an empty string.
        /// </summary>
        internal string RetrieveCustomSettings(QUALARACountry country)
        {
            if (country == QUALARACountry.CNTR_BEL)
            {
                return Preferences.Get("custom_settings_BE", string.Empty);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Records the current time together with the database and software versions reported by
        /// QUALARAFunctions.
        /// </summary>
        internal void SaveExtranetVersionInfo()
        {
            try
            {
                // The in-memory timestamp is updated before it is persisted, so
                // GetExtranetVersionInfo returns it without reloading.
                ExtranetUpdateTimestamp = System.DateTime.Now;
                Preferences.Set("extranet_update_timestamp", ExtranetUpdateTimestamp);
                Preferences.Set("extranet_db_version", QUALARAFunctions.DBVersion);
                Preferences.Set("extranet_sw_version", QUALARAFunctions.SoftwareVersion);
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }

        /// <summary>
        /// The timestamp comes from memory, while the versions are read straight from storage. The
        /// versions come back empty when they were never saved or have been reset. On an exception,
        /// the ref arguments keep whatever was assigned before the failure.
        /// </summary>
        internal void GetExtranetVersionInfo(ref System.DateTime extTime, ref string extDbVersion, ref string extSwVersion)
        {
            try
            {
                extTime = ExtranetUpdateTimestamp;
                extDbVersion = Preferences.Get("extranet_db_version", string.Empty);
                extSwVersion = Preferences.Get("extranet_sw_version", string.Empty);
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }

        /// <summary>
        /// Stamps the current time and stores empty version strings. A later GetExtranetVersionInfo
        /// then reports empty versions with the reset time.
        /// </summary>
        internal void ResetExtranetVersionInfo()
        {
            try
            {
                ExtranetUpdateTimestamp = System.DateTime.Now;
                Preferences.Set("extranet_update_timestamp", ExtranetUpdateTimestamp);
                Preferences.Set("extranet_db_version", string.Empty);
                Preferences.Set("extranet_sw_version", string.Empty);
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }

        /// <summary>
        /// Writes only the licence status and its check time. Use it to persist a licence check
        /// without rewriting every other setting.
        /// </summary>
        internal void SaveSubscriptionStatus()
        {
            try
            {
                Preferences.Set("slc_status", (int)SLC_Status);
                Preferences.Set("last_license_check_timestamp", LastSubscriptionCheck);
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }

        /// <summary>
        /// Re-reads the three update-check keys from storage. This replaces the in-memory copies
        /// with whatever is currently stored.
        /// </summary>
        public void SyncLastCheckForUpdate()
        {
            LastUpdateCheck = Preferences.Get("lastupdate_check_timestamp", string.Empty);
            LastUpdateInstalled = Preferences.Get("lastupdate_installed_timestamp", string.Empty);
            LastUpdateCheckResult = Preferences.Get("lastupdate_result", 0L);
        }

        /// <summary>
        /// Re-reads only the in-progress flag. Of the members here, only SaveSystemSettings writes
        /// it back.
        /// </summary>
        public void SyncIsBackgroundUpdateInProgress()
        {
            IsBackgroundUpdateInProgress = Preferences.Get("is_backgroundupdate_in_progress", false);
        }

        /// <summary>
        /// Counterpart to SyncLastCheckForUpdate. It writes the same three keys and leaves the
        /// in-progress flag alone.
        /// </summary>
        public void SaveLastCheckForUpdate()
        {
            try
            {
                Preferences.Set("lastupdate_check_timestamp", LastUpdateCheck);
                Preferences.Set("lastupdate_installed_timestamp", LastUpdateInstalled);
                Preferences.Set("lastupdate_result", LastUpdateCheckResult);
            }
            catch (Exception ex)
            {
                LogException(ex);
            }
        }

        /// <summary>
        /// A null exception is ignored. Otherwise the exception and its direct inner exception are
        /// logged, and deeper inner exceptions get no entry of their own.
        /// </summary>
        internal void LogException(Exception ex)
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
