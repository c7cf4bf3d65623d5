/*
 * Holds the names and values the subscription code shares: the request template and format
 * fragments, XML element and attribute names, request actions, hashing parameters, error codes,
 * the grace period and storage keys. Every member except SHARED is a const and is read through the
 * class name, as ActivationInformation, ExtranetRequestSettings and SubscriptionInfo do. SHARED is
 * an instance readonly field, so reading it needs an instance.
 */
using System;


namespace QUALARA.Mobile.App.Subscription
{
/// <summary>
/// Describes the constants that the common resources subscription package requires.
/// you should not create instances of this class directly.
/// </summary>
public class QUALARASubscriptionConstants
    {

        internal readonly string SHARED = "<shared-secret>";

        internal const int ACTIVATION_ERROR_BASE = 20000;

        /// <summary>
        /// File name only; SubscriptionInfoXMLSettings exposes it as File and keeps the folder
        /// separately in Directory.
        /// </summary>
        public const string SUBSCRIPTIONINFO_FILENAME_XML = "qualara.xml";

        public const int MAX_LENGTH_LICENSE_CODE = 8;

        /// <summary>
        /// Extranet Subscription Service
        /// base address to the service
        /// </summary>
        internal const string SUBSCRIPTION_SERVICE_DEFAULT_BASE_ADDRESS = "{0}/ExtranetSubscriptionService/SubscriptionService.asmx/";

        /// <summary>
        /// Form encoding rather than an XML media type. It pairs with
        /// POST_PARAM_SUBSCRIPTIONXMLREQUEST, the field name under which the request XML is posted.
        /// </summary>
        internal const string CONTENTTYPE_XML_POST = "application/x-www-form-urlencoded";

        /// <summary>
        /// Post parameter name to a xml string
        /// </summary>
        internal const string POST_PARAM_SUBSCRIPTIONXMLREQUEST = "subscriptionXMLRequest";

        /// <summary>
        /// Xml element SubscriptionRequest
        /// </summary>
        internal const string OPERATION_SUBSCRIPTION_REQUEST = "SubscriptionRequest";

        /// <summary>
        /// general message
        /// </summary>
        internal const string EXS_XML = "<?xml version=\"1.0\" encoding=\"utf-8\"?>" +
                                        "<SubscriptionRequest Action=\"{0:G}\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">" +
                                        "<SubscriptionInfo>" + "<IDCode>{1:G}</IDCode>" +
                                        "<LicenseCode>{2:G}</LicenseCode>" +
                                        "{3:G}</SubscriptionInfo>" +
                                        "<QUALARAInfo>" +
                                        "<BuildType>{4:G}</BuildType>" +
                                        "<Edition>{5:G}</Edition>" +
                                        "<SoftwareVersion>{6:G}</SoftwareVersion>" +
                                        "<DatabaseVersion>{7:G}</DatabaseVersion>" +
                                        "</QUALARAInfo>" +
                                        "<ClientInfo>" +
                                        "<LocalTime>{8:G}</LocalTime>" +
                                        "<ComputerName>{9:G}</ComputerName>" +
                                        "<PlatformOS>{10:G}</PlatformOS>" +
                                        "{11:G}<IpAddress/>" +
                                        "<MacAddress/>" +
                                        "<DeviceType>3</DeviceType>" +
                                        "<ModelName/>" +
                                        "<Extra></Extra>" +
                                        "</ClientInfo>" +
                                        "</SubscriptionRequest>";

        /// <summary>
        /// Both {0} and {2} take the element name and {1} takes the text. Formatting ProductID, 5,
        /// ProductID gives a ProductID element whose text is 5, with the value inserted as given.
        /// </summary>
        internal const string XML_ELEMENT_WITH_VALUE = "<{0:G}>{1:G}</{2:G}>";

        internal const string XML_PRODUCTID_ELEMENT = "ProductID";

        internal const string XML_WINDOWSID_ELEMENT = "WindowsID";

        /// <summary>
        /// Relies on an enclosing element declaring the xsi prefix, as the EXS_XML root and the
        /// root built by ActivationInformation both do.
        /// </summary>
        internal const string XML_ELEMENT_EMPTY = "<{0:G} xsi:nil=\"true\"/>";

        /// <summary>
        /// The localtime format used in request
        /// Format: yyyy-MM-dd'T'HH:mm:ss
        /// </summary>
        internal const string LOCALTIME_FORMAT_XML = "yyyy-MM-dd'T'HH:mm:ss";

        #region RequestAction

        /// <summary>
        /// Candidate values for the Action attribute. ActivationInformation and
        /// ExtranetRequestSettings both copy their action string into that attribute unchanged.
        /// </summary>
        public const string EXS_REQUEST_ACTION_NEW = "new";

        public const string EXS_REQUEST_ACTION_RENEWAL = "renewal";

        public const string EXS_REQUEST_ACTION_RESET = "reset";

        public const string EXS_REQUEST_ACTION_UPDATE = "update";

        public const string EXS_REQUEST_ACTION_INFO = "info";

        #endregion

        #region Data Defaults

        /// <summary>
        /// Maximum value of an unsigned 32-bit integer
        /// </summary>
        internal const ulong ULONG_MAX = 4294967295;

         #endregion

        #region Xml Element Names

        internal const string XE_SUBSCRIPTION_INFO = "SubscriptionInfo";
        internal const string XE_APP_MODE = "AppMode";
        internal const string XE_LICENSE_TYPE = "LicenseType";
        internal const string XE_BUILD_TYPE = "BuildType";
        internal const string XE_LICENSE_CODE = "LicenseCode";
        internal const string XE_PRODUCT = "Product";
        internal const string XE_END_DATE = "EndDate";
        internal const string XE_ACT_DATE = "ActivationDate";
        internal const string XE_ACTIVATION_CODE = "ActivationCode";
        /// <summary>
        /// Maps to DeviceID, unlike XE_IDCODE below, which maps to IDCode and is the name
        /// GenerateActivationInfoXML writes.
        /// </summary>
        internal const string XE_ID_CODE = "DeviceID";
        internal const string XE_HAS_PRECONFIG = "HasPreConfig";
        internal const string XE_COMPANY_NAME = "CompanyName";
        internal const string XE_PARENT_LICENSE_CODE = "ParentLicenseCode";
        internal const string XE_PARENT_END_DATE = "ParentEndDate";
        internal const string XE_RENEWAL_COUNT = "RenewalCount";
        internal const string XE_PARENT_RENEWAL_COUNT = "ParentRenewalCount";
        internal const string XE_DAYS_LEFT = "DaysLeft";

        //new additions for the request
        internal const string XE_SUBSCRIPTION_REQUEST = "SubscriptionRequest";
        /// <summary>
        /// ActivationInformation builds its request sections from these names, and they spell the
        /// same names as the literals in EXS_XML.
        /// </summary>
        internal const string XE_IDCODE = "IDCode";
        internal const string XE_QUALARA_INFO = "QUALARAInfo";
        internal const string XE_EDITION = "Edition";
        internal const string XE_SOFTWARE_VERSION = "SoftwareVersion";
        internal const string XE_DB_VERSION = "DatabaseVersion";
        internal const string XE_CLIENT_INFO = "ClientInfo";
        internal const string XE_LOCAL_TIME = "LocalTime";
        internal const string XE_COMPUTER_NAME = "ComputerName";
        internal const string XE_PLATFORM_OS = "PlatformOS";
        internal const string XE_IP_ADDRESS = "IpAddress";
        internal const string XE_MAC_ADDRESS = "MacAddress";
        internal const string XE_DEVICE_TYPE = "DeviceType";
        internal const string XE_MODEL_NAME = "ModelName";
        internal const string XE_EXTRA = "Extra";

        //new addition for xml-based extcrsinfo
        internal const string XE_PARENT_PRODUCT = "ParentProduct";
        internal const string XE_INTERNAL_LICENSE_TYPE = "InternalLicenseType";
        internal const string XE_LICENSE_VALIDITY = "LicenseValidity";

        #endregion

        #region Xml Attribute Names

        internal const string XA_ACTION = "Action";
        /// <summary>
        /// Single-letter attribute names for a salt and a hash; HashLibrary's string overloads take
        /// and return those values as base64.
        /// </summary>
        internal const string XA_SALT = "S";
        internal const string XA_HASH = "H";

        #endregion

        #region Xml Namespaces

        /// <summary>
        /// Bound to the xsi prefix on request roots so that nil markers fall in the XML Schema
        /// instance namespace.
        /// </summary>
        internal const string XNAMESPACE_XSI = "http://www.w3.org/2001/XMLSchema-instance";
        internal const string XSI = "xsi";

        #endregion 

        internal const string NOT_AVAILABLE = "N/A";

        #region Hashing Parameters

        /// <summary>
        /// PBKDF2 settings that fit HashLibrary's parameters: 7500 iterations, a 64-byte hash (88
        /// base64 characters) and a 32-byte salt (44 base64 characters).
        /// </summary>
        internal const int HASH_ITERATION = 7500;
        internal const int HASH_BYTE_SIZE = 64;
        internal const int SALT_BYTE_SIZE = 32;

        public const int SLC_ERROR_CLIENT_ALREADY_REGISTERED = 1707;
        public const int SLC_ERROR_CLIENT_NOT_FOUND_RENEW = 1711;
        public const int SLC_ERROR_CLIENT_NOT_FOUND_UPDATE = 1712;
        public const int SLC_ERROR_CLIENT_RENEW_COMPUTERNAME_MISMATCH = 1732;

        #endregion

        /// <summary>
        /// Days after EndDate during which SubscriptionInfo.IsInGracePeriod returns true. With 30,
        /// a licence that ended 29 days ago is in grace, and one that ended exactly 30 days ago is
        /// not.
        /// </summary>
        internal const int GRACE_PERIOD_LENGTH = 30;

        /// <summary>
        /// Key names for individual stored values; several repeat the element names above with the
        /// same spelling, such as IDCode and LicenseCode.
        /// </summary>
        internal const string KEY_ID_CODE = "IDCode";
        internal const string KEY_LICENSE_CODE = "LicenseCode";
        internal const string KEY_PARENT_LICENSE_CODE = "ParentLicenseCode";
        internal const string KEY_ORGANISATION = "Organisation";
        internal const string KEY_COMPLETE_ACT_CODE = "CompleteActivationCode";
        internal const string KEY_DATABASE_VERSION = "DatabaseVersion";
        internal const string KEY_SOFTWARE_VERSION = "SoftwareVersion";
        internal const string KEY_MODELNAME = "ModelName";
        internal const string KEY_COMPUTER_NAME = "ComputerName";
        internal const string KEY_ENDDATE = "EndDate";
        internal const string KEY_PLATFORM = "Platform";
        internal const string KEY_DEVICETYPE = "DeviceType";
    }
}
