/*
 * Keeps a license-bound JSON configuration file in local storage and copies its presets into the
 * system settings. CheckAndUpdatePreConfig acts only for an activated site license in full mode.
 * It first deletes a local file whose license code no longer matches and resets the stored config
 * version to 0.0. Then, if the config server answers, it lets an EmbeddedConfigService decide
 * whether a remote file should be written locally and applied. Afterwards, a version still at 0.0
 * together with a matching local file causes that file to be applied. ProcessEmbeddedConfigFile
 * does the copying and saves once at the end.
 */
using QUALARA.Mobile.App.QualaraConfiguration;
using QUALARA.Mobile.App.Extensions;
using QUALARA.Mobile.App.Helpers;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models.Configurations;
using QUALARA.Mobile.App.Models.CustomSettings;
using QUALARA.Mobile.App.Models.Enums;
using QUALARA.Mobile.App.Subscription;
using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Fennozo.Resources.Mobile;
using Microsoft.Extensions.Logging;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace QUALARA.Mobile.App.Models
{
    /// <summary>
    /// Object that takes care of (pre)configuration based on actual configuration file.
    /// </summary>
    public class PreConfig : IPreConfig
    {
        private readonly ILogger _logger;
        private readonly ILocalStorage _localStorage;
        /// <summary>
        /// The settings store both supplies ConfigVersion for the remote check and receives every
        /// preset. Changes made in this class are persisted through SaveSystemSettings.
        /// </summary>
        private readonly ISystemSettings _systemSettings;
        /// <summary>
        /// Checked before any network call, so a device without internet never creates a config
        /// client.
        /// </summary>
        private readonly INetworkStatus _networkStatus;

        /// <summary>
        /// Full path of config.json in the local folder. The remote write, the license check and
        /// the local reads all use this one path.
        /// </summary>
        public string EmbeddedConfigFilePath { get; private set; }

        /// <summary>
        /// The file path is fixed at construction from the local folder path of that moment;
        /// nothing shown here recomputes it.
        /// </summary>
        public PreConfig(
            ILogger<PreConfig> logger,
            ILocalStorage localStorage,
            ISystemSettings systemSettings,
            INetworkStatus networkStatus)
        {
            _logger = logger;
            _localStorage = localStorage;
            _systemSettings = systemSettings;
            _networkStatus = networkStatus;

            // Create full path to configuration file
            EmbeddedConfigFilePath = Path.Combine(_localStorage.GetCurrentLocalFolderPath(), "config.json");
        }

        /// <summary>
        /// Works on a best-effort basis: every exception is swallowed, and File.Delete does not
        /// throw for a file that does not exist.
        /// </summary>
        public void DeletePreConfigSourceFile()
        {
            try
            {
                File.Delete(EmbeddedConfigFilePath);
            }
            catch
            { }
        }

        public bool EmbeddedConfigFileExist()
        {
            // An empty local folder would have made the constructor's path just "config.json",
            // relative to the working directory. That case is therefore treated as having no file.
            if (string.IsNullOrWhiteSpace(_localStorage.GetCurrentLocalFolderPath()))
            {
                return false;
            }

            return File.Exists(EmbeddedConfigFilePath);
        }

        /// <summary>
        /// Verify the available internet status and then verify if an embedded or remote pre-config is available for the given subscription or forceOnlinePreConfig)
        /// </summary>
        /// <param name="subscriptionInfo">SubscriptionInfo object</param>
        /// <param name="progressStatus">Progress status message</param>
        /// <param name="forceOnlinePreConfig"></param>
        /// <returns>Flag Error Status</returns>
        public async Task<int> CheckAndUpdatePreConfig(SubscriptionInfo subscriptionInfo,
            IProgress<ProgressStatus>? progressStatus = null,
            bool forceOnlinePreConfig = false)
        {
            // Stays 0 unless an online configuration was forced and no config service could be
            // built or applying it failed; without forcing, exceptions below report 10077 through
            // progress but still return this value.
            int error = 0;

            // Only in full mode with a full license
            if (subscriptionInfo.AppMode == Subscription.Enums.AppMode.APPMODE_QUALARA_FULL
                && !string.IsNullOrWhiteSpace(subscriptionInfo.LicenseCode)
                && subscriptionInfo.LicenseType == Subscription.Enums.LicenseType.SITE)
            {
                _logger.LogInformation("Activated site license. Check for updated configuration");

                // A file left over from an earlier activation is checked against the current
                // license before anything relies on it.
                if (EmbeddedConfigFileExist())
                {
                    // A file that yields no license info also counts as a mismatch here, since
                    // null is compared with the license code.
                    if (!EmbeddedConfigFileIsValid(subscriptionInfo.LicenseCode))
                    {
                        _logger.LogInformation("License code in Config File does not match the activated license");

                        // Delete the invalid embedded config file and reset system settings config version
                        File.Delete(EmbeddedConfigFilePath);
                        // Resetting to 0.0 marks that no configuration is installed. The remote
                        // request then asks from version "0.0", and the fallback check at the end
                        // of the method looks for exactly this value.
                        _systemSettings.ConfigVersion = new Version("0.0");
                        // The reset is saved at once, so it persists even if a later step fails.
                        _systemSettings.SaveSystemSettings();
                    }
                }

                // Version.ToString keeps only the components that were given. A stored 2.1 is sent
                // as "2.1" and the reset value as "0.0".
                string currentConfigVersion = _systemSettings.ConfigVersion.ToString();

                // Handed to the builder as the remote filter: the license code plus the version
                // string just read.
                var qualaraConfigFilter = new QUALARAConfigFilter
                {
                    LicenceCode = subscriptionInfo.LicenseCode,
                    CurrentVersion = currentConfigVersion
                };

                // Check if there is an update from remote server available
                if (await IsConfigServerReachable()) // check if the config server is reachable
                {
                    if (EmbeddedConfigService.ResourceConfigAvailable("QUALARA.Mobile.App.Configurations.config.json") || qualaraConfigFilter != null)
                    {
                        _logger.LogInformation("Check embedded or remote configuration.");
                        progressStatus?.Report(new ProgressStatus(ResourceMobile.CHECK_FOR_UPDATED_CONFIG_FILE));

                        // Building the service, writing the remote file and applying it all sit
                        // inside this try. A failure in any of them ends in the 10077 report
                        // below.
                        try
                        {
                            //get configservice => either embedded or remote
                            EmbeddedConfigService? embeddedConfigService = new EmbeddedConfigServiceBuilder()
                                .SetLocalConfigFilePath(EmbeddedConfigFilePath)
                                .SetRemoteConfigFilter(qualaraConfigFilter)
                                .Build();

                            // When Build returns null, nothing is applied. With
                            // forceOnlinePreConfig this becomes error 10096, which is returned;
                            // otherwise it is only reported and logged.
                            if (embeddedConfigService != null)
                            {
                                // When the service calls for the remote configuration, it is
                                // written to the local path first. ApplyLocalPreconfig then reads
                                // the service's configuration and copies its presets into the
                                // settings.
                                if (embeddedConfigService.ShouldApplyRemoteConfig())
                                {
                                    progressStatus?.Report(new ProgressStatus(ResourceMobile.COPY_UPDATE_CONFIG_FILE));
                                    embeddedConfigService.WriteRemoteConfigToFile(EmbeddedConfigFilePath);

                                    ApplyLocalPreconfig(progressStatus, embeddedConfigService);
                                }
                                else
                                {
                                    progressStatus?.Report(new ProgressStatus(ResourceMobile.NO_NEWER_CONFIG_FILE_AVAILABLE));
                                }
                            }
                            else
                            {
                                if (forceOnlinePreConfig)
                                {
                                    // in this case we cannot go any further as without configuration we as app-error
                                    error = 10096;
                                    progressStatus?.Report(new ProgressStatus(
                                        $"{ResourceMobile.CONFIG_UPDATE_ERROR}: {error}{System.Environment.NewLine}{ResourceMobile.RESTART_QUALARA}",
                                        true));
                                }
                                else
                                {
                                    progressStatus?.Report(new ProgressStatus(ResourceMobile.MSG_NO_PRECONFIG_FOUND));
                                    _logger.LogInformation("Invalid ConfigService returned");
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // The exception is logged and reported; the method returns this code
                            // only when an online configuration was forced.
                            int errorCode = 10077;
                            // LogException writes the exception to the ILogger and also sends it
                            // with this code to App Center.
                            _logger.LogException(ex, errorCode);
                            if (forceOnlinePreConfig)
                            {
                                error = errorCode;
                            }

                            // error => abort
                            progressStatus?.Report(new ProgressStatus(
                                $"{ResourceMobile.CONFIG_UPDATE_ERROR}: {errorCode}{System.Environment.NewLine}{ResourceMobile.RESTART_QUALARA}",
                                true));
                        }
                    }
                    else
                    {
                        _logger.LogInformation("No embedded configuration.");
                    }
                }
                else
                {
                    // Without a reachable server nothing is downloaded. Execution still continues
                    // to the local fallback below, so a matching file already on disk can still be
                    // installed.
                    progressStatus?.Report(new ProgressStatus(
                        ResourceMobile.CONFIG_SERVER_NOT_REACHABLE
                        + System.Environment.NewLine
                        + ResourceMobile.CHECK_CONNECTION, true));

                    _logger.LogInformation("Cannot check remote server. Not reachable.");
                }

                // verify valid default config file
                if (_systemSettings.ConfigVersion == new Version("0.0")
                    && ValidEmbeddedConfigFileAvailable(subscriptionInfo.LicenseCode))
                {
                    // Reached when no configuration has been installed yet or the reset above took
                    // place. This builder is given only the local path, so the local file can be
                    // applied even offline. Version equality compares every component, so a stored
                    // 0.0.0 would not count as 0.0.
                    var embeddedConfigService = new EmbeddedConfigServiceBuilder()
                        .SetLocalConfigFilePath(EmbeddedConfigFilePath)
                        .Build();


                    if (embeddedConfigService != null)
                    {
                        // active the pre-configuration setting with the found versions
                        ApplyLocalPreconfig(progressStatus, embeddedConfigService);
                    }
                }
            }

            return error;
        }

        #region Private
        /// <summary>
        /// Check if access to server is possible
        /// </summary>
        /// <returns></returns>
        private async Task<bool> IsConfigServerReachable()
        {
            // Starts as false, so the path without internet returns without creating a client.
            bool reachable = false;

            if (_networkStatus.CurrentInternetAvailability != QUALARA.Mobile.App.Models.Enums.InternetAvailability.UNAVAILABLE)
            {
                // Proxy settings are resolved from the container on each call and passed to the
                // client.
                var proxyInfoProvider = ServiceHelper.GetService<IProxyInfoProvider>();

                var configClient = new Apis.ConfigService.ConfigServiceClient(_systemSettings.ConfigBaseAddress,
                    null, null, proxyInfoProvider.GetProxySettings());
                // Any failure of the probe, such as a network error, is logged, sent to App Center
                // and treated as unreachable instead of being propagated.
                try
                {
                    reachable = await configClient.PredefinedQUALARAConfig.IsReachableAsync();
                }
                catch (Exception ex)
                {
                    _logger.LogException(ex);
                    reachable = false;
                }
            }

            return reachable;
        }

        private bool ValidEmbeddedConfigFileAvailable(string licenseCode)
        {
            // The && stops early, so the file is opened only when it exists and the local folder
            // is known.
            return EmbeddedConfigFileExist()
                && EmbeddedConfigFileIsValid(licenseCode);
        }

        /// <summary>
        /// Reads and deserialises the file on every call. A blank license code returns false
        /// without any comparison.
        /// </summary>
        private bool EmbeddedConfigFileIsValid(string licenseCode)
        {
            // access file and deserialise
            ConfigReader embeddedLocalConfigReader = new LocalConfigReader(EmbeddedConfigFilePath);

            // check if the license code is the activated license
            var embeddedConfigService = new EmbeddedConfigService(embeddedLocalConfigReader);
            var configFile = embeddedConfigService.Read();

            if (!string.IsNullOrWhiteSpace(licenseCode))
            {
                // String equality here is ordinal and case-sensitive. Both sides "X1" gives true,
                // "x1" against "X1" gives false, and a missing LicenceInfo compares null and gives
                // false.
                return configFile?.LicenceInfo?.IDCode == licenseCode;
            }

            return false;
        }

        /// <summary>
        /// Install the local config-file.
        /// </summary>
        /// <param name="progressStatus"></param>
        /// <param name="embeddedConfigService"></param>
        private void ApplyLocalPreconfig(IProgress<ProgressStatus>? progressStatus, EmbeddedConfigService embeddedConfigService)
        {
            // The configuration is read from the service again here. A null result skips the
            // update, and no progress message is reported.
            var embeddedConfigFile = embeddedConfigService.Read();

            // Informational only; the null-conditional chain keeps this log line from throwing
            // when the read or its version info is missing.
            _logger.LogInformation($"New {embeddedConfigFile?.GetType()} config-file verion found: {embeddedConfigFile?.ConfigInfo?.ConfigVersion}");

            // update the system-setting with file-presets
            if (embeddedConfigFile != null)
            {
                ProcessEmbeddedConfigFile(embeddedConfigFile);
                progressStatus?.Report(new ProgressStatus(ResourceMobile.NEW_CONFIG_FILE_INSTALLED));
            }
        }

        /// <summary>
        /// Write the given config information to system-settings.
        /// </summary>
        /// <param name="configFile"></param>
        public void ProcessEmbeddedConfigFile(EmbeddedConfigFile configFile)
        {
            // The locals start as null so that later sections can tell whether an earlier section
            // found its presets. The country block in the extra settings relies on this for
            // selectionNullVal.
            Presets presetsVal = null;
            Selection selectionNullVal = null;
            CountrySpecific countrySpecific = null;
            RemoteService remoteService = null;
            DownloadUpdates downloadUpdates = null;
            ICustomSettingsSerialiser customSettingsSerialiser;
            BelgiumCustomSettings belgiumCustomSettings = null;
            CustomSettingsBE csbe;
            ExtraSettings extraSettings = null;
            Server serverCountry;
            Server updateServer;

            // A null file changes nothing and does not save.
            if (configFile != null)
            {
                presetsVal = configFile.Presets;

                // The stored config version changes only when the file's version string parses. A
                // missing or unparseable string leaves the previous value, which may still be 0.0.
                if (Version.TryParse(configFile.ConfigInfo?.ConfigVersion, out Version version))
                {
                    _systemSettings.ConfigVersion = version;
                }

                // Each preset group is fetched through the file's getter. Inside a group, each
                // nullable field overwrites its setting only when it has a value, so absent fields
                // keep the device's current settings.
                if (configFile.GetSelectionPresets(presetsVal) != null)
                {
                    selectionNullVal = configFile.GetSelectionPresets(presetsVal);

                    // For example, a selection with Language set and Country null updates only the
                    // language; the stored country stays as it was.
                    if (selectionNullVal.DatabaseRegion.HasValue)
                    {
                        _systemSettings.QUALARA_Region = selectionNullVal.DatabaseRegion.Value;
                    }

                    if (selectionNullVal.Language.HasValue)
                    {
                        _systemSettings.QUALARA_Language = selectionNullVal.Language.Value;
                    }

                    if (selectionNullVal.Country.HasValue)
                    {
                        _systemSettings.QUALARA_Country = selectionNullVal.Country.Value;
                    }

                    if (selectionNullVal.WorstCase.HasValue)
                    {
                        _systemSettings.WorstCase = selectionNullVal.WorstCase.Value;
                    }

                    if (selectionNullVal.QuickSelection.HasValue)
                    {
                        _systemSettings.QuickSelect = selectionNullVal.QuickSelection.Value;
                    }

                    if (selectionNullVal.SearchEnabled.HasValue)
                    {
                        _systemSettings.SearchEnabled = selectionNullVal.SearchEnabled.Value;
                    }
                    if (selectionNullVal.ManualSelectionSearchFieldEnabled.HasValue)
                    {
                        _systemSettings.ManualSelectionSearchFieldEnabled = selectionNullVal.ManualSelectionSearchFieldEnabled.Value;
                    }
                }

                if (configFile.GetCountrySpecificPresets(presetsVal) != null)
                {
                    countrySpecific = configFile.GetCountrySpecificPresets(presetsVal);

                    if (countrySpecific.EnableNumberPlate.HasValue)
                    {
                        _systemSettings.LPEnabled = countrySpecific.EnableNumberPlate.Value;
                    }

                    if (countrySpecific.EnableVIN.HasValue)
                    {
                        _systemSettings.VINEnabled = countrySpecific.EnableVIN.Value;
                    }

                    if (countrySpecific.EnableCRSID.HasValue)
                    {
                        _systemSettings.CRSIDEnabled = countrySpecific.EnableCRSID.Value;
                    }

                    if (countrySpecific.EnableOEMID.HasValue)
                    {
                        _systemSettings.OEMIDEnabled = countrySpecific.EnableOEMID.Value;
                    }

                    if (countrySpecific.ShowUKIdentifier.HasValue)
                    {
                        _systemSettings.ShowUKMYIdentifyer = countrySpecific.ShowUKIdentifier.Value;
                    }

                    #region Servers (VRS-services settings)

                    // Servers are matched by exact name: "Astrid" feeds the Belgium VRS settings
                    // and "DispatchCenterPortal" feeds the Germany ones. SingleOrDefault throws
                    // InvalidOperationException when either name appears more than once.
                    if (countrySpecific.Servers.Count >= 1)
                    {
                        serverCountry = countrySpecific.Servers.Where(s => s.Name == "Astrid").SingleOrDefault();
                        if (serverCountry != null)
                        {
                            // URLs and credentials are copied only when they are non-blank. A port
                            // is copied whenever it has a value, including zero.
                            if (!string.IsNullOrWhiteSpace(configFile.GetServerUrl(serverCountry)))
                            {
                                _systemSettings.VrsServiceBaseAddressBelgium = configFile.GetServerUrl(serverCountry);
                            }

                            if (configFile.GetServerPort(serverCountry).HasValue)
                            {
                                _systemSettings.VrsServicePortBelgium = configFile.GetServerPort(serverCountry).Value;
                            }

                            if (configFile.GetServerAuthentication(serverCountry) != null)
                            {
                                if (!string.IsNullOrWhiteSpace(configFile.GetAuthenticationUsername(serverCountry.Authentication)))
                                {
                                    _systemSettings.VrsServiceUsernameBelgium = configFile.GetAuthenticationUsername(serverCountry.Authentication);
                                }

                                if (!string.IsNullOrWhiteSpace(configFile.GetAuthenticationPassword(serverCountry.Authentication)))
                                {
                                    _systemSettings.VrsServicePasswordBelgium = configFile.GetAuthenticationPassword(serverCountry.Authentication);
                                }
                            }
                        }

                        serverCountry = countrySpecific.Servers.Where(s => s.Name == "DispatchCenterPortal").SingleOrDefault();
                        if (serverCountry != null)
                        {
                            if (!string.IsNullOrWhiteSpace(configFile.GetServerUrl(serverCountry)))
                            {
                                _systemSettings.VrsServiceBaseAddressGermany = configFile.GetServerUrl(serverCountry);
                            }

                            if (configFile.GetServerPort(serverCountry).HasValue)
                            {
                                _systemSettings.VrsServicePortGermany = configFile.GetServerPort(serverCountry).Value;
                            }

                            if (configFile.GetServerAuthentication(serverCountry) != null)
                            {
                                if (!string.IsNullOrWhiteSpace(configFile.GetAuthenticationUsername(serverCountry.Authentication)))
                                {
                                    _systemSettings.VrsServiceUsernameGermany = configFile.GetAuthenticationUsername(serverCountry.Authentication);
                                }

                                if (!string.IsNullOrWhiteSpace(configFile.GetAuthenticationPassword(serverCountry.Authentication)))
                                {
                                    _systemSettings.VrsServicePasswordGermany = configFile.GetAuthenticationPassword(serverCountry.Authentication);
                                }
                            }
                        }
                    }

                    // Save Custom Settings from configuration file
                    if (countrySpecific.BelgiumCustomSettings != null)
                    {
                        // The Belgian custom settings are built from a new CustomSettingsBE, not
                        // loaded from storage. Fields that are blank in the file keep that
                        // object's defaults, and the serialised XML goes to SaveCustomSettings for
                        // QUALARACountry.BE.
                        belgiumCustomSettings = countrySpecific.BelgiumCustomSettings;

                        // Build custom settings
                        customSettingsSerialiser = new XmlCustomSettingsSerialiser();
                        csbe = new CustomSettingsBE();

                        if (!string.IsNullOrWhiteSpace(belgiumCustomSettings.UserNationalId))
                        {
                            csbe.UserNationalId = belgiumCustomSettings.UserNationalId;
                        }

                        if (!string.IsNullOrWhiteSpace(belgiumCustomSettings.UserId))
                        {
                            csbe.UserId = belgiumCustomSettings.UserId;
                        }

                        if (!string.IsNullOrWhiteSpace(belgiumCustomSettings.OrganisationCompanyId))
                        {
                            csbe.OrganisationCompanyId = belgiumCustomSettings.OrganisationCompanyId;
                        }

                        if (!string.IsNullOrWhiteSpace(belgiumCustomSettings.OrganisationId))
                        {
                            csbe.OrganisationId = belgiumCustomSettings.OrganisationId;
                        }

                        if (!string.IsNullOrWhiteSpace(belgiumCustomSettings.TargetOrganisationCompanyId))
                        {
                            csbe.TargetOrganisationCompanyId = belgiumCustomSettings.TargetOrganisationCompanyId;
                        }

                        if (!string.IsNullOrWhiteSpace(belgiumCustomSettings.TargetOrganisationId))
                        {
                            csbe.TargetOrganisationId = belgiumCustomSettings.TargetOrganisationId;
                        }

                        _systemSettings.SaveCustomSettings(QUALARACountry.BE, customSettingsSerialiser.Serialise(csbe));
                    }

                    #endregion

                }

                // The remote-service presets switch dispatch-centre results and the system proxy
                // bypass, again only for fields that have a value.
                if (configFile.GetRemoteServicePresets(presetsVal) != null)
                {
                    remoteService = configFile.GetRemoteServicePresets(presetsVal);

                    if (remoteService.EnableDispatchCentre.HasValue)
                    {
                        _systemSettings.DcResultsEnabled = remoteService.EnableDispatchCentre.Value;
                    }

                    if (remoteService.BypassSystemProxy.HasValue)
                    {
                        _systemSettings.BypassSystemProxy = remoteService.BypassSystemProxy.Value;
                    }
                }

                // The download-update presets cover the background update flags, mobile data use,
                // the initial-database handling and the scheduled update window.
                if (configFile.GetDownloadUpdatesPresets(presetsVal) != null)
                {
                    downloadUpdates = configFile.GetDownloadUpdatesPresets(presetsVal);

                    if (downloadUpdates.EnableDataUpdatesBackground.HasValue)
                    {
                        _systemSettings.DataUpdatesEnabled = downloadUpdates.EnableDataUpdatesBackground.Value;
                    }

                    if (downloadUpdates.AllowMobileDataForUpdates.HasValue)
                    {
                        _systemSettings.MobileDataEnabled = downloadUpdates.AllowMobileDataForUpdates.Value;
                    }

                    if (downloadUpdates.CheckLocalStorageFullDatabase.HasValue)
                    {
                        _systemSettings.CheckLocalStorageForInitialDB = downloadUpdates.CheckLocalStorageFullDatabase.Value;
                    }

                    if (downloadUpdates.RemoveLocalSourceData.HasValue)
                    {
                        _systemSettings.RemoveLocalSourceForInitialDB = downloadUpdates.RemoveLocalSourceData.Value;
                    }

                    if (downloadUpdates.ScheduledStartTime.HasValue)
                    {
                        _systemSettings.ScheduledUpdateStartTime = downloadUpdates.ScheduledStartTime.Value;
                    }

                    if (downloadUpdates.ScheduledEndTime.HasValue)
                    {
                        _systemSettings.ScheduledUpdateEndTime = downloadUpdates.ScheduledEndTime.Value;
                    }

                    if (downloadUpdates.Server != null)
                    {
                        updateServer = downloadUpdates.Server;

                        if (configFile.GetServerAuthentication(downloadUpdates.Server) != null)
                        {
                            // The username is copied whenever it is not null, even when it is
                            // empty, while the password must be non-blank. The password is
                            // decrypted with StringCryptoFunctions.Default before it is stored.
                            if (configFile.GetAuthenticationUsername(downloadUpdates.Server.Authentication) != null)
                            {
                                _systemSettings.UpdateServerUsername = configFile.GetAuthenticationUsername(configFile.GetServerAuthentication(updateServer));
                            }

                            if ((configFile.GetAuthenticationPassword(downloadUpdates.Server.Authentication) != null) &&
                                (!string.IsNullOrWhiteSpace(configFile.GetAuthenticationPassword(configFile.GetServerAuthentication(updateServer)))))
                            {
                                _systemSettings.UpdateServerPassword = com.fennozo.StringCrypto.StringCryptoFunctions.Default.DecryptString(configFile.GetAuthenticationPassword(configFile.GetServerAuthentication(updateServer)));
                            }
                        }
                    }
                }

                // ExtraSettings is fetched three times, once per setting. Each block is
                // independent, so their order matters only for the country override.
                if (configFile.GetExtraSettings(presetsVal) != null)
                {
                    extraSettings = configFile.GetExtraSettings(presetsVal);

                    if (extraSettings.AllowAdvancedSettings.HasValue)
                    {
                        _systemSettings.AllowAdvancedSettings = extraSettings.AllowAdvancedSettings.Value;
                    }
                }

                if (configFile.GetExtraSettings(presetsVal) != null)
                {
                    extraSettings = configFile.GetExtraSettings(presetsVal);

                    if (extraSettings.UseCustomCountryAsDefault.HasValue)
                    {
                        // When UseCustomCountryAsDefault is false, the country from the selection
                        // presets is written again; the presets are fetched here if the selection
                        // section above found none. When the flag is true or absent, any country
                        // set earlier is left as is.
                        if (!extraSettings.UseCustomCountryAsDefault.Value)
                        {
                            if (selectionNullVal == null)
                            {
                                if (configFile.GetSelectionPresets(presetsVal) != null)
                                {
                                    selectionNullVal = configFile.GetSelectionPresets(presetsVal);
                                }
                            }

                            if (selectionNullVal != null && selectionNullVal.Country.HasValue)
                            {
                                _systemSettings.QUALARA_Country = selectionNullVal.Country.Value;
                            }
                        }
                    }
                }

                if (configFile.GetExtraSettings(presetsVal) != null)
                {
                    extraSettings = configFile.GetExtraSettings(presetsVal);

                    if (extraSettings.AutoStartApplicationOnStartUp.HasValue)
                    {
                        _systemSettings.AutoStartApplicationOnStartUp = extraSettings.AutoStartApplicationOnStartUp.Value;
                    }
                }

                // Nothing above saves on its own. This single call persists every change made in
                // this method, including ConfigVersion.
                _systemSettings.SaveSystemSettings();
            }
        }
        #endregion Private
    }
}
