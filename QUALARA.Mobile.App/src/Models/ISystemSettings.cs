using QUALARA.Mobile.App.Models.CustomSettings;
using QUALARA.Mobile.App.Models.Enums;
using QUALARA.Fennozo.Globals.Enums;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace QUALARA.Mobile.App.Models;

/// <summary>
/// Represent a system settings interface
/// </summary>
public interface ISystemSettings
{
    /// <summary>
    /// Gets or sets a value indicating whether [allow advanced settings].
    /// </summary>
    bool AllowAdvancedSettings { get; set; }

    /// <summary>
    /// Gets or sets the API service base address.
    /// </summary>
    string ApiServiceBaseAddress { get; set; }

    /// <summary>
    /// Gets or sets the API service port.
    /// </summary>
    ushort ApiServicePort { get; set; }

    /// <summary>
    /// Gets or sets the automatic start application on start up.
    /// </summary>
    bool AutoStartApplicationOnStartUp { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [bypass system proxy].
    /// </summary>
    bool BypassSystemProxy { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [check local storage for initial DB].
    /// </summary>
    bool CheckLocalStorageForInitialDB { get; set; }

    /// <summary>
    /// Gets or sets the configuration base address.
    /// </summary>
    string ConfigBaseAddress { get; set; }

    /// <summary>
    /// Gets or sets the pre configuration version - if <c>null</c> there is no matching pre-configuration - default value is Version("0.0.0.0")
    /// </summary>
    Version? ConfigVersion { get; set; }

    /// <summary>Gets or sets the selected country.</summary>
    /// <value>The country.</value>
    QUALARACountry QUALARA_Country { get; set; }

    /// <summary>
    /// Gets or sets the QUALARA_Language.
    /// </summary>
    /// <value>The QUALARALocale</value>
    QUALARALocale QUALARA_Language { get; set; }

    /// <summary>
    /// Gets or sets the QUALARA launch view mode.
    /// </summary>
    QUALARALaunchViewMode QUALARA_LaunchViewMode { get; set; }

    /// <summary>
    /// Gets or sets the QUALARA region.
    /// </summary>
    /// <value>The QUALARA region.</value>
    DBRegion QUALARA_Region { get; set; }

    /// <summary>
    /// Gets or sets the QUALARA_ USA.
    /// </summary>
    /// <value>The QUALARA_ USA.</value>
    LPStateUSA QUALARA_USAState { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [CRSID enabled].
    /// </summary>
    bool CRSIDEnabled { get; set; }

    /// <summary>
    /// Gets or sets the identifier of the current download.
    /// </summary>
    string CurrentDownloadIdentifier { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [data updates enabled].
    /// </summary>
    bool DataUpdatesEnabled { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [DC results enabled].
    /// </summary>
    bool DcResultsEnabled { get; set; }

    /// <summary>
    /// Gets or sets the default update server address.
    /// </summary>
    string DefaultUpdateServerAddress { get; set; }

    /// <summary>
    /// Gets or sets the default update server port.
    /// </summary>
    ushort DefaultUpdateServerPort { get; set; }

    /// <summary>
    /// Gets or sets the document base address.
    /// </summary>
    /// <value>The document base address.</value>
    string DocBaseAddress { get; set; }

    /// <summary>
    /// Gets or sets the download status.
    /// </summary>
    QUALARADownloadStatus DownloadStatus { get; set; }

    /// <summary>
    /// Gets or sets the external graphic files connection string.
    /// </summary>
    string? ExternalGraphicFilesConnectionString { get; set; }

    /// <summary>
    /// Gets or sets the external graphic files container name.
    /// </summary>
    string? ExternalGraphicFilesContainerName { get; set; }

    /// <summary>
    /// Gets or sets the external graphic files SAS token.
    /// </summary>
    string? ExternalGraphicFIlesSASToken { get; set; }

    /// <summary>
    /// Gets or sets the external graphic files storage address.
    /// </summary>
    string? ExternalGraphicFilesStorageAddress { get; set; }

    /// <summary>
    /// Gets or sets the extranet update timestamp.
    /// </summary>
    DateTime ExtranetUpdateTimestamp { get; set; }

    /// <summary>
    /// Is Background Update In Progress.
    /// </summary>
    bool IsBackgroundUpdateInProgress { get; set; }

    /// <summary>
    /// Gets or sets the last subscription check.
    /// </summary>
    DateTime LastSubscriptionCheck { get; set; }

    /// <summary>
    /// Gets or sets the last update check.
    /// </summary>
    string? LastUpdateCheck { get; set; }

    /// <summary>
    /// Gets or sets the last update check result.
    /// </summary>
    long LastUpdateCheckResult { get; set; }

    /// <summary>
    /// Gets or sets the last updated installed.
    /// </summary>
    string? LastUpdateInstalled { get; set; }

    /// <summary>
    /// Gets or sets the last used license plate country i.e last used country.
    /// </summary>
    /// <value>The last used country.</value>
    QUALARACountry? LastUsedLicencePlateSelectionCountry { get; set; }

    /// <summary>
    /// Gets or sets the last used license plate selection USA state.
    /// </summary>
    LPStateUSA LastUsedLicensePlateSelectionUsaState { get; set; }

    /// <summary>Gets or sets the last used vin.</summary>
    /// <value>The last used vin.</value>
    QUALARACountry? LastUsedVinCodeSelectionCountry { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [LP enabled].
    /// </summary>
    bool LPEnabled { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [manual selection search field enabled].
    /// </summary>
    bool ManualSelectionSearchFieldEnabled { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [mobile data enabled].
    /// </summary>
    bool MobileDataEnabled { get; set; }

    /// <summary>
    /// Gets or sets the ocr base address.
    /// </summary>
    string OcrBaseAddress { get; set; }

    /// <summary>
    /// Gets or sets the OEMID
    /// </summary>
    bool OEMIDEnabled { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [quick select].
    /// </summary>
    bool QuickSelect { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [remove local source for initial DB].
    /// </summary>
    bool RemoveLocalSourceForInitialDB { get; set; }

    /// <summary>
    /// Gets or sets the scheduled update end time.
    /// </summary>
    TimeSpan ScheduledUpdateEndTime { get; set; }

    /// <summary>
    /// Gets or sets the scheduled update start time.
    /// </summary>
    TimeSpan ScheduledUpdateStartTime { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [search enabled].
    /// </summary>
    bool SearchEnabled { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [full data release notification sent by database version].
    /// </summary>
    string SentFullDataReleaseNotificationByDatabaseVersion { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [full data release notification sent by release version].
    /// </summary>
    string SentFullDataReleaseNotificationByReleaseVersion { get; set; }

    /// <summary>
    /// Gets or sets the full data release notification time stamp.
    /// </summary>
    string SentFullDataReleaseNotificationTimeStamp { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [show uk myidentifyer].
    /// </summary>
    bool ShowUKMYIdentifyer { get; set; }

    /// <summary>
    /// Gets or sets the Site License Key status of the DVD installation
    /// </summary>
    SiteLicenseStatus SLC_Status { get; set; }

    /// <summary>
    /// Gets or sets the start up URI.
    /// </summary>
    string StartUpUri { get; set; }

    /// <summary>
    /// Gets or sets the sub service base address.
    /// </summary>
    string SubServiceBaseAddress { get; set; }

    /// <summary>
    /// Gets or sets the sub service port.
    /// </summary>
    ushort SubServicePort { get; set; }

    /// <summary>
    /// Gets or sets the update server address.
    /// </summary>
    string UpdateServerAddress { get; set; }

    /// <summary>
    /// Gets or sets the update server password.
    /// </summary>
    string UpdateServerPassword { get; set; }

    /// <summary>
    /// Gets or sets the update server port.
    /// </summary>
    ushort UpdateServerPort { get; set; }

    /// <summary>
    /// Gets or sets the update server username.
    /// </summary>
    string UpdateServerUsername { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [VIN enabled].
    /// </summary>
    bool VINEnabled { get; set; }

    /// <summary>
    /// Gets or sets the vrs service base address.
    /// </summary>
    string VrsServiceBaseAddress { get; set; }

    /// <summary>
    /// Gets or sets the vrs base address for Belgium
    /// </summary>
    string VrsServiceBaseAddressBelgium { get; set; }

    /// <summary>
    /// Gets or sets the vrs base address for Germany.
    /// </summary>
    string VrsServiceBaseAddressGermany { get; set; }

    /// <summary>
    /// Gets or sets the password for Belgium VRS backend.
    /// </summary>
    string VrsServicePasswordBelgium { get; set; }

    /// <summary>
    /// Gets or sets the password for Germany VRS backend
    /// </summary>
    string VrsServicePasswordGermany { get; set; }

    /// <summary>
    /// Gets or sets the vrs service port.
    /// </summary>
    ushort VrsServicePort { get; set; }

    /// <summary>
    /// Gets or sets the port for Belgium VRS backend
    /// </summary>
    ushort VrsServicePortBelgium { get; set; }

    /// <summary>
    /// Gets or sets the port for Germany VRS backend
    /// </summary>
    ushort VrsServicePortGermany { get; set; }

    /// <summary>
    /// Gets or sets the username for Belgium VRS backend.
    /// </summary>
    string VrsServiceUsernameBelgium { get; set; }

    /// <summary>
    /// Gets or sets the username for Germany VRS backend.
    /// </summary>
    string VrsServiceUsernameGermany { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether [worst case].
    /// </summary>
    bool WorstCase { get; set; }

    /// <summary>
    /// Occurs when settings changed.
    /// </summary>
    event EventHandler SettingsChanged;

    /// <summary>
    /// Clears all system settings
    /// </summary>
    void ClearAll();

    /// <summary>
    /// Gets the belgium custom settings.
    /// </summary>
    /// <returns><see cref="CustomSettingsBE"/> for Belgium  variant</returns>
    CustomSettingsBE? GetBelgiumCustomSettings();

    /// <summary>
    /// Gets the extranet version information.
    /// </summary>
    /// <param name="extTime">The ext time.</param>
    /// <param name="extDbVersion">The ext database vesion.</param>
    /// <param name="extSwVersion">The ext software version.</param>
    void GetExtranetVersionInfo(ref DateTime extTime, ref string extDbVersion, ref string extSwVersion);

    /// <summary>
    /// Initializes the application settings.
    /// load stored settings if they exist, else initialise with default settings.
    /// </summary>
    /// <returns><see cref="Task" /></returns>
    Task InitializeAppSettings(bool isFirstInitialisation = false);

    /// <summary>
    /// Loads the settings.
    /// </summary>
    void LoadSettings();

    /// <summary>
    /// Resets the application settings.
    /// </summary>
    Task ResetAppSettings();

    /// <summary>
    /// Resets the extranet version information.
    /// </summary>
    void ResetExtranetVersionInfo();

    /// <summary>
    /// Restores the application settings.
    /// </summary>
    void RestoreAppSettings();

    /// <summary>
    /// Retrieves the custom settings.
    /// </summary>
    /// <param name="country">The country.</param>
    /// <returns><see cref="String" /></returns>
    string? RetrieveCustomSettings(QUALARACountry country);

    /// <summary>
    /// Saves the custom settings.
    /// </summary>
    /// <param name="country">The qualara country.</param>
    /// <param name="customSettings">The custom settings JSON converted string.</param>
    void SaveCustomSettings(QUALARACountry country, string customSettings);

    /// <summary>
    /// Saves the extranet version information.
    /// </summary>
    /// <param name="softwareVersion">The software version.</param>
    /// <param name="dbVersion">The database version  - DataPacks.SupportedDataPackVersion.</param>
    void SaveExtranetVersionInfo(string softwareVersion, string dbVersion);

    /// <summary>
    /// Saves the last check for update date.
    /// </summary>
    void SaveLastCheckForUpdate();

    /// <summary>
    /// Saves the subscription status.
    /// </summary>
    void SaveSubscriptionStatus();

    /// <summary>
    /// Saves the system settings.
    /// </summary>
    void SaveSystemSettings();

    /// <summary>
    /// Sync the in-memory IsBackgroundUpdateInProgress with the persisted value from the
    /// MAUI Preferences store. Call this before reading IsBackgroundUpdateInProgress when
    /// a background service or reboot receiver has written to Preferences.
    /// </summary>
    void SyncIsBackgroundUpdateInProgress();

    /// <summary>
    /// Reads the persisted LastUpdateCheck from Preferences and updates the in-memory value.
    /// Must be called before reading LastUpdateCheck in headless contexts (e.g. background services)
    /// where shared-prefs keys differ from the MAUI Preferences keys used by the app.
    /// </summary>
    void SyncLastCheckForUpdate();

    /// <summary>
    /// Syncs the with azure.
    /// </summary>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns><see cref="Task" /></returns>
    Task<bool> SyncWithAzure(CancellationToken cancellationToken);
}
