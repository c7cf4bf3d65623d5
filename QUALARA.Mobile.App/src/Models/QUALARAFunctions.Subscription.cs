/*
 * Handles the app's licence lifecycle against the subscription service: activation, renewal,
 * reset, client-info updates and automatic renewal. It builds an ActivationInformation from the
 * current device and stored subscription data, then passes it to the shared QualaraActivation or
 * _activation object. The online operations are step loops that run numbered states in order and
 * stop at the first non-zero error code, which is logged and returned to the caller. Shared state
 * lives in SystemSettings.Instance (timestamps, version info, renewal status) and in static fields
 * such as SoftwareVersion and DBVersion. An error code of 0 means success throughout.
 */
using QUALARA.Fennozo.Globals.Enums;
using QUALARA.Fennozo.Resources.Mobile;
using QUALARA.Fennozo.Subscription;
using QUALARA.Fennozo.Subscription.Enums;
using QUALARA.Mobile.App.Data;
using QUALARA.Mobile.App.Data.Enums;
using QUALARA.Mobile.App.Data.Interfaces;
using QUALARA.Mobile.App.Interfaces;
using QUALARA.Mobile.App.Models.Enums;
using Xamarin.Forms;
using Microsoft.AppCenter.Analytics;
using System;
using QUALARA.Fennozo.Globals;
using System.Linq;
using System.Threading.Tasks;

namespace QUALARA.Mobile.App.Models
{
    public static partial class QUALARAFunctions
    {
        /// <summary>
        /// Translates the app's device-type enum into the subscription library's DeviceType;
        /// UNKNOWN and any value without its own case both map to DeviceType.UNKNOWN.
        /// </summary>
        public static QUALARA.Fennozo.Subscription.Enums.DeviceType XDeviceTypeToDeviceType(XDeviceType xDeviceType)
        {
            switch (xDeviceType)
            {
                case XDeviceType.TABLET:
                    return QUALARA.Fennozo.Subscription.Enums.DeviceType.TABLET;
                case XDeviceType.MOBILEPHONE:
                    return QUALARA.Fennozo.Subscription.Enums.DeviceType.MOBILEPHONE;
                case XDeviceType.DESKTOP:
                    return QUALARA.Fennozo.Subscription.Enums.DeviceType.DESKTOP;
                case XDeviceType.UNKNOWN:
                default:
                    return QUALARA.Fennozo.Subscription.Enums.DeviceType.UNKNOWN;
            }
        }

        /// <summary>
        /// Builds the payload sent to the subscription service by combining the caller's licence
        /// data with properties read from the current device. When deviceID is null, empty or
        /// whitespace, an ID code is derived from the licence code instead, so callers that do not
        /// pass a stored device ID get a generated one.
        /// </summary>
        public static ActivationInformation GenerateActivationInformation(string licenseCode, QUALARAProduct qualaraProduct, DateTime endDateOfSubscription,
            QUALARABuildType buildType, string deviceID = "")
        {
            string localActivateDeviceId = "";
            if (string.IsNullOrWhiteSpace(deviceID))
            {
                // FPType.UNKNOWN is passed for every generated code, so the result depends only on
                // the licence code and whatever CreateIdCode reads itself.
                localActivateDeviceId = IdentificationCode.CreateIdCode(licenseCode, FPType.UNKNOWN);
            }
            else
            {
                localActivateDeviceId = deviceID;
            }

            DeviceProperties deviceInfo = GetDeviceProperties();
            // Starts as UNKNOWN and stays so for any platform that the switch below does not name.
            PlatformOS platformOS = QUALARA.Fennozo.Subscription.Enums.PlatformOS.UNKNOWN;
            switch (deviceInfo.Platform)
            {
                // All three Windows variants report the same PlatformOS.WINDOWS value to the
                // service.
                case XPlatform.WINDOWS_UWP:
                case XPlatform.WINDOWS_81:
                case XPlatform.WINDOWS_PHONE_81:
                    platformOS = PlatformOS.WINDOWS;
                    break;
                case XPlatform.ANDROID:
                    platformOS = PlatformOS.ANDROID;
                    break;
                case XPlatform.IOS:
                    platformOS = PlatformOS.IOS;
                    break;
            }

            // An empty or whitespace DBVersion is sent as "N/A" rather than blank; the device name
            // goes into ComputerName.
            ActivationInformation ai = new ActivationInformation()
            {
                IDCode = localActivateDeviceId,
                EndDate = endDateOfSubscription,
                LicenseCode = licenseCode,
                Product = qualaraProduct,
                BuildType = buildType,
                ComputerName = deviceInfo.DeviceName,
                SoftwareVersion = deviceInfo.SoftwareVersion,
                DatabaseVersion = string.IsNullOrWhiteSpace(DBVersion) ? "N/A" : DBVersion,
                Platform = platformOS,
                DeviceType = QUALARAFunctions.XDeviceTypeToDeviceType(deviceInfo.DeviceType),
                ModelName = deviceInfo.Model
            };
            return ai;
        }

        /// <summary>
        /// Resolves the platform-specific IDeviceInfo implementation through Xamarin's
        /// DependencyService, so the result depends on which platform project registered it.
        /// </summary>
        public static DeviceProperties GetDeviceProperties()
        {
            return DependencyService.Get<IDeviceInfo>().GetDeviceInfo();
        }

        /// <summary>
        /// Refreshes the shared SoftwareVersion field from the device and returns it; when no
        /// device properties are returned, the previously stored value is returned unchanged.
        /// </summary>
        public static string GetVersion()
        {
            DeviceProperties devInfo = GetDeviceProperties();
            if (devInfo != null)
            {
                SoftwareVersion = devInfo.SoftwareVersion;
            }

            return SoftwareVersion;
        }

        /// <summary>
        /// Turns a subscription-service error code into a localized, user-facing message. Null or 0
        /// returns an empty string. Known codes get a specific message; other codes fall back to a
        /// generic message chosen by requestAction. For example, an unlisted code with
        /// requestAction "renewal" gives the renewal error text, while an unlisted code with any
        /// action other than "new", "renewal" or "reset" returns an empty string.
        /// </summary>
        public static string GetSubscriptionServiceErrorDescription(int? error, string requestAction)
        {
            string errorMsg = string.Empty;

            if (error != null && error != 0)
            {
                // In most message formats {0} is the numeric code, {1} a line break and {2} the
                // support-contact text.
                switch ((QUALARAApiResponse)error)
                {
                    case QUALARAApiResponse.NO_ONLINE_ACTIVATION_ALLOWED:
                        errorMsg = String.Format(ResourceMobile.MESSAGE_SUBSCRIPTION_SERVICE_ONLINE_PROHIBITED, error, Environment.NewLine,
                            ResourceMobile.CONTACT_FENNOZO_FOR_SUPPORT);
                        break;
                    case QUALARAApiResponse.INSTALLATION_ID_CHANGED:
                    case QUALARAApiResponse.INSTALLATION_ID_NOT_REGISTERED:
                    case QUALARAApiResponse.SITE_CLIENT_ALREADY_REGISTERED:
                        errorMsg = String.Format(ResourceMobile.MESSAGE_SUBSCRIPTION_SERVICE_LICENSECODE_ALREADY_IN_USE,
                            error, Environment.NewLine, ResourceMobile.CONTACT_FENNOZO_FOR_SUPPORT);
                        break;
                    case QUALARAApiResponse.LIC_CODE_NOT_FOUND:
                        errorMsg = String.Format(ResourceMobile.MESSAGE_SUBSCRIPTION_SERVICE_LICENSECODE_UNKNOWN,
                            error, Environment.NewLine, ResourceMobile.CONTACT_FENNOZO_FOR_SUPPORT);
                        break;
                    case QUALARAApiResponse.MAX_SITE_CLIENTS_REACHED:
                        errorMsg = String.Format(ResourceMobile.MESSAGE_SUBSCRIPTION_SERVICE_SITECLIENT_ALREADY_REGISTERED,
                            error, Environment.NewLine, ResourceMobile.CONTACT_FENNOZO_FOR_SUPPORT);
                        break;
                    case QUALARAApiResponse.CONFIG_SERVER_MAX_INSTANCES_REACHED:
                    case QUALARAApiResponse.EXTRANET_MAX_INSTANCES_REACHED:
                        errorMsg = String.Format(ResourceMobile.MESSAGE_SUBSCRIPTION_SERVICE_MAX_SITECLIENTS_REACHED,
                            error, Environment.NewLine, ResourceMobile.CONTACT_FENNOZO_FOR_SUPPORT);
                        break;
                    case QUALARAApiResponse.SITE_CLIENT_NOT_REGISTERED:
                    case QUALARAApiResponse.SITE_CLIENT_ID_NOT_FOUND:
                    case QUALARAApiResponse.SITE_CLIENT_ID_NOT_KNOWN:
                        errorMsg = String.Format(ResourceMobile.MESSSAGE_SUBSCRIPTION_SERVICE_SITECLIENT_NOT_REGISTERED,
                            error, Environment.NewLine, ResourceMobile.CONTACT_FENNOZO_FOR_SUPPORT);
                        break;
                    case QUALARAApiResponse.CONFIG_SERVER_QUALARA_CLIENT_TOO_OLD:
                    case QUALARAApiResponse.EXTRANET_QUALARA_CLIENT_TOO_OLD:
                        // Unlike the other cases, the version-too-old message receives only the
                        // error code, with no line break or support text.
                        errorMsg = String.Format(ResourceMobile.MESSAGE_SUBSCRIPTION_SERVICE_QUALARA_VERSION_TOO_OLD,
                            error);
                        break;
                }

                // An empty string here means the code matched none of the cases above, so a
                // generic message is picked from the action.
                if (errorMsg == string.Empty)
                {
                    // The comparison is ordinal and case-sensitive, so "New" or "RENEWAL" gets no
                    // fallback message.
                    if (requestAction.Equals("new"))
                    {
                        errorMsg = String.Format(ResourceMobile.MESSAGE_SUBSCRIPTION_SERVICE_ACTIVATION_ERROR, error, Environment.NewLine,
                            ResourceMobile.CONTACT_FENNOZO_FOR_SUPPORT);
                    }
                    else if (requestAction.Equals("renewal"))
                    {
                        errorMsg = String.Format(ResourceMobile.MESSAGE_SUBSCRIPTION_SERVICE_RENEWAL_ERROR, error, Environment.NewLine,
                            ResourceMobile.CONTACT_FENNOZO_FOR_SUPPORT);
                    }
                    else if (requestAction.Equals("reset"))
                    {
                        errorMsg = String.Format(ResourceMobile.MESSAGE_SUBSCRIPTION_SERVICE_RESET_ERROR, error, Environment.NewLine,
                            ResourceMobile.CONTACT_FENNOZO_FOR_SUPPORT);
                    }
                }
            }

            return errorMsg;
        }
        


        /// <summary>
        /// Brings the extranet registration up to date when the service can be reached, and returns
        /// quietly when there is no internet or the service is unreachable. The stored DeviceID is
        /// passed on, so the existing device identity is reused instead of a new one being
        /// generated.
        /// </summary>
        public static async Task CheckAndUpdateExtranetStatus()
        {
            if (InternetAvailability.UNAVAILABLE == InternetAvailable)
            {
                return;
            }

            if ( await QualaraActivation.IsSubscriptionServiceReachable())
            {
                var activationInfo = GenerateActivationInformation(_activation.SubscriptionInfo.LicenseCode, 
                        _activation.SubscriptionInfo.Product, _activation.SubscriptionInfo.EndDate, 
                            _activation.SubscriptionInfo.BuildType, _activation.SubscriptionInfo.DeviceID);
                // When the extranet reports the device as active, only the client information is
                // updated. Otherwise the device is activated again from scratch.
                if (await QualaraActivation.ActiveExtranetStatus(activationInfo))
                {
                    var res = await UpdateFennozoExtranet();
                    // An unknown site-client ID means the registration was lost on the server, so
                    // a full activation is run to register the device again.
                    if ((int)QUALARAApiResponse.SITE_CLIENT_ID_NOT_KNOWN == res)
                    {
                        res = await ActivateOnline(_activation.SubscriptionInfo.LicenseCode);
                    }
                }
                else
                {
                    await ActivateOnline(_activation.SubscriptionInfo.LicenseCode);
                }
            }
        }
        #region Subscription functions

        /// <summary>
        /// Activates a licence code online in four ordered steps: service activation, local data
        /// check, optional preconfiguration fetch, and the subscription-changed notification. The
        /// loop increments STATE after each step and continues only while error is 0. For example,
        /// if CheckData in state 2 returns 5, STATE becomes 3, the loop exits, states 3 and 4 never
        /// run, and 5 is logged and returned.
        /// </summary>
        public static async Task<int> ActivateOnline(string licenseCode, IProgress<ProgressStatus> progressStatus = null)
        {
            _qualaraLogger.Trace("Executing ActivateOnline");
            int STATE = 1;
            int error = 0;
            int NUM_STATES = 4;

            do
            {
                switch (STATE)
                {
                    case 1:
                        SystemSettings.Instance.ExtranetUpdateTimestamp = DateTime.Now;
                        var buildType = QUALARABuildType.Unknown;
                        
                        // Product, end date and build type are sent as unknown or minimum values,
                        // because for a new activation the service supplies them; no device ID is
                        // passed, so one is generated from the licence code.
                        ActivationInformation ai = GenerateActivationInformation(licenseCode, QUALARAProduct.QUALARA_PRODUCTID_UKNOWN, DateTime.MinValue, buildType);
                        _qualaraLogger.Info($"{nameof(ActivateOnline)} :: Calling {nameof(QualaraActivation.Activate)} with {nameof(licenseCode)}: {licenseCode}, {nameof(buildType)}: {buildType}");
                        error = await QualaraActivation.Activate(ai);
                        // If the service reports that the seat or instance limit is reached, the
                        // device counts as already registered. The licence is then switched to
                        // Renewable and a renewal is tried with the same payload, and its result
                        // replaces the activation error.
                        if (error != 0 && QualaraActivation.IsSubscriptionServiceError(error))
                        {
                            switch (error)
                            {
                                case (int)QUALARAApiResponse.MAX_SITE_CLIENTS_REACHED:
                                case (int)QUALARAApiResponse.CONFIG_SERVER_MAX_INSTANCES_REACHED:
                                    _qualaraLogger.Info($"{nameof(ActivateOnline)} :: Tried to activate but was already registered, retry with renewal instead");
                                    QualaraActivation.SubscriptionInfo.LicenseType = LicenseType.Renewable;
                                    error = await QualaraActivation.Renew(ai);
                                    break;
                            }
                        }
                        break;

                    case 2:
                        _qualaraLogger.Info($"{nameof(ActivateOnline)} :: Checking data validity");
                        error = await CheckData(QualaraActivation);
                        break;

                    case 3:
                        _qualaraLogger.Info($"{nameof(ActivateOnline)} :: Checking if license has PreConfig");
                        if (QualaraActivation.SubscriptionInfo.HasPreConfig)
                        {
                            _qualaraLogger.Info($"{nameof(ActivateOnline)} :: License has PreConfig, fetch/update config");
                            error = await CheckAndUpdatePreConfig(progressStatus, true);
                            // The short delay runs before the configuration version is read back
                            // from SystemSettings.
                            await Task.Delay(500);
                            // A ConfigVersion still equal to 0.0 after the update means no
                            // preconfiguration was stored. This sets PreconfigNotAvailable and
                            // overrides whatever CheckAndUpdatePreConfig returned.
                            if (SystemSettings.Instance.ConfigVersion == Version.Parse("0.0"))
                            {
                                error = (int)BackupErrors.PreconfigNotAvailable;
                            }
                        }

                        break;
                    case 4:
                        // Subscribers are not notified while the database reports DB_DATA_MISSING;
                        // in that case the method still returns 0.
                        if (DBStatus != CRSDBStatus.DB_DATA_MISSING)
                        {
                            _qualaraLogger.Info($"{nameof(ActivateOnline)} :: Calling {nameof(OnSubscriptionChanged)}");
                            OnSubscriptionChanged();
                        }

                        break;
                }

                STATE++;
            } while (STATE <= NUM_STATES && 0 == error);

            if (error != 0)
            {
                LogErrorCode(nameof(ActivateOnline), error);
            }

            return error;
        }

        /// <summary>
        /// Renews a single-seat licence online in three steps: build the payload from the stored
        /// subscription, call Renew, then raise the subscription-changed notification only if the
        /// renewal returned 0.
        /// </summary>
        public static async Task<int> RenewSingleSeatOnlineAsync()
        {
            _qualaraLogger.Trace("Executing RenewSingleSeatOnlineAsync");
            ActivationInformation ai = null;
            int STATE = 1;
            int error = 0;
            int NUM_STATES = 3;

            do
            {
                switch (STATE)
                {
                    case 1:
                        SystemSettings.Instance.ExtranetUpdateTimestamp = DateTime.Now;
                        _qualaraLogger.Info("RenewSingleSeatOnlineAsync :: Generating ActivationInfo with LicenseCode: " +
                                       $"{QualaraActivation.SubscriptionInfo.LicenseCode}, " + 
                                       $"Product: {QualaraActivation.SubscriptionInfo.Product}, " +
                                       $"EndDate: {QualaraActivation.SubscriptionInfo.EndDate}, " +
                                       $"Buildtype: {QualaraActivation.SubscriptionInfo.BuildType}");
                        // No device ID is passed, so the payload carries an ID code generated from
                        // the licence code, not the stored DeviceID.
                        ai = GenerateActivationInformation(QualaraActivation.SubscriptionInfo.LicenseCode, QualaraActivation.SubscriptionInfo.Product, 
                            QualaraActivation.SubscriptionInfo.EndDate, QualaraActivation.SubscriptionInfo.BuildType);
                        break;

                    case 2:
                        _qualaraLogger.Info("RenewSingleSeatOnlineAsync :: Trying online renewal");
                        error = await QualaraActivation.Renew(ai);
                        break;

                    case 3:
                        _qualaraLogger.Info("RenewSingleSeatOnlineAsync :: Trigger OnSubscriptionChanged event");
                        OnSubscriptionChanged();  
                        break;
                }

                STATE++;
            } while (STATE <= NUM_STATES && 0 == error);

            if (error != 0)
            {
                LogErrorCode(nameof(RenewSingleSeatOnlineAsync), error);
            }

            return error;
        }

        /// <summary>
        /// Renews a Renewable licence online and raises the subscription-changed notification on
        /// success. One service error is recovered from inside the renewal step before the loop's
        /// error check runs.
        /// </summary>
        public static async Task<int> RenewOnline()
        {
            _qualaraLogger.Trace("Executing RenewOnline");
            ActivationInformation ai = null;
            int STATE = 1;
            int error = 0;
            int NUM_STATES = 3;

            do
            {
                switch (STATE)
                {
                    case 1:
                        _qualaraLogger.Info("RenewOnline :: Generating ActivationInfo with LicenseCode: " +
                            $"{QualaraActivation.SubscriptionInfo.LicenseCode}, " +
                            $"Product: {QualaraActivation.SubscriptionInfo.Product}, " +
                            $"EndDate: {QualaraActivation.SubscriptionInfo.EndDate}, " +
                            $"Buildtype: {QualaraActivation.SubscriptionInfo.BuildType}");
                        SystemSettings.Instance.ExtranetUpdateTimestamp = DateTime.Now;
                        ai = GenerateActivationInformation(QualaraActivation.SubscriptionInfo.LicenseCode, QualaraActivation.SubscriptionInfo.Product,
                            QualaraActivation.SubscriptionInfo.EndDate, QualaraActivation.SubscriptionInfo.BuildType);
                        break;

                    case 2:
                        _qualaraLogger.Info("RenewOnline :: License activated online, try online renewal");
                        error = await QualaraActivation.Renew(ai);
                        // Only SITE_CLIENT_ID_NOT_FOUND has a recovery path. The device is unknown
                        // to the service, so the same payload is reset to unknown product and
                        // minimum end date and sent as a fresh activation. Any other service error
                        // keeps its code and is logged as a failed recovery.
                        if (error != 0 && QualaraActivation.IsSubscriptionServiceError(error))
                        {
                            _qualaraLogger.Info($"{nameof(RenewOnline)} :: Subscription service error {error} occured during renewal/activate process, trying to recover");
                            switch (error)
                            {
                                case (int)QUALARAApiResponse.SITE_CLIENT_ID_NOT_FOUND:
                                    ai.Product = QUALARAProduct.QUALARA_PRODUCTID_UKNOWN;
                                    ai.EndDate = DateTime.MinValue;
                                    error = await QualaraActivation.Activate(ai);
                                    break;
                            }

                            if (error == 0)
                            {
                                _qualaraLogger.Info($"RenewOnline :: Succesfully recovered from subscription service error");
                            }
                            else
                            {
                                _qualaraLogger.Info($"{nameof(RenewOnline)} :: Failed to recover from subscription service. New errorcode: {error}");
                            }

                        }
                        break;

                    case 3:
                        _qualaraLogger.Info("RenewOnline :: Trigger OnSubscriptionChanged event");
                        OnSubscriptionChanged();
                        break;
                }

                STATE++;
            } while (STATE <= NUM_STATES && 0 == error);

            if (error != 0)
            {
                LogErrorCode(nameof(RenewOnline), error);
            }
            return error;
        }

        /// <summary>
        /// Resets the licence online in four steps: call the service reset, clear the locally
        /// stored extranet version info, reload the subscription info, then check local data. It
        /// stops at the first non-zero code, and success is logged only when all four steps
        /// returned 0.
        /// </summary>
        public static async Task<int> ResetOnline()
        {
            _qualaraLogger.Trace("Executing ResetOnline");
            ActivationInformation ai = null;
            int STATE = 1;
            int error = 0;
            int NUM_STATES = 4;

            do
            {
                switch (STATE)
                {
                    case 1:
                        _qualaraLogger.Info("ResetOnline :: Generating ActivationInfo with LicenseCode: " +
                            $"{QualaraActivation.SubscriptionInfo.LicenseCode}, " +
                            $"Product: {QualaraActivation.SubscriptionInfo.Product}, " +
                            $"EndDate: {QualaraActivation.SubscriptionInfo.EndDate}, " +
                            $"Buildtype: {QualaraActivation.SubscriptionInfo.BuildType}");
                        SystemSettings.Instance.ExtranetUpdateTimestamp = DateTime.Now;
                        ai = GenerateActivationInformation(QualaraActivation.SubscriptionInfo.LicenseCode, QualaraActivation.SubscriptionInfo.Product,
                            QualaraActivation.SubscriptionInfo.EndDate, QualaraActivation.SubscriptionInfo.BuildType);
                        break;

                    case 2:
                        _qualaraLogger.Info("ResetOnline :: Trying online reset");
                        error = await QualaraActivation.Reset(ai);
                        // For SITE_CLIENT_NOT_FOUND or SITE_CLIENT_NOT_REGISTERED, Reset is called
                        // a second time with the same payload, and that second result decides
                        // whether the loop continues.
                        if (error != 0 && QualaraActivation.IsSubscriptionServiceError(error))
                        {
                            _qualaraLogger.Info($"{nameof(ResetOnline)} :: Online reset failed with subscriptionservice error: {error}");
                            switch (error)
                            {
                                case (int)QUALARAApiResponse.SITE_CLIENT_NOT_FOUND:
                                case (int)QUALARAApiResponse.SITE_CLIENT_NOT_REGISTERED:
                                    _qualaraLogger.Info("ResetOnline :: Subscriptionservice error suggests that device is not in extranet, reset offline");
                                    error = await QualaraActivation.Reset(ai);
                                    break;
                            }
                        }
                        break;

                    case 3:
                        _qualaraLogger.Info("ResetOnline :: Resetting local license state");
                        // Clearing the stored version info makes the next CheckExtranetVersions
                        // see a mismatch and push the versions to the extranet again.
                        SystemSettings.Instance.ResetExtranetVersionInfo();
                        error = await QualaraActivation.LoadSubscriptionInfo();
                        break;

                    case 4:
                        _qualaraLogger.Info("ResetOnline :: Checking local data");
                        error = await CheckData(QualaraActivation);
                        break;
                }

                STATE++;
            } while (STATE <= NUM_STATES && 0 == error);

            if (error != 0)
            {
                LogErrorCode(nameof(ResetOnline), error);
            }
            else
            {
                _qualaraLogger.Info("ResetOnline :: License succesfully reset");
            }
            return error;
        }

        /// <summary>
        /// Sends the current device and subscription details to the service as a client-info update
        /// in two steps. It is called by UpdateFennozoExtranet after that method has checked
        /// connectivity.
        /// </summary>
        public static async Task<int> UpdateOnline()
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
                        SystemSettings.Instance.ExtranetUpdateTimestamp = DateTime.Now;
                        ai = GenerateActivationInformation(QualaraActivation.SubscriptionInfo.LicenseCode, QualaraActivation.SubscriptionInfo.Product,
                                QualaraActivation.SubscriptionInfo.EndDate, QualaraActivation.SubscriptionInfo.BuildType);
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
            } while (STATE <= NUM_STATES && 0 == error);

            if (error != 0)
            {
                LogErrorCode(nameof(UpdateOnline), error);
            }
            return error;
        }

        /// <summary>
        /// Entry point for automatic renewal. It creates the activation object with an XML store if
        /// none exists, loads the subscription info if it is missing, and renews only when
        /// ShouldTryAutoLicenseRenewalAsync allows it. A load failure returns early, skipping the
        /// final error log. Any exception becomes AutoRenewalFailed.
        /// </summary>
        public static async Task<int> TryAutoLicenseRenewalAsync(IProgress<ProgressStatus> progressStatus = null)
        {
            _qualaraLogger.Info("Executing TryAutoLicenseRenewalAsync");
            int error = 0;
            try
            { 
                if (null == _activation)
                {
                    _qualaraLogger.Info("TryAutoLicenseRenewalAsync :: Initializing Activation Object");
                    _activation = InitialiseActivationObject(ActivationInformationStoreType.XML);
                }
                if (null == _activation.SubscriptionInfo)
                {
                    _qualaraLogger.Info("TryAutoLicenseRenewalAsync :: Loading subscription info");
                    error = await _activation.LoadSubscriptionInfo();
                    if (0 != error)
                    {
                        _qualaraLogger.Error($"{nameof(TryAutoLicenseRenewalAsync)}: {nameof(_activation.LoadSubscriptionInfo)} returned errorcode: {error}. Skipping auto-renewal");
                        return error;
                    }
                }

                if (await ShouldTryAutoLicenseRenewalAsync())
                {
                    _qualaraLogger.Info("TryAutoLicenseRenewalAsync :: Conditions met for auto renewal");
                    // Single-seat and Renewable licences use different renewal flows. For any
                    // other licence type no renewal is tried, yet error stays 0 and the check time
                    // is still saved below.
                    if (_activation.SubscriptionInfo.LicenseType==LicenseType.SINGLESEAT)
                    {
                        error = await RenewSingleSeatOnlineAsync();
                    }
                    else if (_activation.SubscriptionInfo.LicenseType==LicenseType.Renewable)
                    {
                        error = await RenewOnline();
                    }

                    // The check time is recorded only after a successful renewal or a skipped one,
                    // so a failed renewal leaves LastSubscriptionCheck unchanged and allows a
                    // retry on the next call.
                    if (0 == error)
                    {
                        error = SaveSubscriptionRenewalStatus(DateTime.Now);
                    }
                }
            }
            catch(Exception e)
            {
                LogException(e);
                error = (int)BackupErrors.AutoRenewalFailed;
            }

            if (0 != error)
            {
                LogErrorCode(nameof(TryAutoLicenseRenewalAsync), error);
            }

            _qualaraLogger.Info("Finishing TryAutoLicenseRenewalAsync");
            return error;
        }
        #endregion

        #region private Subscription functions
        /// <summary>
        /// Records a completed auto-renewal check in SystemSettings and saves it. For Renewable
        /// licences the site-licence status is also marked as renewed online. The in-memory
        /// settings are changed before the save, so they stay changed even when saving throws and
        /// FailedToSaveSubscriptionInfo is returned.
        /// </summary>
        private static int SaveSubscriptionRenewalStatus(DateTime subscriptionCheckTime)
        {
            _qualaraLogger.Trace("Executing SaveSubscriptionRenewalStatus");

            int error = 0;
            if (_activation.SubscriptionInfo.LicenseType == LicenseType.Renewable)
            {
                SystemSettings.Instance.SLC_Status = SiteLicenseStatus.SITE_LICENCE_RENEWED_ONLINE;
            }   
            
            SystemSettings.Instance.LastSubscriptionCheck = subscriptionCheckTime;

            try
            {
                SystemSettings.Instance.SaveSubscriptionStatus();
            }
            catch (Exception e)
            {
                LogException(e);
                error = (int)BackupErrors.FailedToSaveSubscriptionInfo;
            }

            return error;
        }

        /// <summary>
        /// Combines the renewal conditions in order: full licence, not expired, at least an hour
        /// since the last check, and service reachable. Each check runs only if the earlier ones
        /// passed, so the network is contacted only after the local checks succeed.
        /// </summary>
        private static async Task<bool> ShouldTryAutoLicenseRenewalAsync()
        {
            var result = IsFullLicense();
            if (result)
            {
                result = await IsLicenseExpiringAsync();
            }

            if (result)
            {
                result = ShouldCheckSubscriptionExtranet();
            }

            if (result)
            {
                result = await IsSubscriptionServiceReachableAsync();
            }

            _qualaraLogger.Info($"{nameof(ShouldTryAutoLicenseRenewalAsync)} :: returning {result}");

            return result;
        }

        private static async Task<bool> IsSubscriptionServiceReachableAsync()
        {
            // The && operator short-circuits, so the service is not contacted when the internet is
            // known to be unavailable.
            return InternetAvailability.UNAVAILABLE != InternetAvailable && await _activation.IsSubscriptionServiceReachable();
        }

        private static bool ShouldCheckSubscriptionExtranet()
        {
            // TimeSpan(0, 60, 0) is 60 minutes. With a last check at 10:00, this returns false at
            // 10:59 and true from 11:00 on; a never-set DateTime.MinValue always passes.
            return SystemSettings.Instance.LastSubscriptionCheck <= DateTime.Now - new TimeSpan(0, 60, 0);
        }

        /// <summary>
        /// True only in full app mode with a known licence type, so trial or other modes never
        /// auto-renew.
        /// </summary>
        private static bool IsFullLicense()
        {
            return AppMode.APPMODE_QUALARA_FULL == _activation.SubscriptionInfo.AppMode && 
                LicenseType.UNKNOWN != _activation.SubscriptionInfo.LicenseType;
        }

        /// <summary>
        /// Returns true for every status except EXPIRED, so valid licences as well as expiring ones
        /// qualify for renewal.
        /// </summary>
        private static async Task<bool> IsLicenseExpiringAsync()
        {
            return LicenseValidity.EXPIRED != await _activation.SubscriptionInfo.GetLicenseStatusAsync();
        }

        public static async Task<LicenseValidity> GetLicenseValidityAsync()
        {
            return await _activation.SubscriptionInfo.GetLicenseStatusAsync();
        }

        /// <summary>
        /// Reloads the subscription info, then counts days from now to 30 days past the end date.
        /// The int cast truncates toward zero: an end date 10.5 days ago gives 19.5 days, returned
        /// as 19. A point 2.5 days past the grace period gives -2.5, returned as -2.
        /// </summary>
        public static async Task<int> GetGracePeriodDaysLeft()
        {
            await _activation.LoadSubscriptionInfo();
            DateTime endDate = _activation.SubscriptionInfo.EndDate;
            return (int)(endDate.AddDays(30) - DateTime.Now).TotalDays;
        }

        /// <summary>
        /// Compares the database and software versions last reported to the extranet with the
        /// current static values, and pushes an update only when either one differs. Matching
        /// versions return 0 without any network call.
        /// </summary>
        public static async Task<int> CheckExtranetVersions(IProgress<ProgressStatus> progressStatus = null, bool timeRestriction = true)
        {
            DateTime updateTime = DateTime.MinValue;
            string DB = string.Empty;
            string SW = string.Empty;
            int error = 0;

            SystemSettings.Instance.GetExtranetVersionInfo(ref updateTime, ref DB, ref SW);
            if ((DBVersion != DB) || (SoftwareVersion != SW))
            {
                _qualaraLogger.Info("Updating software and database version in Fennozo Extranet");
                error = await UpdateFennozoExtranet();
                if (0 != error)
                {
                    LogErrorCode(nameof(CheckExtranetVersions), error);
                }
            }

            return error;
        }

        /// <summary>
        /// Updates the client info online and then saves the version info locally, so the saved
        /// versions match what the service last received. Without internet, or when the service is
        /// unreachable, STATE is set to NUM_STATES; the following increment makes it 3, the loop
        /// ends, and the method returns 0 without saving. This leaves the stored versions stale, so
        /// the next CheckExtranetVersions call tries again.
        /// </summary>
        public static async Task<int> UpdateFennozoExtranet()
        {
            int STATE = 1;
            int error = 0;
            int NUM_STATES = 2;

            do
            {
                switch (STATE)
                {
                    case 1:
                        if (InternetAvailability.UNAVAILABLE != InternetAvailable)
                        {
                            if (await QualaraActivation.IsSubscriptionServiceReachable())
                            {
                                // A non-zero result here ends the loop before state 2, so version
                                // info is saved only after a successful update.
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
                            SystemSettings.Instance.SaveExtranetVersionInfo();
                        }
                        catch (Exception e)
                        {
                            LogException(e);
                            error = (int)BackupErrors.FailedToUpdateExtranet;
                        }
                        break;
                }

                STATE++;
            } while (STATE <= NUM_STATES && 0 == error);


            if (error != 0)
            {
                LogErrorCode(nameof(UpdateFennozoExtranet), error);
            }
            return error;
        }

        /// <summary>
        /// Looks up a single vehicle record by RecID in the local database, using lng_abbr for the
        /// language. A new data-access object is created and initialised on every call. No match
        /// gives null from SingleOrDefault, and more than one match throws; that exception, like
        /// any other here, is logged and the method returns null.
        /// </summary>
        public static async Task<Vehicle> GetQualaraVehicleInfo(uint RecID, string lng_abbr)
        {
            Vehicle dbVehicle = null;
            try
            {
                // The factory result is cast with as, so a type that does not implement
                // ILocalQUALARADataAccess yields null here.
                var QUALARAData = ((ICRSDataAccessFactory)new QUALARADataAccessFactory()).Create(QUALARADataAccessType.LOCAL_DATABASE) as ILocalQUALARADataAccess;
                QUALARAData.Initialise(QUALARAFunctions.DBPath, lng_abbr, false);
                ResultSet<Vehicle> wanted_vehicles = await QUALARAData.GetQualaraVehicleInfo(RecID);
                dbVehicle = wanted_vehicles.SingleOrDefault();
            }
            catch (Exception e)
            {
                LogException(e);
            }
            return dbVehicle;
        }

        #endregion
    }
}
