/*
 * Manages the device's subscription licence against a remote subscription service: it builds an
 * activation object from a factory, then activates, renews, resets and refreshes the licence and
 * the stored version info through that object. Outgoing requests are assembled by
 * GenerateActivationInformation from the stored subscription info plus device, platform and
 * database details. The multi-step methods run as small state machines: a do/while loop walks
 * STATE upward from 1 and stops after the last step or at the first nonzero error code, which is
 * then logged and returned. The activation object and the RequireActivation flag are shared state
 * that most methods read or write. Most entry points check network availability and service
 * reachability before going online.
 */
using System.Collections.Specialized;
using System.Text;

using QUALARA.Fennozo.Resources.Mobile;
using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Mobile.App.Exceptions;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models;
using QUALARA.Mobile.App.Models.Enums;
using QUALARA.Mobile.App.Subscription;

using Microsoft.Extensions.Logging;
using QUALARA.Mobile.App.Subscription.Enums;
using QUALARA.Mobile.App.Extensions;

namespace QUALARA.Mobile.App.Services;
/// <summary>
/// Owns the current activation object and the RequireActivation flag, and raises
/// SubscriptionChanged after activations and renewals that succeed. Most members use QualaraActivation
/// directly, so InitialiseActivationObject (or a method that calls it) has to run first.
/// </summary>
public class SubscriptionService : ISubscriptionService
{
    private readonly ILogger _logger;

    private readonly ISystemSettings _systemSettings;

    private readonly IProxyInfoProvider _proxyInfoProvider;

    private readonly ILocalStorage _localStorage;

    private readonly IDeviceInfo _deviceInfo;

    private readonly INetworkStatus _networkStatus;

    private readonly IDatabase _database;

    private readonly IPreConfig _preConfig;

    private readonly IIdentificationCode _identificationCode;

    /// <summary>
    /// Set by InitialiseActivationObject, which IsLicenseValid, TryAutoLicenseRenewalAsync and
    /// GetQUALARAProduct also call lazily; the other members dereference it without a null check.
    /// </summary>
    public IActivation QualaraActivation { get; private set; }

    /// <summary>
    /// True when the device still needs activating. It is cleared after a successful
    /// ActivateDemoProduct or ActivateOnline, set either way by VerifyDeviceId from the
    /// ShouldActivate answer, and forced true by ResetOnline.
    /// </summary>
    public bool RequireActivation { get; private set; }

    /// <summary>
    /// Creates the activation object; InitialiseActivationObject is its only user.
    /// </summary>
    private readonly IActivationFactory _activationFactory;

    /// <summary>
    /// Raised through OnSubscriptionChanged with a null sender and null args, so handlers get no
    /// details and have to read the new state back from this service.
    /// </summary>
    public event EventHandler SubscriptionChanged;

    public SubscriptionService(
        ILogger<SubscriptionService> logger,
        ISystemSettings systemSettings,
        IProxyInfoProvider proxyInfoProvider,
        ILocalStorage localStorage,
        IDeviceInfo deviceInfo,
        INetworkStatus networkStatus,
        IDatabase database,
        IPreConfig preConfig,
        IIdentificationCode identificationCode,
        IActivationFactory activationFactory)
    {
        _logger = logger;
        _systemSettings = systemSettings;
        _proxyInfoProvider = proxyInfoProvider;
        _localStorage = localStorage;
        _deviceInfo = deviceInfo;
        _networkStatus = networkStatus;
        _database = database;
        _preConfig = preConfig;
        _identificationCode = identificationCode;
        _activationFactory = activationFactory;
    }

    /// <summary>
    /// Builds a new activation object on each call, with an XML store, the current proxy settings
    /// and the configured service base address, and makes it the current QualaraActivation. Callers
    /// that assign the returned value to QualaraActivation store the same instance again.
    /// </summary>
    public async Task<IActivation> InitialiseActivationObject()
    {
        // The store folder is set before LoadSubscriptionInfo because the load reads the
        // subscription from that folder. QualaraActivation is assigned before the load, so it is set
        // even if the load throws.
        IActivation activation = _activationFactory.Build(ActivationInformationStoreType.XML, _proxyInfoProvider.GetProxySettings(), _systemSettings.SubServiceBaseAddress);
        activation.StoreSettings.SetInfoSettings(_localStorage.GetCurrentLocalFolderPath());
        QualaraActivation = activation;
        await activation.LoadSubscriptionInfo();
        return activation;
    }

    /// <summary>
    /// Returns true only if a stored license code and an ID code can both be read, the ID code has
    /// the expected shape, and the service says no activation is needed for an ID code rebuilt from
    /// the license code. Any check that fails leaves the result false.
    /// </summary>
    public async Task<bool> IsLicenseValid()
    {
        bool validLicense = false;

        if (QualaraActivation == null)
        {
            // Initialize activation object if it does not exist
            QualaraActivation = await InitialiseActivationObject();
        }

        if (QualaraActivation != null)
        {
            StringResult stringResult = await QualaraActivation.GetLicenseCode();
            // An Error of 0 means success for StringResult; a blank code is handled the same as an
            // error.
            if (stringResult.Error == 0 && !string.IsNullOrWhiteSpace(stringResult.Result))
            {
                string currentLicenseCode = stringResult.Result;
                stringResult = await QualaraActivation.GetIdCode();
                
                if (stringResult.Error == 0 && !string.IsNullOrWhiteSpace(stringResult.Result) && !string.IsNullOrWhiteSpace(stringResult.Result))
                {
                    string currentDbId = stringResult.Result;
                    
                    // Only 29-character ID codes are checked, and the digit at index 21 selects
                    // the FPType used to rebuild the expected code. For example, a '2' there gives
                    // fpValue 2 and FPType 2, while a letter makes Char.GetNumericValue return -1
                    // and the license stays invalid.
                    if (currentDbId.Length == 29)
                    {
                        FPType fpType = FPType.UNKNOWN;
                        int fpValue = (int)fpType;
                        fpValue = (int)Char.GetNumericValue(currentDbId[21]);

                        if (fpValue > 0 && fpValue <= 2)
                        {
                            fpType = (FPType)fpValue;
                            
                            // The ID code is recomputed from the stored license code and the
                            // FPType read above, and this recomputed code, not the stored one, is
                            // what ShouldActivate receives.
                            string expectedDbId = _identificationCode.CreateIdCode(currentLicenseCode, fpType);

                            BoolResult booleanResult = (BoolResult)await QualaraActivation.ShouldActivate(expectedDbId);
                            if (booleanResult.Error == 0)
                            {
                                // A false answer from ShouldActivate means no activation is
                                // needed, which is what makes the license valid; an error from the
                                // call leaves it invalid.
                                validLicense = !booleanResult.Result;
                            }
                        }
                    }
                }
            }
        }

        return validLicense;
    }

    /// <summary>
    /// Sets RequireActivation by comparing the stored device ID with one computed from the license
    /// code using FPType.UNKNOWN. It does not initialise the activation object, so
    /// InitialiseActivationObject must already have run. With no subscription info at all,
    /// activation is required.
    /// </summary>
    public async Task VerifyDeviceId()
    {
        if (QualaraActivation.SubscriptionInfo != null)
        {
            string idCode = _identificationCode.CreateIdCode(QualaraActivation.SubscriptionInfo.LicenseCode, FPType.UNKNOWN);

            // Device Ids don't match, display warning
            if (QualaraActivation.SubscriptionInfo.DeviceID != idCode && QualaraActivation.SubscriptionInfo.EndDate > DateTime.Now &&
                QualaraActivation.SubscriptionInfo.AppMode == AppMode.APPMODE_QUALARA_FULL && QualaraActivation.SubscriptionInfo.RenewalCount > 0)
            {
                // Mismatch handling applies only to a full-mode subscription that has not yet
                // ended and has been renewed at least once. A single-seat license only gets an
                // alert on the main page, so this has to run where Application.Current.MainPage is
                // set.
                if (QualaraActivation.SubscriptionInfo.LicenseType == LicenseType.SINGLESEAT)
                {
                    _logger.LogInformation("VerifyDeviceId :: Device ID has been changed, reset current device");
                    await Application.Current.MainPage.DisplayAlert(ResourceMobile.AN_ERROR_OCCURRED, ResourceMobile.MESSAGE_STORED_DEVICE_ID_DOES_NOT_MATCH, ResourceMobile.OK);
                }
                else if (QualaraActivation.SubscriptionInfo.LicenseType == LicenseType.SITE)
                {
                    // A site license is re-activated online with its stored license code. A
                    // nonzero code from ActivateOnline is thrown as a QualaraException, which also
                    // skips the ShouldActivate check below.
                    int error = await ActivateOnline(QualaraActivation.SubscriptionInfo.LicenseCode);
                    if (error != 0)
                    {
                        throw new QualaraException(error);
                    }
                }
                else
                {
                    RequireActivation = true;
                }
            }

            // Check for required activation
            BoolResult boolRet = (BoolResult)await QualaraActivation.ShouldActivate(idCode);
            // An error from ShouldActivate is treated as requiring activation, so the flag is
            // never taken from a failed call.
            if (boolRet.Error != 0)
            {
                _logger.LogError(
                    $"QUALARAFunctions.LoadData shouldActivate check returned error: {boolRet.Error}. Reset error and set Require Activatio set to TRUE");
                
                RequireActivation = true;
            }
            else
            {
                // Without an error, the service's answer sets the flag directly.
                RequireActivation = boolRet.Result;
            }
        }
        else
        {
            RequireActivation = true;
        }
    }

    /// <summary>
    /// Runs only when the device is online and the service is reachable. When ActiveExtranetStatus
    /// returns true, client info is pushed through UpdateFennozoExtranet, and a fresh online
    /// activation follows if the service has no entry for the device. When it returns false, the
    /// device is activated online directly. The method returns nothing to its caller.
    /// </summary>
    public async Task CheckAndUpdateExtranetStatus()
    {
        if (_networkStatus.CurrentInternetAvailability != InternetAvailability.UNAVAILABLE && await QualaraActivation.IsSubscriptionServiceReachable())
        {
            // Passing the stored DeviceID makes GenerateActivationInformation keep it instead of
            // computing one from the license code, unless the stored ID is blank.
            ActivationInformation ai = GenerateActivationInformation(
                QualaraActivation.SubscriptionInfo.LicenseCode,
                QualaraActivation.SubscriptionInfo.Product,
                QualaraActivation.SubscriptionInfo.EndDate,
                QualaraActivation.SubscriptionInfo.BuildType,
                QualaraActivation.SubscriptionInfo.DeviceID);

            bool updateNeeded = await QualaraActivation.ActiveExtranetStatus(ai);
            var licenseType = QualaraActivation.SubscriptionInfo.LicenseType;
            if (updateNeeded)
            {
                int updateStatus = await UpdateFennozoExtranet();
                // NO_ENTRY_FOUND_FOR_DEVICE is the only update result that triggers re-activation;
                // other codes are left as they are.
                if ((int)SubscriptionServiceError.NO_ENTRY_FOUND_FOR_DEVICE == updateStatus)
                {
                    updateStatus = await ActivateOnline(QualaraActivation.SubscriptionInfo.LicenseCode);
                }
            }
            else
            {
                await ActivateOnline(QualaraActivation.SubscriptionInfo.LicenseCode);
            }
        }
    }

    /// <summary>
    /// Pushes the software and database versions to the extranet only when either one differs from
    /// the pair last saved by UpdateFennozoExtranet. When both match, it returns 0 without any
    /// network call.
    /// </summary>
    public async Task<int> UpdateExtranetInfoIfOutdated(IProgress<ProgressStatus> progressStatus = null, bool timeRestriction = true)
    {
        int ret = 0;
        DateTime lastRun = DateTime.MinValue;
        string lastVersion = string.Empty;
        string lastDatabaseVersion = string.Empty;
        _systemSettings.GetExtranetVersionInfo(ref lastRun, ref lastDatabaseVersion, ref lastVersion);

        if (_database.DBVersion == lastDatabaseVersion && _deviceInfo.GetSoftwareVersion() == lastVersion)
        {
            return ret;
        }

        _logger.LogInformation("Updating software and database version in Fennozo Extranet");
        ret = await UpdateFennozoExtranet();

        if (ret != 0)
        {
            _logger.LogErrorCode("CheckExtranetVersions", ret);
        }

        return ret;
    }

    /// <summary>
    /// Runs two steps. Step 1 sends client info via UpdateOnline when the device is online and the
    /// service is reachable. Step 2 saves the current software and database versions as the last
    /// reported ones. Setting STATE to NUM_STATES in step 1 lets STATE++ push it past the bound:
    /// STATE becomes 2, then 3, and the loop ends, so when offline the save is skipped and 0 is
    /// returned. A nonzero UpdateOnline result also stops the loop before the save, so versions are
    /// recorded only after a successful update.
    /// </summary>
    public async Task<int> UpdateFennozoExtranet()
    {
        int STATE = 1;
        int error = 0;
        int NUM_STATES = 2;
        do
        {
            switch (STATE)
            {
                case 1:
                    if (_networkStatus.CurrentInternetAvailability != InternetAvailability.UNAVAILABLE)
                    {
                        if (await QualaraActivation.IsSubscriptionServiceReachable())
                        {
                            error = await UpdateOnline();
                        }
                        else
                        {
                            STATE = NUM_STATES;
                        }
                    }
                    else
                    {
                        STATE = NUM_STATES;
                    }

                    break;
                case 2:
                    try
                    {
                        // A failed save becomes ERROR_CHECK_EXTRANET_VERSIONS instead of
                        // propagating.
                        _systemSettings.SaveExtranetVersionInfo(_deviceInfo.GetSoftwareVersion(), _database.DBVersion);
                    }
                    catch (Exception e)
                    {
                        error = (int)ErrorCodeQUALARA.ERROR_CHECK_EXTRANET_VERSIONS;
                        _logger.LogException(e, error);
                    }

                    break;
            }

            // Advancing after every case is what drives the machine; the loop ends once STATE
            // exceeds NUM_STATES or error is nonzero.
            STATE++;
        } while (STATE <= NUM_STATES && error == 0);

        if (error != 0)
        {
            _logger.LogErrorCode("UpdateFennozoExtranet", error);
        }

        return error;
    }

    /// <summary>
    /// Activates a demo product through Activate with a fixed license code, an end date of
    /// DateTime.MaxValue and a regular build type. A nonzero result is thrown as a
    /// QualaraException; on success the device no longer requires activation and listeners are
    /// notified.
    /// </summary>
    public async Task ActivateDemoProduct(QUALARAProduct qualaraProduct)
    {
        ActivationInformation ai = GenerateActivationInformation("99999954", qualaraProduct, DateTime.MaxValue, QUALARABuildType.REGULAR);

        int error = await QualaraActivation.Activate(ai);
        if (error != 0)
        {
            throw new QualaraException(error);
        }
        else
        {
            RequireActivation = false;
            OnSubscriptionChanged();
        }
    }

    /// <summary>
    /// Activates the license code online and, when the service reports an already-registered error
    /// code, retries as a renewal. On success it clears RequireActivation and raises
    /// SubscriptionChanged. For a site license with PreConfig it then fetches the configuration and
    /// raises SubscriptionChanged a second time if that also succeeds. A failing activation or
    /// renewal is returned at once, skipping the PreConfig step and the error log below.
    /// </summary>
    public async Task<int> ActivateOnline(string licenseCode, QUALARAProduct product = default, IProgress<ProgressStatus> progressStatus = null)
    {

        _logger.LogTrace("Executing ActivateOnline");

        // The extranet timestamp is set before the call, whether or not activation succeeds.
        _systemSettings.ExtranetUpdateTimestamp = DateTime.Now;
        QUALARABuildType buildType = QUALARABuildType.REGULAR;
        // The request carries an end date of DateTime.MinValue and the product argument, which is
        // default unless given. The device ID is computed from licenseCode because none is passed.
        ActivationInformation ai = GenerateActivationInformation(licenseCode, product, DateTime.MinValue, buildType);

        _logger.LogInformation($"{nameof(ActivateOnline)} :: Calling {nameof(QualaraActivation.Activate)} with {nameof(licenseCode)}: {licenseCode}, {nameof(buildType)}: {buildType}");
        int returnValue = await QualaraActivation.Activate(ai);

        // Codes from DEVICE_IS_REGISTERED to DEVICE_IS_NOT_A_BASE_STATION inclusive lead to
        // marking the subscription as a site license and renewing it with the same request. The
        // test is a numeric range, so it depends on the order of the SubscriptionServiceError
        // values. For example, DEVICE_IS_REGISTERED itself triggers Renew, while a code outside
        // the range is returned unchanged.
        if (returnValue != 0 && ((int)SubscriptionServiceError.DEVICE_IS_REGISTERED <= returnValue && (int)SubscriptionServiceError.DEVICE_IS_NOT_A_BASE_STATION >= returnValue))
        {
            _logger.LogInformation("ActivateOnline :: Tried to activate but was already registered, retry with renewal instead");
            QualaraActivation.SubscriptionInfo.LicenseType = LicenseType.SITE;
            returnValue = await QualaraActivation.Renew(ai);
        }

        if (returnValue != 0)
        {
            return returnValue;
        }
        RequireActivation = false;
        OnSubscriptionChanged();

        _logger.LogInformation("ActivateOnline :: Checking if license has PreConfig");
        // PreConfig is fetched only for site licenses that report having one; other licenses go
        // straight to the final log with returnValue still 0.
        if (QualaraActivation.SubscriptionInfo.LicenseType == LicenseType.SITE && QualaraActivation.SubscriptionInfo.HasPreConfig)
        {
            _logger.LogInformation("ActivateOnline :: License has PreConfig, fetch/update config");
            returnValue = await _preConfig.CheckAndUpdatePreConfig(QualaraActivation.SubscriptionInfo, progressStatus, true);

            // A ConfigVersion still equal to 0.0 after the fetch is treated as the required config
            // not having been fetched, even when CheckAndUpdatePreConfig returned 0.
            if (_systemSettings.ConfigVersion == new Version("0.0"))
            {
                returnValue = (int)ErrorCodeQUALARA.UNABLE_TO_FETCH_REQUIRED_CONFIG;
            }
        }

        if (returnValue != 0)
        {
            _logger.LogErrorCode("ActivateOnline", returnValue);
        }
        else
        {
            _logger.LogInformation("ActivateOnline :: Calling OnSubscriptionChanged");
            OnSubscriptionChanged();
        }

        return returnValue;
    }

    /// <summary>
    /// Builds the request sent to the subscription service. A blank deviceID argument is replaced
    /// by an ID computed from the license code with FPType.UNKNOWN, so only callers that pass the
    /// stored DeviceID keep it. A blank database version is sent as N/A.
    /// </summary>
    public ActivationInformation GenerateActivationInformation(string licenseCode, QUALARAProduct qualaraProduct, DateTime endDateOfSubscription, QUALARABuildType buildType, string deviceID = "")
    {
        String deviceId = "";

        if (string.IsNullOrWhiteSpace(deviceID))
        {
            deviceId = _identificationCode.CreateIdCode(licenseCode, FPType.UNKNOWN);
        }
        else
        {
            deviceId = deviceID;
        }

        DeviceProperties deviceInfo = _deviceInfo.GetDeviceInfo();

        PlatformOS platform = PlatformOS.UNKNOWN;
        // The three Windows platforms collapse into WINDOWS_NEWER, Android and iOS map one to one,
        // and any other XPlatform leaves the platform as UNKNOWN.
        switch (deviceInfo.Platform)
        {
            case XPlatform.WINDOWS_UWP:
            case XPlatform.WINDOWS_81:
            case XPlatform.WINDOWS_PHONE_81:
                platform = PlatformOS.WINDOWS_NEWER;
                break;
            case XPlatform.ANDROID:
                platform = PlatformOS.ANDROID;
                break;
            case XPlatform.IOS:
                platform = PlatformOS.IOS;
                break;
        }

        ActivationInformation ai = new ActivationInformation()
        {
            IDCode = deviceId,
            EndDate = endDateOfSubscription,
            LicenseCode = licenseCode,
            Product = qualaraProduct,
            BuildType = buildType,
            ComputerName = deviceInfo.DeviceName,
            SoftwareVersion = deviceInfo.SoftwareVersion,
            DatabaseVersion = string.IsNullOrWhiteSpace(_database.DBVersion) ? "N/A" : _database.DBVersion,
            Platform = platform,
            DeviceType = QUALARAFunctions.XDeviceTypeToDeviceType(deviceInfo.DeviceType),
            ModelName = deviceInfo.Model
        };

        return ai;
    }

    /// <summary>
    /// Will try to renew the license related to device id, online. The consequence to a successful online
    /// renewal is that the EndDate will be extended (not meant for situations where a "site license"
    /// is to be renewed, since these are not tied to a device) 
    /// </summary>
    /// <returns> 0 if success. Otherwise a Fennozo code is returned </returns>
    public async Task<int> RenewSingleSeatOnlineAsync()
    {
        // Runs three steps. It builds the request from the stored license code, product, end date
        // and build type, with the device ID recomputed. It then calls Renew, and it raises
        // SubscriptionChanged only if Renew returned 0. Unlike RenewOnline, it makes no recovery
        // attempt when renewal fails.
        _logger.LogTrace("Executing RenewSingleSeatOnlineAsync");

        ActivationInformation ai = null;
        int STATE = 1;
        int error = 0;
        int NUM_STATES = 3;
        do
        {
            switch (STATE)
            {
                case 1:
                    // The extranet timestamp is updated before renewing, even if the renewal later
                    // fails.
                    _systemSettings.ExtranetUpdateTimestamp = DateTime.Now;
                    _logger.LogInformation(
                        $"{nameof(RenewSingleSeatOnlineAsync)} :: Generating ActivationInfo with LicenseCode: {QualaraActivation.SubscriptionInfo.LicenseCode}, " +
                        $"Product: {QualaraActivation.SubscriptionInfo.Product}, " +
                        $"EndDate: {QualaraActivation.SubscriptionInfo.EndDate}, " +
                        $"Buildtype: {QualaraActivation.SubscriptionInfo.BuildType}");
                    
                    ai = GenerateActivationInformation(
                        QualaraActivation.SubscriptionInfo.LicenseCode,
                        QualaraActivation.SubscriptionInfo.Product,
                        QualaraActivation.SubscriptionInfo.EndDate,
                        QualaraActivation.SubscriptionInfo.BuildType);

                    break;

                case 2:
                    _logger.LogInformation("RenewSingleSeatOnlineAsync :: Trying online renewal");
                    error = await QualaraActivation.Renew(ai);
                    break;
                case 3:
                    _logger.LogInformation("RenewSingleSeatOnlineAsync :: Trigger OnSubscriptionChanged event");
                    OnSubscriptionChanged();
                    break;
            }

            STATE++;
        } while (STATE <= NUM_STATES && error == 0);

        if (error != 0)
        {
            _logger.LogErrorCode("RenewSingleSeatOnlineAsync", error);
        }

        return error;
    }

    /// <summary>
    /// Renews the stored subscription online in the same three steps as RenewSingleSeatOnlineAsync,
    /// plus one recovery path: when Renew fails with RENEW_FAILED_NO_MATCH_FOUND, the request is
    /// re-sent as an activation. SubscriptionChanged is raised only when the final code is 0.
    /// TryAutoLicenseRenewalAsync uses it for site licenses, and ProcessActivationByUri uses it for
    /// the renew action.
    /// </summary>
    public async Task<int> RenewOnline()
    {
        _logger.LogTrace("Executing RenewOnline");
        ActivationInformation ai = null;
        int STATE = 1;
        int error = 0;
        int NUM_STATES = 3;
        do
        {
            switch (STATE)
            {
                case 1:
                    _logger.LogInformation(
                        $"{nameof(RenewOnline)} :: Generating ActivationInfo with LicenseCode: {QualaraActivation.SubscriptionInfo.LicenseCode}, " +
                        $"Product: {QualaraActivation.SubscriptionInfo.Product}, " +
                        $"EndDate: {QualaraActivation.SubscriptionInfo.EndDate}, " +
                        $"Buildtype: {QualaraActivation.SubscriptionInfo.BuildType}");
                    _systemSettings.ExtranetUpdateTimestamp = DateTime.Now;
                    ai = GenerateActivationInformation(
                        QualaraActivation.SubscriptionInfo.LicenseCode,
                        QualaraActivation.SubscriptionInfo.Product,
                        QualaraActivation.SubscriptionInfo.EndDate,
                        QualaraActivation.SubscriptionInfo.BuildType);

                    break;
                case 2:
                    _logger.LogInformation("RenewOnline :: License activated online, try online renewal");
                    error = await QualaraActivation.Renew(ai);

                    // Only subscription-service errors get a recovery attempt. Any other nonzero
                    // code ends the loop as it is, and subscription-service errors other than
                    // RENEW_FAILED_NO_MATCH_FOUND are only logged.
                    if (error != 0 && QualaraActivation.IsSubscriptionServiceError(error))
                    {
                        _logger.LogInformation($"{nameof(RenewOnline)} :: Subscription service error {error} occured during renewal/activate process, trying to recover");

                        // Something went wrong due to the license possibly beeing considered inactive.
                        if (error == (int)SubscriptionServiceError.RENEW_FAILED_NO_MATCH_FOUND)
                        {
                            // A default product and an end date of DateTime.MinValue make this
                            // request match what ActivateOnline sends for a new activation.
                            ai.Product = default;
                            ai.EndDate = DateTime.MinValue;
                            error = await QualaraActivation.Activate(ai); // Reactivate the license
                        }

                        if (error == 0)
                        {
                            _logger.LogInformation($"RenewOnline :: Succesfully recovered from subscription service error");
                        }
                        else
                        {
                            _logger.LogInformation($"{nameof(RenewOnline)} :: Failed to recover from subscription service. New errorcode: {error}");
                        }
                    }
                    break;
                case 3:
                    _logger.LogInformation("RenewOnline :: Trigger OnSubscriptionChanged event");
                    OnSubscriptionChanged();
                    break;
            }

            STATE++;
        } while (STATE <= NUM_STATES && error == 0);

        if (error != 0)
        {
            _logger.LogErrorCode("RenewOnline", error);
        }

        return error;
    }

    /// <summary>
    /// Raises SubscriptionChanged; with no handlers attached, the null-conditional invoke does
    /// nothing.
    /// </summary>
    public void OnSubscriptionChanged()
    {
        SubscriptionChanged?.Invoke(null, null);
    }

    /// <summary>
    /// Will try to reset the license online using SubscriptionService. If resetting in 
    /// the online fails, the license will be attempted reset offline on the local datastore.
    /// </summary>
    /// <returns>int - 0 if success, otherwise a Fennozo errorcode</returns>
    public async Task<int> ResetOnline()
    {
        // Runs five steps and stops at the first error. It builds the request from stored info,
        // resets on the service, and reloads the local subscription info. It then re-initialises
        // the database with activation required, and finally resets app settings and deletes the
        // PreConfig source file. Because the loop stops on error, a failed service reset leaves
        // local settings, the database and the PreConfig file untouched.
        _logger.LogTrace("Executing ResetOnline");
        ActivationInformation ai = null;
        int STATE = 1;
        int error = 0;
        int NUM_STATES = 5;
        do
        {
            switch (STATE)
            {
                case 1:
                    _logger.LogInformation(
                        $"{nameof(ResetOnline)} :: Generating ActivationInfo with LicenseCode: {QualaraActivation.SubscriptionInfo.LicenseCode}, " +
                        $"Product: {QualaraActivation.SubscriptionInfo.Product}, " +
                        $"EndDate: {QualaraActivation.SubscriptionInfo.EndDate}, " +
                        $"Buildtype: {QualaraActivation.SubscriptionInfo.BuildType}");
                    _systemSettings.ExtranetUpdateTimestamp = DateTime.Now;
                    ai = GenerateActivationInformation(
                        QualaraActivation.SubscriptionInfo.LicenseCode,
                        QualaraActivation.SubscriptionInfo.Product,
                        QualaraActivation.SubscriptionInfo.EndDate,
                        QualaraActivation.SubscriptionInfo.BuildType);
                    break;
                case 2:
                    _logger.LogInformation("ResetOnline :: Trying online reset");
                    error = await QualaraActivation.Reset(ai);
                    
                    if (error != 0 && QualaraActivation.IsSubscriptionServiceError(error))
                    {
                        _logger.LogInformation($"{nameof(ResetOnline)} :: Online reset failed with subscriptionservice error: {error}");
                        
                        // Only NOT_A_BASE_STATION and NO_ENTRY_FOUND_FOR_DEVICE lead to a second
                        // Reset call; other service errors end the reset here.
                        if (error == (int)SubscriptionServiceError.NOT_A_BASE_STATION || error == (int)SubscriptionServiceError.NO_ENTRY_FOUND_FOR_DEVICE)
                        {
                            _logger.LogInformation("ResetOnline :: Subscriptionservice error suggests that device is not in extranet, reset offline");
                            error = await QualaraActivation.Reset(ai);
                        }
                    }
                    break;
                case 3:
                    _logger.LogInformation("ResetOnline :: Resetting local license state");
                    _systemSettings.ResetExtranetVersionInfo();
                    try
                    {
                        // Only a QualaraException from the reload is turned into an error code;
                        // any other exception leaves the method.
                        await QualaraActivation.LoadSubscriptionInfo();
                    }
                    catch (QualaraException e)
                    {
                        error = e.ErrorCode;
                    }
                    break;
                case 4:
                    _logger.LogInformation("ResetOnline :: Checking local data");
                    // RequireActivation is set before Init because its value is passed in, so the
                    // database is initialised for a device that must activate again.
                    RequireActivation = true;
                    await _database.Init(QualaraActivation.SubscriptionInfo.AppMode, RequireActivation);
                    break;
                case 5:
                    // This step runs only after every earlier step succeeded, so app settings and
                    // the PreConfig file survive any failed step.
                    await _systemSettings.ResetAppSettings();
                    _preConfig.DeletePreConfigSourceFile();
                    break;
            }

            STATE++;
        } while (STATE <= NUM_STATES && error == 0);

        if (error != 0)
        {
            _logger.LogErrorCode("ResetOnline", error);
        }
        else
        {
            _logger.LogInformation("ResetOnline :: License succesfully reset");

        }

        return error;
    }

    /// <summary>
    /// Sets WorstCase from the subscription's product: true for the four listed products and false
    /// for any other. SubscriptionInfo must be loaded, because the lambda dereferences it.
    /// </summary>
    public void SetQualaraEditionSpecificSettings()
    {
        List<QUALARAProduct> worstcaseProducts = new List<QUALARAProduct>() 
        {QUALARAProduct.US, QUALARAProduct.US_SLS, QUALARAProduct.US_SLS_GDMO, QUALARAProduct.US_SLS_IGES };

        if (worstcaseProducts.Any(x => QualaraActivation.SubscriptionInfo.Product == x))
            _systemSettings.WorstCase = true;
        else
            _systemSettings.WorstCase = false;
    }

    /// <summary>
    /// Sends current client details to the service in two steps. It builds the request from the
    /// stored subscription, with the device ID recomputed from the license code, and then calls
    /// UpdateClientInfo. It returns 0 or UpdateClientInfo's error code, and logs any nonzero code.
    /// </summary>
    public async Task<int> UpdateOnline()
    {
        ActivationInformation ai = null;
        int STATE = 1;
        int error = 0;
        int NUM_STATES = 2;
        do
        {
            switch (STATE)
            {
                case 1:
                    // The extranet timestamp is updated on every attempt, before the service call.
                    _systemSettings.ExtranetUpdateTimestamp = DateTime.Now;
                    ai = GenerateActivationInformation(
                        QualaraActivation.SubscriptionInfo.LicenseCode,
                        QualaraActivation.SubscriptionInfo.Product,
                        QualaraActivation.SubscriptionInfo.EndDate,
                        QualaraActivation.SubscriptionInfo.BuildType);

                    break;
                case 2:
                    error = await QualaraActivation.UpdateClientInfo(ai);
                    if (error != 0)
                    {
                        QualaraActivation.IsSubscriptionServiceError(error);
                    }
                    break;
            }

            STATE++;
        } while (STATE <= NUM_STATES && error == 0);

        if (error != 0)
        {
            _logger.LogErrorCode("UpdateOnline", error);
        }

        return error;
    }

    /// <summary>
    /// Handles an activation link whose query string carries action, license_code, organisation and
    /// an optional force value. Step 1 reads the parameters, step 2 checks and normalises the
    /// license code, and step 3 runs activate, renew or reset. A missing or wrongly sized license
    /// code ends the loop early with 0, and an unknown action does nothing, so both report success.
    /// </summary>
    public async Task<int> ProcessActivationByUri(NameValueCollection queryDictionary)
    {
        string licenseCode = string.Empty;
        string orgName = string.Empty;
        string action = string.Empty;
        string id_code = string.Empty;
        bool force_activate = false;
        int STATE = 1;
        int error = 0;
        int NUM_STATES = 3;
        do
        {
            switch (STATE)
            {
                case 1:
                    if (queryDictionary.Count > 0)
                    {
                        // NameValueCollection returns null for absent keys, so action, licenseCode
                        // and orgName may be null here; the later checks and the switch handle
                        // null without throwing.
                        action = queryDictionary["action"];
                        licenseCode = queryDictionary["license_code"];
                        orgName = queryDictionary["organisation"];
                        if (!string.IsNullOrWhiteSpace(queryDictionary["force"]))
                        {
                            // Convert.ToBoolean accepts only true or false, in any casing and with
                            // surrounding whitespace; any other value throws a FormatException out
                            // of this method.
                            force_activate = Convert.ToBoolean(queryDictionary["force"]);
                        }
                    }
                    break;
                case 2:
                    // Check if license code is parsable
                    if (string.IsNullOrWhiteSpace(licenseCode))
                    {
                        // Dead end
                        STATE = NUM_STATES;
                        // STATE becomes NUM_STATES here and 4 after STATE++, so step 3 never runs
                        // and 0 is returned.
                        break;
                    }

                    // A 25- or 29-character value is kept as id_code. Without an organisation, the
                    // license code is extracted from that value; with one, the value itself is
                    // used as the license code.
                    if (licenseCode.Length == 25 || licenseCode.Length == 29)
                    {
                        // Attempt to extract license code from ID
                        id_code = licenseCode;
                        if (string.IsNullOrWhiteSpace(orgName))
                        {
                            licenseCode = _identificationCode.ExtractLicenseCodeFromID(id_code);
                        }
                        else if (licenseCode.Length == 25)
                        {
                            StringBuilder sb = new StringBuilder();
                            sb.Append(licenseCode.Substring(0, 5));
                            sb.Append(licenseCode.Substring(5, 5));
                            sb.Append(licenseCode.Substring(10, 5));
                            sb.Append(licenseCode.Substring(15, 5));
                            sb.Append(licenseCode.Substring(20, 5));
                            licenseCode = sb.ToString();
                        }
                    }
                    else if (licenseCode.Length != 8)
                    {
                        // Dead end on invalid length
                        // Test code is 8
                        // Release is 25
                        // Fingerprint is 25+4 = 29
                        STATE = NUM_STATES;
                        // Any length other than 8, 25 or 29 ends the same way; for example, a
                        // 10-character code never reaches step 3 and the method returns 0.
                        break;
                    }
                    break;
                case 3:
                    switch (action)
                    {
                        case "activate":
                            // Activation needs a license code the activation object accepts,
                            // subscription info that is loaded and not already in full mode, a
                            // network connection and a reachable service. If any of these is
                            // missing, nothing happens and error stays 0.
                            if (QualaraActivation.ValidLicenseCode(licenseCode))
                            {
                                if (QualaraActivation.SubscriptionInfo != null && QualaraActivation.SubscriptionInfo.AppMode != AppMode.APPMODE_QUALARA_FULL)
                                {
                                    if (_networkStatus.CurrentInternetAvailability != InternetAvailability.UNAVAILABLE && await QualaraActivation.IsSubscriptionServiceReachable())
                                    {
                                        error = await ActivateOnline(licenseCode);
                                    }
                                }
                            }
                            break;
                        case "renew":
                            // Renew, and reset below, are acted on only for a full-mode
                            // subscription and only when the service can be reached.
                            if (QualaraActivation.SubscriptionInfo != null && QualaraActivation.SubscriptionInfo.AppMode == AppMode.APPMODE_QUALARA_FULL)
                            {
                                if (_networkStatus.CurrentInternetAvailability != InternetAvailability.UNAVAILABLE && await QualaraActivation.IsSubscriptionServiceReachable())
                                {
                                    error = await RenewOnline();
                                }
                            }
                            break;
                        case "reset":
                            if (QualaraActivation.SubscriptionInfo != null && QualaraActivation.SubscriptionInfo.AppMode == AppMode.APPMODE_QUALARA_FULL)
                            {
                                if (_networkStatus.CurrentInternetAvailability != InternetAvailability.UNAVAILABLE && await QualaraActivation.IsSubscriptionServiceReachable())
                                {
                                    error = await ResetOnline();
                                }
                            }
                            break;
                    }
                    break;
            }
            STATE++;
        } while (STATE <= NUM_STATES && error == 0);

        if (error != 0)
        {
            _logger.LogErrorCode("processActivationByUri", error);
        }

        return error;
    }

    /// <summary>
    /// Tries to perform automatic renewal of the subscription.
    /// </summary>
    /// <returns> Fennozo errorcode upon failure. 0 if succesful </returns>
    public async Task<int> TryAutoLicenseRenewalAsync(IProgress<ProgressStatus> progressStatus = null)
    {
        // Makes sure the activation object and subscription info exist, then renews only if
        // ShouldTryAutoLicenseRenewalAsync agrees. It picks single-seat or site renewal by license
        // type and records the check time after a success. Any exception in these steps becomes
        // ERROR_AUTO_REN_LIC_FAILED instead of propagating. A license type other than SINGLESEAT
        // or SITE runs no renewal but still saves the check time.
        _logger.LogInformation("Executing TryAutoLicenseRenewalAsync");
        int error = 0;

        try
        {
            if (QualaraActivation == null)
            {
                // Initialize activation object if it does not exist
                _logger.LogInformation($"{nameof(TryAutoLicenseRenewalAsync)} :: Initializing Activation Object");
                QualaraActivation = await InitialiseActivationObject();
            }

            // InitialiseActivationObject already loads the subscription, so this branch runs when
            // an existing object has no subscription info, or when a load finished without setting
            // it.
            if (QualaraActivation.SubscriptionInfo == null)
            {
                _logger.LogInformation($"{nameof(TryAutoLicenseRenewalAsync)} :: Loading subscription info");
                try
                {
                    await QualaraActivation.LoadSubscriptionInfo();
                }
                catch (QualaraException e)
                {
                    error = e.ErrorCode;
                }

                if (error != 0)
                {
                    _logger.LogError($"{nameof(TryAutoLicenseRenewalAsync)}: {nameof(QualaraActivation.LoadSubscriptionInfo)} returned errorcode: {error}. Skipping auto-renewal");
                    // Returns directly, so the error already logged above is not logged again at
                    // the end.
                    return error;
                }
            }

            // Check if the conditions are right for auto-renewal
            if (await ShouldTryAutoLicenseRenewalAsync())
            {
                _logger.LogInformation($"{nameof(TryAutoLicenseRenewalAsync)} :: Conditions met for auto renewal");

                if (QualaraActivation.SubscriptionInfo.LicenseType == LicenseType.SINGLESEAT)
                {
                    error = await RenewSingleSeatOnlineAsync();
                }
                else if (QualaraActivation.SubscriptionInfo.LicenseType == LicenseType.SITE)
                {
                    error = await RenewOnline();
                }

                if (error == 0) //success
                {
                    // Save last check time
                    error = SaveSubscriptionRenewalStatus(DateTime.Now);
                }
            }
        }
        catch (Exception e)
        {
            error = (int)ErrorCodeQUALARA.ERROR_AUTO_REN_LIC_FAILED;
            _logger.LogException(e, error);
        }

        if (error != 0)
        {
            _logger.LogErrorCode("TryAutoLicenseRenewalAsync", error);
        }

        _logger.LogInformation("Finishing TryAutoLicenseRenewalAsync");
        return error;
    }

    /// <summary>
    /// Records a successful renewal: site licenses are marked SITE_LICENCE_RENEWED_ONLINE, then the
    /// check time is set and persisted. A failed save returns ERROR_SAVE_SUB_CHECK_TIME, although
    /// the in-memory values have already changed.
    /// </summary>
    int SaveSubscriptionRenewalStatus(DateTime subscriptionCheckTime)
    {
        _logger.LogTrace("Executing SaveSubscriptionRenewalStatus");
        int error = 0;

        if (QualaraActivation.SubscriptionInfo.LicenseType == LicenseType.SITE)
        {
            _systemSettings.SLC_Status = SiteLicenseStatus.SITE_LICENCE_RENEWED_ONLINE;
        }

        _systemSettings.LastSubscriptionCheck = subscriptionCheckTime;

        try
        {
            _systemSettings.SaveSubscriptionStatus();
        }
        catch (Exception e)
        {
            error = (int)ErrorCodeQUALARA.ERROR_SAVE_SUB_CHECK_TIME;
            _logger.LogException(e, error);
        }

        return error;
    }

    /// <summary>
    /// Checks the conditions in order and skips the later checks once one fails: a full license, a
    /// status other than ACTIVE, a last check at least an hour ago, and a reachable service. The
    /// network probe comes last, so for example a full license whose status is ACTIVE returns false
    /// without any network call.
    /// </summary>
    async Task<bool> ShouldTryAutoLicenseRenewalAsync()
    {
        bool ret;
        bool isEligibleForRenewal = IsFullLicense();
        if (isEligibleForRenewal)
        {
            isEligibleForRenewal = await IsLicenseExpiringAsync();
        }

        if (isEligibleForRenewal)
        {
            isEligibleForRenewal = ShouldCheckSubscriptionExtranet();
        }

        if (isEligibleForRenewal)
        {
            isEligibleForRenewal = await IsSubscriptionServiceReachableAsync();
        }

        ret = isEligibleForRenewal;
        _logger.LogInformation($"{nameof(ShouldTryAutoLicenseRenewalAsync)} :: returning {ret}");

        return ret;
    }

    async Task<bool> IsSubscriptionServiceReachableAsync()
    {
        // An unavailable connection short-circuits before the activation object is asked to probe
        // the service.
        if (_networkStatus.CurrentInternetAvailability == InternetAvailability.UNAVAILABLE)
        {
            return false;
        }

        if (!await QualaraActivation.IsSubscriptionServiceReachable())
        {
            return false;
        }

        return true;
    }

    bool ShouldCheckSubscriptionExtranet()
    {
        // With the time now 11:00, a last check at 10:00 passes because the comparison is
        // inclusive, while a check at 10:30 does not.
        return _systemSettings.LastSubscriptionCheck <= DateTime.Now - new TimeSpan(1, 0, 0);//3600 seconds = 1 hour
    }

    bool IsFullLicense()
    {
        // Full app mode alone is not enough; an INVALID license type also rules out auto-renewal.
        return QualaraActivation.SubscriptionInfo.AppMode == AppMode.APPMODE_QUALARA_FULL && QualaraActivation.SubscriptionInfo.LicenseType != LicenseType.INVALID;
    }

    public async Task<LicenseValidity> GetLicenseValidityAsync()
    {
        // SubscriptionInfo must already be loaded; nothing here initialises or loads it.
        return await QualaraActivation.SubscriptionInfo.GetLicenseStatusAsync();
    }

    async Task<bool> IsLicenseExpiringAsync()
    {
        // Any status other than ACTIVE counts as expiring, whatever that status is.
        return await QualaraActivation.SubscriptionInfo.GetLicenseStatusAsync() != LicenseValidity.ACTIVE;
    }

    /// <summary>
    /// Reloads the subscription, then counts the days until 30 days after EndDate, truncated toward
    /// zero by the int cast. For example, an EndDate 10.5 days ago gives 19.5 days, returned as 19,
    /// and an EndDate 40 days ago gives -10.
    /// </summary>
    public async Task<int> GetGracePeriodDaysLeft()
    {
        await QualaraActivation.LoadSubscriptionInfo();
        var endDate = QualaraActivation.SubscriptionInfo.EndDate;
        var gracePeriodEnds = endDate.AddDays(30);
        var tspan = gracePeriodEnds - DateTime.Now;
        var daysLeft = tspan.TotalDays;

        return (int)daysLeft;
    }

    /// <summary>
    /// Returns the subscription's product, initialising the activation object and loading the
    /// subscription as needed. A QualaraException from the reload is logged instead of thrown.
    /// </summary>
    public async Task<QUALARAProduct> GetQUALARAProduct()
    {
        int error = 0;
        if (QualaraActivation == null)
        {
            // Initialize activation object if it does not exist
            _logger.LogInformation($"{nameof(GetQUALARAProduct)} :: Initializing Activation Object");
            QualaraActivation = await InitialiseActivationObject();
        }

        if (QualaraActivation.SubscriptionInfo == null)
        {
            _logger.LogInformation($"{nameof(GetQUALARAProduct)} :: Loading subscription info");
            try
            {
                await QualaraActivation.LoadSubscriptionInfo();
            }
            catch (QualaraException e)
            {
                error = e.ErrorCode;
            }

            if (error != 0)
            {
                _logger.LogError($"{nameof(GetQUALARAProduct)}: {nameof(QualaraActivation.LoadSubscriptionInfo)} returned errorcode: {error}. Skipping auto-renewal");
            }
        }
        // The null-conditional and the ?? operator return default(QUALARAProduct) when
        // subscription info is still missing after a failed load.
        var product = QualaraActivation.SubscriptionInfo?.Product ?? default(QUALARAProduct);
        return product;
    }
}
