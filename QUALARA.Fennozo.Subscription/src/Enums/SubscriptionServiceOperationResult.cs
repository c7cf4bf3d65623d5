/*
 * Defines the result codes of the subscription activation steps, the order of the steps that build
 * a complete activation code, and the result of loading subscription info. Most error members take
 * their number from a QUALARASubscriptionErrors or ActivationErrors constant. Casting such a
 * result to int therefore gives that error code, and changing one of those constants changes the
 * member's value.
 */
namespace QUALARA.Fennozo.Subscription.Enums
{
    /// <summary>
    /// Results of the activation steps. 0 is success; the error members carry the numbers of the
    /// matching QUALARASubscriptionErrors (AS_SSR = subscription request, ACT_UCI = UpdateClientInfo,
    /// ACT_SA = ShouldActivate, ACT_CCAC = complete activation code, AS_VSAC = site code) and
    /// ActivationErrors codes, so they never collide with the service's own SubscriptionServiceErrors.
    /// </summary>
    public enum SubscriptionServiceOperationResult
    {
        /// <summary>
        /// Zero is also default(SubscriptionServiceOperationResult), so a result that was never
        /// assigned reads as success.
        /// </summary>
        SUCCESS = 0,

        /// <summary>
        /// This member and the next carry the subscription request failures; the two members with
        /// "_2_" in their names carry the UpdateClientInfo failures of the same two kinds.
        /// </summary>
        ERROR_SUBSCRIPTION_SERVICE_NOT_FULFILLED = QUALARASubscriptionErrors.AS_SSR_NOT_SUCCESS_RESPONSE,
        ERROR_SUBSCRIPTION_SERVICE_IS_NOT_REACHABLE = QUALARASubscriptionErrors.AS_SSR_GENERAL_FAILURE,
        SUCCESS_2_ERROR_SUBSCRIPTION_SERVICE_NOT_FULFILLED = QUALARASubscriptionErrors.ACT_UCI_NOT_SUCCESS_RESPONSE,
        ERROR_2_SUBSCRIPTION_SERVICE_IS_NOT_REACHABLE = QUALARASubscriptionErrors.ACT_UCI_GENERAL_FAILURE,

        ERROR_GENERATING_ACTIVATIONCODE = QUALARASubscriptionErrors.ACT_CCAC_EMPTY_ACTIVATION_CODE,
        ERROR_GENERATING_SECURITYKEY = QUALARASubscriptionErrors.ACT_CCAC_EMPTY_SECURITY_KEY,

        /// <summary>
        /// Member names and constant names do not always line up. For example,
        /// ERROR_LICENSEDAYS_IS_UNKNOWN holds the unknown licence status code and
        /// ERROR_SUBSCRIPTIONINFO_ACITVATION_NOT_MODIFIED holds the default licence type code, so
        /// go by the value when mapping codes.
        /// </summary>
        ERROR_SUBSCRIPTIONINFO_IS_NULL = QUALARASubscriptionErrors.ACT_SA_SUBSCRIPTIONINFO_NULL,
        ERROR_SUBSCRIPTIONTYPE_UNKNOWN = QUALARASubscriptionErrors.ACT_SA_UNKNOWN_LICENSE_TYPE,
        ERROR_LICENSEDAYS_IS_UNKNOWN = QUALARASubscriptionErrors.ACT_SA_UNKNOWN_LICENSE_STATUS,
        ERROR_SUBSCRIPTIONINFO_ACITVATION_NOT_MODIFIED = QUALARASubscriptionErrors.ACT_SA_DEFAULT_LICENSE_TYPE,
        ERROR_NO_LICENSECODE = QUALARASubscriptionErrors.ACT_SA_SITE_EMPTY_LICENSE_CODE,
        ERROR_NO_ACTIVATIONCODE = QUALARASubscriptionErrors.ACT_SA_SITE_EMPTY_ACTIVATION_CODE,
        ERROR_NO_ENDDATE = QUALARASubscriptionErrors.ACT_SA_SITE_EMPTY_END_DATE,
        ERROR_NO_DEVICEID = QUALARASubscriptionErrors.ACT_SA_SITE_EMPTY_DEVICEID,
        ERROR_ACTIVATIONCODE_NOT_MATCH = QUALARASubscriptionErrors.ACT_SA_SITE_ACTIVATION_CODE_NOT_EQUAL,
        ERROR_DEVICEID_NOT_MATCH = QUALARASubscriptionErrors.ACT_SA_ID_CODE_NOT_EQUAL,
        ERROR_LICENSEDAYS_EXPIRED = QUALARASubscriptionErrors.ACT_SA_ENDDATE_IS_EXPIRED,
        ERROR_ACTIVATIONDATE_NOT_MODIFIED = QUALARASubscriptionErrors.ACT_SA_INVALID_ACTIVATION_DATE,
        ERROR_SUBSCRIPTIONINFO_NOT_CREATED = QUALARASubscriptionErrors.ACT_SA_INVALID_INFO_FILE_OBJECT,
        ERROR_NO_STORESETTINGS = QUALARASubscriptionErrors.ACT_SA_EMPTY_SETTINGS_OBJECT,
        IS_COMPROMISED = QUALARASubscriptionErrors.ACT_SA_SUBSCRIPTION_INFO_COMPROMISED,
        /// <summary>
        /// The value is the site code check's empty company name code.
        /// </summary>
        ERROR_COMPANYNAME_OR_ACTIVATION_CODE_EMPTY = QUALARASubscriptionErrors.AS_VSAC_EMPTY_COMPANY_NAME,

        ACTIVATION_CODE_ERROR = ActivationErrors.ACTIVATION_ACTIVATEASYNC_CALCULATEDACTIVATIONCODE_NOT_EQUAL,
        RENEWAL_CODE_ERROR = ActivationErrors.ACTIVATION_RENEWASYNC_CALCULATEDACTIVATIONCODE_NOT_EQUAL,
        EXTRANET_ACTIVATION_CODE_ERROR = ActivationErrors.ACTIVATION_RENEWASYNC_ONLINE_INVALID_SITE_ACTIVATION,
        REMOVAL_CODE_NOT_VALID = ActivationErrors.ACTIVATION_RESETASYNC_ONLINE_REMOVAL_CODE_NOT_EQUAL,

        /// <summary>
        /// These three numbers are literals, not taken from any constant. C# allows two members
        /// with the same value, and ToString may then return either name, so a new member should
        /// take a number not used here.
        /// </summary>
        ERROR_SUBSCRIPTION_SERVICE_NOT_ENABLED_SUB_EXPIRED = 32001,
        ERROR_SUBSCRIPTION_SERVICE_IS_NOT_ENABLED = 32002,
        ERROR_SUBSCRIPTION_SERVICE_TIMEOUT = 32003
    }

    /// <summary>
    /// Steps of CalculateCompleteActivationCode, run in this order.
    /// </summary>
    public enum SubscriptionServiceCodeGeneration
    {
        /// <summary>
        /// The members after this one count up implicitly, so SECURITYKEY is 2, VALIDATION 3 and
        /// CONSTRUCT_ACTIVATIONCODE 4; the default value 0 names no step.
        /// </summary>
        ACTIVATIONCODE = 1,
        SECURITYKEY,
        VALIDATION,
        CONSTRUCT_ACTIVATIONCODE
    }
}

namespace QUALARA.Fennozo.Subscription
{
    /// <summary>
    /// Result of SubscriptionInfo.Load; any other value is a QUALARASubscriptionErrors code.
    /// </summary>
    public enum SubscriptionInfoError
    {
        /// <summary>
        /// Other values are cast from error codes, so test against SUCCESS; ToString on such a
        /// value returns the number, not a name.
        /// </summary>
        SUCCESS = 0
    }
}
