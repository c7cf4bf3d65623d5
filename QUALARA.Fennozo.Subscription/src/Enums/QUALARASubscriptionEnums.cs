/*
 * Enumerations shared by the subscription code: the storage kind for activation data, license
 * validity, license type, device type, application mode, and the activation error codes. The XML
 * reader turns element text back into AppMode and LicenseType values with Enum.TryParse, and the
 * writer stores them by name, so renaming a member stops stored values with the old name from
 * loading.
 */
namespace QUALARA.Fennozo.Subscription.Enums {
    public enum ActivationInformationStoreType {
        XML = 0
    }

    public enum LicenseValidity {
        UNKNOWN = 0,
        ACTIVE = 1,
        EXPIRED = 2,
        GRACE = 3
    }

    /// <summary>
    /// SINGLESEAT (1) and SITE (2) are compared with the unsigned InternalLicenseType that
    /// SubscriptionServiceReply receives from the service, so these numbers must stay fixed.
    /// </summary>
    public enum LicenseType {
        UNKNOWN = 0,
        SINGLESEAT = 1,
        SITE = 2,
        Renewable = 3,
        ServiceOnLicense = 4,
        LegacyDemoCode = 5
    }

    public enum DeviceType {
        UNKNOWN = 0,
        TABLET = 1,
        MOBILEPHONE = 2,
        DESKTOP = 3
    }

    public enum AppMode {
        /// <summary>
        /// The mode is unknown
        /// </summary>
        APPMODE_QUALARA_UNKNOWN = 0,

        /// <summary>
        /// The QUALARA is on Demo Mode
        /// </summary>
        APPMODE_QUALARA_DEMO = 1,

        /// <summary>
        /// The QUALARA is on Full Mode
        /// </summary>
        APPMODE_QUALARA_FULL = 2,
        SubscribedExpired = 3,
        GenericEval = 4,
        CBT = 5
    }

    /// <summary>
    /// Explicit codes from 31001 to 31009 keep this range apart from QUALARASubscriptionErrors,
    /// which runs from 20001 to 20051.
    /// </summary>
    public enum ActivationErrors {
        /// <summary>
        /// ACTIVATION Services errors
        /// </summary>
        ACTIVATION_ACTIVATEASYNC_CALCULATEDACTIVATIONCODE_NOT_EQUAL = 31001,
        ACTIVATION_ACTIVATEASYNC_CALCULATEDACTIVATIONCODE_NOT_EQUAL2 = 31002,
        ACTIVATION_RENEWASYNC_CALCULATEDACTIVATIONCODE_NOT_EQUAL = 31003,
        ACTIVATION_RENEWASYNC_CALCULATEDACTIVATIONCODE_NOT_EQUAL2 = 31004,
        ACTIVATION_RENEWASYNC_ONLINE_INVALID_SITE_ACTIVATION = 31005,
        ACTIVATION_RESETASYNC_ONLINE_REMOVAL_CODE_NOT_EQUAL = 31006,
        ACTIVATION_RESETASYNC_INVALID_SOURCE = 31007,
        ACTIVATION_VALIDSITEACTIVATIONCODE_EMPTY_COMPANY_NAME = 31008,
        ACTIVATION_ACTIVATEASYNC_INVALID_OFFLINE_SITE_CODE = 31009
    }
}
