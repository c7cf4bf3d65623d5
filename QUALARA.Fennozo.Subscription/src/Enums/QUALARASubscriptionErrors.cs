/*
 * Integer error codes that the subscription reader, writer and activation code return, with 0
 * meaning no error. No member equals 0, so any non-zero result can be cast to this enum. Only the
 * first member is pinned explicitly. The others count up by one from the member before, so
 * inserting or removing a member renumbers every implicit code after it.
 */
namespace QUALARA.Fennozo.Subscription.Enums {
    public enum QUALARASubscriptionErrors {
        /// <summary>
        /// SIXWxxx Subscription info Xml Writer
        /// </summary>
        SIXW_WSI_SUBSCRIPTIONINFO_NULL = 20001,
        SIXW_WSI_CREATE_XML_DOC_ERROR,
        SIXW_WSI_EMPTY_SUBSCRIPTION_FILE_PATH,
        SIXW_WSI_SAVE_SUBSCRIPTION_FILE_ERROR,
        SIXW_VS_EMPTY_INFO_SETTINGS,
        SIXW_VS_EMPTY_DIR_PATH,
        SIXW_VS_EMPTY_FILE_NAME,
        SIXW_VS_DIR_DOESNOT_EXIST,

        /// <summary>
        /// ACTxxx Activation manager
        /// </summary>
        ACT_CCAC_EMPTY_ACTIVATION_CODE,
        ACT_CCAC_EMPTY_SECURITY_KEY,


        /// <summary>
        /// ASxxx Activation Service
        /// </summary>
        AS_ASOFL_INVALID_SITE_ACTVIATION,
        AS_ACT_ONLINE_INVALID_SITE_ACTIVATION,
        AS_ACT_INVALID_SOURCE,
        AS_SSR_NOT_SUCCESS_RESPONSE,
        AS_SSR_GENERAL_FAILURE,

        /// <summary>
        /// ACTxxx Activation Service
        /// </summary>
        ACT_SA_SUBSCRIPTIONINFO_NULL,
        ACT_SA_UNKNOWN_LICENSE_TYPE,
        ACT_SA_UNKNOWN_LICENSE_STATUS,
        ACT_SA_DEFAULT_LICENSE_TYPE,
        ACT_SA_SITE_EMPTY_LICENSE_CODE,
        ACT_SA_SITE_EMPTY_ACTIVATION_CODE,
        ACT_SA_SITE_EMPTY_END_DATE,
        ACT_SA_SITE_EMPTY_DEVICEID,
        ACT_SA_SITE_ACTIVATION_CODE_NOT_EQUAL,
        ACT_SA_EMPTY_ID_CODE_PARAM,
        ACT_SA_ID_CODE_NOT_EQUAL,
        ACT_SA_ENDDATE_IS_EXPIRED,
        ACT_SA_INVALID_ACTIVATION_DATE,
        ACT_SA_SOURCE_DOESNOT_EXIST,
        ACT_SA_INVALID_INFO_FILE_OBJECT,
        ACT_SA_EMPTY_SETTINGS_OBJECT,

        /// <summary>
        /// SIXxxx Subscription Info Section
        /// </summary>
        SI_UDL_DAYSLEFT_GREATERTHAN_SUBCRIPTIONDAYSLEFT,
        SI_UDL_DAYSLEFT_BELOW_ZERO,

        /// <summary>
        /// SIXRxxx Subscription Info Xml Reader
        /// </summary>
        SIXR_RSI_FILE_IS_COMPROMISED = 20034,
        SIXR_RSI_READ_SUBSCRIPTION_FILE_ERROR,
        SIXR_IC_READ_SUBSCRIPTION_FILE_ERROR,
        ACT_SA_SUBSCRIPTION_INFO_COMPROMISED,
        AS_REN_INVALID_SOURCE,
        AS_REN_ONLINE_INVALID_SITE_ACTIVATION,
        AS_RES_INVALID_SOURCE,
        AS_RES_ONLINE_REMOVAL_CODE_NOT_EQUAL,

        /// <summary>
        /// From here the implicit count continues. This member is 20042, and the last member,
        /// SIXR_IC_READ_SUBSCRIPTION_FILE_SETTINGS_ERROR, is 20051.
        /// </summary>
        SIXR_REMSI_UNABLE_TO_REMOVE_SUBSCRIPTION_FILE,

        ACT_UCI_NOT_SUCCESS_RESPONSE,
        ACT_UCI_GENERAL_FAILURE,

        SIXR_VS_SETTINGS_NULL,
        SIXR_VS_EMPTY_FILE_NAME,
        SIXR_VS_SETTINGS_DIRECTORY_NOT_FOUND,
        SIXR_VS_SUBSCRIPTION_FILE_NOT_FOUND,

        AS_VSAC_EMPTY_COMPANY_NAME,
        SIXR_IC_UNABLE_TO_REMOVE_SUBSCRIPTION_FILE,
        SIXR_IC_READ_SUBSCRIPTION_FILE_SETTINGS_ERROR
    }
}
