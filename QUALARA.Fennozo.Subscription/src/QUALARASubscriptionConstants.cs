/*
 * Shared constants for the subscription library: the storage file name, service address templates,
 * request XML templates and element names, the request action values, hashing sizes, the grace
 * period, packaging keys and service error codes.
 */
using System;
using System.Linq;
using QUALARA.Fennozo.Globals.Enums;

namespace QUALARA.Fennozo.Subscription {
	public class QUALARASubscriptionConstants {
        /** Activation error code base **/
        internal const int ACTIVATION_ERROR_BASE = 20000;
        /** Subscription infor file name **/
        public const string SUBSCRIPTIONINFO_FILENAME_XML = "qualara.xml";

        /* maximum subscription license length */
        public const int MAX_LENGTH_LICENSE_CODE = 8;

        /* subscription service address templates */
        internal const string SUBSCRIPTION_SERVICE_DEFAULT_BASE_ADDRESS = "{0}/ExtranetSubscriptionService/SubscriptionService.asmx/";
        /// <summary>
        /// The {0} slot takes the host part of the address. The default template above targets an
        /// asmx service, and this one targets a proxy path.
        /// </summary>
        internal const string SUBSCRIPTION_SERVICE_GATEWAY_BASE_ADDRESS = "{0}/QUALARAProxyService/SubscriptionService/";

        /* subscription xml <-> SLS content type */
        internal const string CONTENTTYPE_XML_POST = "application/x-www-form-urlencoded";
        /// <summary>
        /// The request XML is posted form-encoded under this parameter name.
        /// </summary>
        internal const string POST_PARAM_SUBSCRIPTIONXMLREQUEST = "subscriptionXMLRequest";

        /* subscription XML  template */
        internal const string OPERATION_SUBSCRIPTION_REQUEST = "SubscriptionRequest";
		/// <summary>
		/// Template for String.Format with positional slots 0 to 11. Slot 3 takes a complete
		/// ProductID element and slot 11 another complete element. The xsi namespace is declared on
		/// the root, so nil elements inside it stay valid.
		/// </summary>
		internal const string EXS_XML =
#region --EXS XML body--
@"<?xml version=""1.0"" encoding=""utf-8""?>" +
@"<SubscriptionRequest Action=""{0:G}"" xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"">" +
@"<SubscriptionInfo>" +
@"<IDCode>{1:G}</IDCode>" +
@"<LicenseCode>{2:G}</LicenseCode>" +
@"{3:G}" +
@"</SubscriptionInfo>" +
@"<QUALARAInfo>" +
@"<BuildType>{4:G}</BuildType>" +
@"<Edition>{5:G}</Edition>" +
@"<SoftwareVersion>{6:G}</SoftwareVersion>" +
@"<DatabaseVersion>{7:G}</DatabaseVersion>" +
@"</QUALARAInfo>" +
@"<ClientInfo>" +
@"<LocalTime>{8:G}</LocalTime>" +
@"<ComputerName>{9:G}</ComputerName>" +
@"<PlatformOS>{10:G}</PlatformOS>" +
@"{11:G}" +
@"<IpAddress/>" +
@"<MacAddress/>" +
@"<DeviceType>3</DeviceType>" +
@"<ModelName/>" +
@"<Extra></Extra>" +
@"</ClientInfo>" +
@"</SubscriptionRequest>";
#endregion
        /// <summary>
        /// Takes the element name twice, at slots 0 and 2, so both the opening and closing tags are
        /// produced.
        /// </summary>
        internal const string XML_ELEMENT_WITH_VALUE = @"<{0:G}>{1:G}</{2:G}>";
        internal const string XML_PRODUCTID_ELEMENT = @"ProductID";
        internal const string XML_WINDOWSID_ELEMENT = @"WindowsID";
        /// <summary>
        /// Needs an ancestor that declares the xsi prefix. Otherwise the fragment is not
        /// well-formed XML.
        /// </summary>
        internal const string XML_ELEMENT_EMPTY = @"<{0:G} xsi:nil=""true""/>";

        /*date time format for local time */
        internal const string LOCALTIME_FORMAT_XML = "yyyy-MM-dd'T'HH:mm:ss";

        /* request actions for exs xml subscription request */
        public const string EXS_REQUEST_ACTION_NEW = "new";
        /// <summary>
        /// These values go into the Action attribute of SubscriptionRequest.
        /// </summary>
        public const string EXS_REQUEST_ACTION_RENEWAL = "renewal";
        public const string EXS_REQUEST_ACTION_RESET = "reset";
        public const string EXS_REQUEST_ACTION_UPDATE = "update";
        public const string EXS_REQUEST_ACTION_INFO = "info";

        /// <summary>
        /// Holds uint.MaxValue, 4294967295, widened to ulong.
        /// </summary>
        internal const ulong ULONG_MAX = uint.MaxValue;

        /* subscription information XML elements */
        internal const string XE_SUBSCRIPTION_INFO = "SubscriptionInfo";
        /// <summary>
        /// Element names for the stored subscription file.
        /// </summary>
        internal const string XE_APP_MODE = "AppMode";
        internal const string XE_LICENSE_TYPE = "LicenseType";
        internal const string XE_BUILD_TYPE = "BuildType";
        internal const string XE_LICENSE_CODE = "LicenseCode";
        internal const string XE_PRODUCT = "Product";
        internal const string XE_END_DATE = "EndDate";
        internal const string XE_ACT_DATE = "ActivationDate";
        internal const string XE_ACTIVATION_CODE = "ActivationCode";
        /// <summary>
        /// In the stored file the device code is named DeviceID, while requests use IDCode
        /// (XE_IDCODE).
        /// </summary>
        internal const string XE_ID_CODE = "DeviceID";
        internal const string XE_HAS_PRECONFIG = "HasPreConfig";
        internal const string XE_COMPANY_NAME = "CompanyName";
        internal const string XE_PARENT_LICENSE_CODE = "ParentLicenseCode";
        internal const string XE_PARENT_END_DATE = "ParentEndDate";
        internal const string XE_RENEWAL_COUNT = "RenewalCount";
        internal const string XE_PARENT_RENEWAL_COUNT = "ParentRenewalCount";
        internal const string XE_DAYS_LEFT = "DaysLeft";

        /* subscription request XML elements */
        internal const string XE_SUBSCRIPTION_REQUEST = "SubscriptionRequest";
        /// <summary>
        /// Element names inside a SubscriptionRequest.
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
        internal const string XE_PARENT_PRODUCT = "ParentProduct";
        internal const string XE_INTERNAL_LICENSE_TYPE = "InternalLicenseType";

        /* license validity */
        internal const string XE_LICENSE_VALIDITY = "LicenseValidity";

        /* exs xml action name */
        internal const string XA_ACTION = "Action";

        /* authentication pair */
        internal const string XA_SALT = "S";
        /// <summary>
        /// Attribute names for the salt and hash pair.
        /// </summary>
        internal const string XA_HASH = "H";

        /* xml namspace */
        internal const string XNAMESPACE_XSI = "http://www.w3.org/2001/XMLSchema-instance";
        internal const string XSI = "xsi";

        internal readonly String SHARED = "<shared-secret>";

        /// <summary>
        /// QUALARAProduct (013) has no integrator or CMS e-mail edition, the products that carry a
        /// parent licence; these values match no product, so the parent-licence branches stay idle.
        /// </summary>
        internal const QUALARAProduct PRODUCT_INTEGRATOR = (QUALARAProduct)(-1);
        internal const QUALARAProduct CMS_EMAIL = (QUALARAProduct)(-2);

        /* Not available value */
        internal const string NOT_AVAILABLE = @"N/A";

        /* authentication */
        internal const int HASH_ITERATION = 7500;
        /// <summary>
        /// With these sizes, the base64 text for a hash is 88 characters and for a salt 44
        /// characters.
        /// </summary>
        internal const int HASH_BYTE_SIZE = 64;
        internal const int SALT_BYTE_SIZE = 32;

        /* grace period in days after the expiration date */
        internal const int GRACE_PERIOD_LENGTH = 30;

        /* keys for packaging activation information */
        internal const String KEY_ID_CODE = "IDCode";
        /// <summary>
        /// Keys used when packaging activation information.
        /// </summary>
        internal const String KEY_LICENSE_CODE = "LicenseCode";
        internal const String KEY_PARENT_LICENSE_CODE = "ParentLicenseCode";
        internal const String KEY_ORGANISATION = "Organisation";
        internal const String KEY_COMPLETE_ACT_CODE = "CompleteActivationCode";
        internal const String KEY_DATABASE_VERSION = "DatabaseVersion";
        internal const String KEY_SOFTWARE_VERSION = "SoftwareVersion";
        internal const String KEY_MODELNAME = "ModelName";
        internal const String KEY_COMPUTER_NAME = "ComputerName";
        internal const String KEY_ENDDATE = "EndDate";
        internal const String KEY_PLATFORM = "Platform";
        internal const String KEY_DEVICETYPE = "DeviceType";

        /// <summary>
        /// SLC error code from extranet activation
        /// </summary>
        public const int SLC_ERROR_CLIENT_ALREADY_REGISTERED = 1707;
        /// <summary>
        /// Error codes returned by the extranet activation service.
        /// </summary>
        public const int SLC_ERROR_CLIENT_NOT_FOUND_RENEW = 1711;
        public const int SLC_ERROR_CLIENT_NOT_FOUND_UPDATE = 1712;
        public const int SLC_ERROR_CLIENT_RENEW_COMPUTERNAME_MISMATCH = 1732;
    }
}
