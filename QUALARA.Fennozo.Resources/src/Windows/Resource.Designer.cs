namespace QUALARA.Fennozo.Resources.Windows {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resource {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resource() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QUALARA.Fennozo.Resources.Windows.Resource", typeof(Resource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string ACCESS_TO_QUALARA_SUBSCR_SERVER_FAILED {
            get {
                return ResourceManager.GetString("ACCESS_TO_QUALARA_SUBSCR_SERVER_FAILED", resourceCulture);
            }
        }
        
        public static string ACTIVATE {
            get {
                return ResourceManager.GetString("ACTIVATE", resourceCulture);
            }
        }
        
        public static string ACTIVATE_WITH_INTERNET {
            get {
                return ResourceManager.GetString("ACTIVATE_WITH_INTERNET", resourceCulture);
            }
        }
        
        public static string ACTIVATE_WITH_PHONE {
            get {
                return ResourceManager.GetString("ACTIVATE_WITH_PHONE", resourceCulture);
            }
        }
        
        public static string ACTIVATION {
            get {
                return ResourceManager.GetString("ACTIVATION", resourceCulture);
            }
        }
        
        public static string ACTIVATION_CONTACT_HELPDESK_PHONENUMBER {
            get {
                return ResourceManager.GetString("ACTIVATION_CONTACT_HELPDESK_PHONENUMBER", resourceCulture);
            }
        }
        
        public static string ACTIVATION_QUALARA_DEMO_MODE {
            get {
                return ResourceManager.GetString("ACTIVATION_QUALARA_DEMO_MODE", resourceCulture);
            }
        }
        
        public static string ACTIVATION_QUALARA_DEMO_MODE_DESCRIPTION {
            get {
                return ResourceManager.GetString("ACTIVATION_QUALARA_DEMO_MODE_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string ACTIVATION_QUALARA_FULL_MODE {
            get {
                return ResourceManager.GetString("ACTIVATION_QUALARA_FULL_MODE", resourceCulture);
            }
        }
        
        public static string ACTIVATION_QUALARA_LICENSE_ACTIVATION {
            get {
                return ResourceManager.GetString("ACTIVATION_QUALARA_LICENSE_ACTIVATION", resourceCulture);
            }
        }
        
        public static string ACTIVATION_QUALARA_LICENSE_ACTIVATION_DESCRIPTION {
            get {
                return ResourceManager.GetString("ACTIVATION_QUALARA_LICENSE_ACTIVATION_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string ACTIVATION_QUALARA_LICENSE_REMOVAL_CODE_INSTRUCTIONS {
            get {
                return ResourceManager.GetString("ACTIVATION_QUALARA_LICENSE_REMOVAL_CODE_INSTRUCTIONS", resourceCulture);
            }
        }
        
        public static string ACTIVATION_QUALARA_LICENSE_RENEW {
            get {
                return ResourceManager.GetString("ACTIVATION_QUALARA_LICENSE_RENEW", resourceCulture);
            }
        }
        
        public static string ACTIVATION_QUALARA_LICENSE_RESET {
            get {
                return ResourceManager.GetString("ACTIVATION_QUALARA_LICENSE_RESET", resourceCulture);
            }
        }
        
        public static string ACTIVATION_QUALARA_SITE_COMPUTERNAME {
            get {
                return ResourceManager.GetString("ACTIVATION_QUALARA_SITE_COMPUTERNAME", resourceCulture);
            }
        }
        
        public static string ACTIVATION_HEADER_ACTIVATE_ONLINE {
            get {
                return ResourceManager.GetString("ACTIVATION_HEADER_ACTIVATE_ONLINE", resourceCulture);
            }
        }
        
        public static string ACTIVATION_HEADER_OFFLINE_ACTIVATE {
            get {
                return ResourceManager.GetString("ACTIVATION_HEADER_OFFLINE_ACTIVATE", resourceCulture);
            }
        }
        
        public static string ACTIVATION_HEADER_OFFLINE_LICENSE_CODE {
            get {
                return ResourceManager.GetString("ACTIVATION_HEADER_OFFLINE_LICENSE_CODE", resourceCulture);
            }
        }
        
        public static string ACTIVATION_HEADER_OFFLINE_RENEW {
            get {
                return ResourceManager.GetString("ACTIVATION_HEADER_OFFLINE_RENEW", resourceCulture);
            }
        }
        
        public static string ACTIVATION_HEADER_OFFLINE_SELECT_LICENSE_TYPE {
            get {
                return ResourceManager.GetString("ACTIVATION_HEADER_OFFLINE_SELECT_LICENSE_TYPE", resourceCulture);
            }
        }
        
        public static string ACTIVATION_HEADER_SELECT_APP_MODE {
            get {
                return ResourceManager.GetString("ACTIVATION_HEADER_SELECT_APP_MODE", resourceCulture);
            }
        }
        
        public static string ACTIVATION_HEADER_SELECT_DEMO_EDITION {
            get {
                return ResourceManager.GetString("ACTIVATION_HEADER_SELECT_DEMO_EDITION", resourceCulture);
            }
        }
        
        public static string ACTIVATION_HEADER_SUBSCRIPTION_INFO {
            get {
                return ResourceManager.GetString("ACTIVATION_HEADER_SUBSCRIPTION_INFO", resourceCulture);
            }
        }
        
        public static string ACTIVATION_LICENSE_CODE {
            get {
                return ResourceManager.GetString("ACTIVATION_LICENSE_CODE", resourceCulture);
            }
        }
        
        public static string ACTIVATION_OFFLINE_ACTIVATION_CODE {
            get {
                return ResourceManager.GetString("ACTIVATION_OFFLINE_ACTIVATION_CODE", resourceCulture);
            }
        }
        
        public static string ACTIVATION_OFFLINE_CONTACT_HELPDESK {
            get {
                return ResourceManager.GetString("ACTIVATION_OFFLINE_CONTACT_HELPDESK", resourceCulture);
            }
        }
        
        public static string ACTIVATION_OFFLINE_ERROR_MESSAGE {
            get {
                return ResourceManager.GetString("ACTIVATION_OFFLINE_ERROR_MESSAGE", resourceCulture);
            }
        }
        
        public static string ACTIVATION_OFFLINE_PASS_ID_NUMBER {
            get {
                return ResourceManager.GetString("ACTIVATION_OFFLINE_PASS_ID_NUMBER", resourceCulture);
            }
        }
        
        public static string ACTIVATION_OFFLINE_PHONE_HELPDESK {
            get {
                return ResourceManager.GetString("ACTIVATION_OFFLINE_PHONE_HELPDESK", resourceCulture);
            }
        }
        
        public static string ACTIVATION_OFFLINE_SELECT_EDITION {
            get {
                return ResourceManager.GetString("ACTIVATION_OFFLINE_SELECT_EDITION", resourceCulture);
            }
        }
        
        public static string ACTIVATION_OFFLINE_SELECT_ENDDATE {
            get {
                return ResourceManager.GetString("ACTIVATION_OFFLINE_SELECT_ENDDATE", resourceCulture);
            }
        }
        
        public static string ACTIVATION_OFFLINE_SINGLE_SEAT_ACT_FAILED {
            get {
                return ResourceManager.GetString("ACTIVATION_OFFLINE_SINGLE_SEAT_ACT_FAILED", resourceCulture);
            }
        }
        
        public static string ACTIVATION_OFFLINE_SITE_LICENSE_CODE {
            get {
                return ResourceManager.GetString("ACTIVATION_OFFLINE_SITE_LICENSE_CODE", resourceCulture);
            }
        }
        
        public static string ACTIVATION_OFFLINE_SITE_LICENSE_ORGANISATION {
            get {
                return ResourceManager.GetString("ACTIVATION_OFFLINE_SITE_LICENSE_ORGANISATION", resourceCulture);
            }
        }
        
        public static string ACTIVATION_OFFLINE_SLC_ACT_FAILED {
            get {
                return ResourceManager.GetString("ACTIVATION_OFFLINE_SLC_ACT_FAILED", resourceCulture);
            }
        }
        
        public static string ACTIVATION_ONE_TIME_REMOVAL_CODE {
            get {
                return ResourceManager.GetString("ACTIVATION_ONE_TIME_REMOVAL_CODE", resourceCulture);
            }
        }
        
        public static string ACTIVATION_PAGE_TITLE {
            get {
                return ResourceManager.GetString("ACTIVATION_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string ACTIVATION_REMOVAL_CODE {
            get {
                return ResourceManager.GetString("ACTIVATION_REMOVAL_CODE", resourceCulture);
            }
        }
        
        public static string ACTIVATION_REQUIRED_TO_RELEASE_LICENCE {
            get {
                return ResourceManager.GetString("ACTIVATION_REQUIRED_TO_RELEASE_LICENCE", resourceCulture);
            }
        }
        
        public static string ACTIVATION_RESULT_HEADER_FAILED {
            get {
                return ResourceManager.GetString("ACTIVATION_RESULT_HEADER_FAILED", resourceCulture);
            }
        }
        
        public static string ACTIVATION_RESULT_HEADER_RENEW_FAILED {
            get {
                return ResourceManager.GetString("ACTIVATION_RESULT_HEADER_RENEW_FAILED", resourceCulture);
            }
        }
        
        public static string ACTIVATION_RESULT_HEADER_RENEWAL_SUCCESS {
            get {
                return ResourceManager.GetString("ACTIVATION_RESULT_HEADER_RENEWAL_SUCCESS", resourceCulture);
            }
        }
        
        public static string ACTIVATION_RESULT_HEADER_RESET_FAILED {
            get {
                return ResourceManager.GetString("ACTIVATION_RESULT_HEADER_RESET_FAILED", resourceCulture);
            }
        }
        
        public static string ACTIVATION_RESULT_HEADER_RESET_SUCCESS {
            get {
                return ResourceManager.GetString("ACTIVATION_RESULT_HEADER_RESET_SUCCESS", resourceCulture);
            }
        }
        
        public static string ACTIVATION_RESULT_HEADER_SUCCESS {
            get {
                return ResourceManager.GetString("ACTIVATION_RESULT_HEADER_SUCCESS", resourceCulture);
            }
        }
        
        public static string ACTIVATION_RESULT_HEADER_UPDATING_FAILED {
            get {
                return ResourceManager.GetString("ACTIVATION_RESULT_HEADER_UPDATING_FAILED", resourceCulture);
            }
        }
        
        public static string ACTIVATION_RESULT_HEADER_UPDATING_SUCCESS {
            get {
                return ResourceManager.GetString("ACTIVATION_RESULT_HEADER_UPDATING_SUCCESS", resourceCulture);
            }
        }
        
        public static string ACTIVATION_RESULT_SUBSCRIPTION_END_DATE {
            get {
                return ResourceManager.GetString("ACTIVATION_RESULT_SUBSCRIPTION_END_DATE", resourceCulture);
            }
        }
        
        public static string ACTIVATION_SELECT_EDITION {
            get {
                return ResourceManager.GetString("ACTIVATION_SELECT_EDITION", resourceCulture);
            }
        }
        
        public static string ACTIVATION_SUBSCRIPTION_GRACE_PERIOD_WARNING {
            get {
                return ResourceManager.GetString("ACTIVATION_SUBSCRIPTION_GRACE_PERIOD_WARNING", resourceCulture);
            }
        }
        
        public static string ACTIVATION_SUBSCRIPTION_INFO_NO_CONNECTION {
            get {
                return ResourceManager.GetString("ACTIVATION_SUBSCRIPTION_INFO_NO_CONNECTION", resourceCulture);
            }
        }
        
        public static string ACTIVATION_SUBSCRIPTION_LICENSE_EXPIRED {
            get {
                return ResourceManager.GetString("ACTIVATION_SUBSCRIPTION_LICENSE_EXPIRED", resourceCulture);
            }
        }
        
        public static string ACTIVATION_WRITE_DOWN_REMOVALCODE {
            get {
                return ResourceManager.GetString("ACTIVATION_WRITE_DOWN_REMOVALCODE", resourceCulture);
            }
        }
        
        public static string AN_ERROR_OCCURRED {
            get {
                return ResourceManager.GetString("AN_ERROR_OCCURRED", resourceCulture);
            }
        }
        
        public static string API_BASE_URL_LABEL {
            get {
                return ResourceManager.GetString("API_BASE_URL_LABEL", resourceCulture);
            }
        }
        
        public static string APP_KEEP_RUNNING_IN_BACKGROUND {
            get {
                return ResourceManager.GetString("APP_KEEP_RUNNING_IN_BACKGROUND", resourceCulture);
            }
        }
        
        public static string APP_MODE {
            get {
                return ResourceManager.GetString("APP_MODE", resourceCulture);
            }
        }
        
        public static string APP_RUNNING_ON_VM_WARNING {
            get {
                return ResourceManager.GetString("APP_RUNNING_ON_VM_WARNING", resourceCulture);
            }
        }
        
        public static string AUTO_START_APPLICATION {
            get {
                return ResourceManager.GetString("AUTO_START_APPLICATION", resourceCulture);
            }
        }
        
        public static string AUTOMATIC_UPDATING_WILL_BE_RESUMED {
            get {
                return ResourceManager.GetString("AUTOMATIC_UPDATING_WILL_BE_RESUMED", resourceCulture);
            }
        }
        
        public static string AVAILABLE_UPDATES {
            get {
                return ResourceManager.GetString("AVAILABLE_UPDATES", resourceCulture);
            }
        }
        
        public static string BACKGROUND_SCHEDULER_EXCEPTION {
            get {
                return ResourceManager.GetString("BACKGROUND_SCHEDULER_EXCEPTION", resourceCulture);
            }
        }
        
        public static string BODYSTYLE {
            get {
                return ResourceManager.GetString("BODYSTYLE", resourceCulture);
            }
        }
        
        public static string BODYSTYLE_TYPE {
            get {
                return ResourceManager.GetString("BODYSTYLE_TYPE", resourceCulture);
            }
        }
        
        public static string BREADCRUMB_START {
            get {
                return ResourceManager.GetString("BREADCRUMB_START", resourceCulture);
            }
        }
        
        public static string BROWSE_OFFLINE_DATA_FOLDER {
            get {
                return ResourceManager.GetString("BROWSE_OFFLINE_DATA_FOLDER", resourceCulture);
            }
        }
        
        public static string BTN_BACK {
            get {
                return ResourceManager.GetString("BTN_BACK", resourceCulture);
            }
        }
        
        public static string BTN_CAP_BROWSE {
            get {
                return ResourceManager.GetString("BTN_CAP_BROWSE", resourceCulture);
            }
        }
        
        public static string BTN_CAP_CHANGE {
            get {
                return ResourceManager.GetString("BTN_CAP_CHANGE", resourceCulture);
            }
        }
        
        public static string BTN_SUBMIT {
            get {
                return ResourceManager.GetString("BTN_SUBMIT", resourceCulture);
            }
        }
        
        public static string BUY_A_LICENSE {
            get {
                return ResourceManager.GetString("BUY_A_LICENSE", resourceCulture);
            }
        }
        
        public static string CANCEL {
            get {
                return ResourceManager.GetString("CANCEL", resourceCulture);
            }
        }
        
        public static string CANCEL_DOWNLOAD {
            get {
                return ResourceManager.GetString("CANCEL_DOWNLOAD", resourceCulture);
            }
        }
        
        public static string CANCEL_SEARCHING_UPDATES {
            get {
                return ResourceManager.GetString("CANCEL_SEARCHING_UPDATES", resourceCulture);
            }
        }
        
        public static string CANNOT_CONNECT_TO_SUBSCRIPTION_SERVER {
            get {
                return ResourceManager.GetString("CANNOT_CONNECT_TO_SUBSCRIPTION_SERVER", resourceCulture);
            }
        }
        
        public static string CHANGE_APP_SETTING_TO_ALLOW_MOBILE_DATA {
            get {
                return ResourceManager.GetString("CHANGE_APP_SETTING_TO_ALLOW_MOBILE_DATA", resourceCulture);
            }
        }
        
        public static string CHE_COLOR_HEADER {
            get {
                return ResourceManager.GetString("CHE_COLOR_HEADER", resourceCulture);
            }
        }
        
        public static string CHE_COLOR_LABEL {
            get {
                return ResourceManager.GetString("CHE_COLOR_LABEL", resourceCulture);
            }
        }
        
        public static string CHECK_AVAILABLE_SOFTWARE_UPDATES {
            get {
                return ResourceManager.GetString("CHECK_AVAILABLE_SOFTWARE_UPDATES", resourceCulture);
            }
        }
        
        public static string CHECK_QUALARA_PREFERENCES {
            get {
                return ResourceManager.GetString("CHECK_QUALARA_PREFERENCES", resourceCulture);
            }
        }
        
        public static string CHECK_FOR_UPDATED_CONFIG_FILE {
            get {
                return ResourceManager.GetString("CHECK_FOR_UPDATED_CONFIG_FILE", resourceCulture);
            }
        }
        
        public static string CHECK_FOR_UPDATES {
            get {
                return ResourceManager.GetString("CHECK_FOR_UPDATES", resourceCulture);
            }
        }
        
        public static string CHECK_FULL_DATARELEASEFILE {
            get {
                return ResourceManager.GetString("CHECK_FULL_DATARELEASEFILE", resourceCulture);
            }
        }
        
        public static string CHECK_LOG_FOR_DETAILS {
            get {
                return ResourceManager.GetString("CHECK_LOG_FOR_DETAILS", resourceCulture);
            }
        }
        
        public static string CHECKING_DATA_RELEASE {
            get {
                return ResourceManager.GetString("CHECKING_DATA_RELEASE", resourceCulture);
            }
        }
        
        public static string CHECKING_FOR_DB_UPDATES {
            get {
                return ResourceManager.GetString("CHECKING_FOR_DB_UPDATES", resourceCulture);
            }
        }
        
        public static string CHECKING_FOR_FULL_DATA_RELEASE {
            get {
                return ResourceManager.GetString("CHECKING_FOR_FULL_DATA_RELEASE", resourceCulture);
            }
        }
        
        public static string CHECKING_FOR_SW_UPDATE {
            get {
                return ResourceManager.GetString("CHECKING_FOR_SW_UPDATE", resourceCulture);
            }
        }
        
        public static string CHECKING_SW_VERSION {
            get {
                return ResourceManager.GetString("CHECKING_SW_VERSION", resourceCulture);
            }
        }
        
        public static string CHOOSE_ANOTHER_LOCATION {
            get {
                return ResourceManager.GetString("CHOOSE_ANOTHER_LOCATION", resourceCulture);
            }
        }
        
        public static string CLEAR {
            get {
                return ResourceManager.GetString("CLEAR", resourceCulture);
            }
        }
        
        public static string COLOR_BLUE {
            get {
                return ResourceManager.GetString("COLOR_BLUE", resourceCulture);
            }
        }
        
        public static string COLOR_GREEN {
            get {
                return ResourceManager.GetString("COLOR_GREEN", resourceCulture);
            }
        }
        
        public static string COLOR_WHITE {
            get {
                return ResourceManager.GetString("COLOR_WHITE", resourceCulture);
            }
        }
        
        public static string COMPARING_CREATING_UPDATE_LIST {
            get {
                return ResourceManager.GetString("COMPARING_CREATING_UPDATE_LIST", resourceCulture);
            }
        }
        
        public static string COMPUTER_NAME {
            get {
                return ResourceManager.GetString("COMPUTER_NAME", resourceCulture);
            }
        }
        
        public static string CONNECTION_TIMED_OUT {
            get {
                return ResourceManager.GetString("CONNECTION_TIMED_OUT", resourceCulture);
            }
        }
        
        public static string CONTACT_ASS_TIMEZONE {
            get {
                return ResourceManager.GetString("CONTACT_ASS_TIMEZONE", resourceCulture);
            }
        }
        
        public static string CONTACT_SOLMEVEL_CUSTOMER_SERVICES {
            get {
                return ResourceManager.GetString("CONTACT_SOLMEVEL_CUSTOMER_SERVICES", resourceCulture);
            }
        }
        
        public static string CONTACT_SOLMEVEL_FOR_SUPPORT {
            get {
                return ResourceManager.GetString("CONTACT_SOLMEVEL_FOR_SUPPORT", resourceCulture);
            }
        }
        
        public static string CONTACT_SOLMEVEL_IF_PERSISTS {
            get {
                return ResourceManager.GetString("CONTACT_SOLMEVEL_IF_PERSISTS", resourceCulture);
            }
        }
        
        public static string CONTACT_SOLMEVEL_OFFICE_HOURS {
            get {
                return ResourceManager.GetString("CONTACT_SOLMEVEL_OFFICE_HOURS", resourceCulture);
            }
        }
        
        public static string CONTACT_SOLMEVEL_TIMEZONE {
            get {
                return ResourceManager.GetString("CONTACT_SOLMEVEL_TIMEZONE", resourceCulture);
            }
        }
        
        public static string CONTACT_INFO_ASS {
            get {
                return ResourceManager.GetString("CONTACT_INFO_ASS", resourceCulture);
            }
        }
        
        public static string CONTACT_INFO_SOLMEVEL {
            get {
                return ResourceManager.GetString("CONTACT_INFO_SOLMEVEL", resourceCulture);
            }
        }
        
        public static string CONTACT_INFO_FAX {
            get {
                return ResourceManager.GetString("CONTACT_INFO_FAX", resourceCulture);
            }
        }
        
        public static string CONTACT_INFO_TELEPHONE {
            get {
                return ResourceManager.GetString("CONTACT_INFO_TELEPHONE", resourceCulture);
            }
        }
        
        public static string CONTACT_PAGE_SOLMEVEL {
            get {
                return ResourceManager.GetString("CONTACT_PAGE_SOLMEVEL", resourceCulture);
            }
        }
        
        public static string CONTACT_SYS_ADMIN_IF_ERROR_PERSISTS {
            get {
                return ResourceManager.GetString("CONTACT_SYS_ADMIN_IF_ERROR_PERSISTS", resourceCulture);
            }
        }
        
        public static string CONTINUE {
            get {
                return ResourceManager.GetString("CONTINUE", resourceCulture);
            }
        }
        
        public static string CONTINUE_DEMO {
            get {
                return ResourceManager.GetString("CONTINUE_DEMO", resourceCulture);
            }
        }
        
        public static string COPY {
            get {
                return ResourceManager.GetString("COPY", resourceCulture);
            }
        }
        
        public static string COPY_CONFIG_FILE_PACKAGE {
            get {
                return ResourceManager.GetString("COPY_CONFIG_FILE_PACKAGE", resourceCulture);
            }
        }
        
        public static string COPY_DEMO_DB_PACKAGE {
            get {
                return ResourceManager.GetString("COPY_DEMO_DB_PACKAGE", resourceCulture);
            }
        }
        
        public static string COPY_FOOTER_LOGO_PACKAGE {
            get {
                return ResourceManager.GetString("COPY_FOOTER_LOGO_PACKAGE", resourceCulture);
            }
        }
        
        public static string COPY_UPDATE_CONFIG_FILE {
            get {
                return ResourceManager.GetString("COPY_UPDATE_CONFIG_FILE", resourceCulture);
            }
        }
        
        public static string COPY_VENDOR_LOGO_PACKAGE {
            get {
                return ResourceManager.GetString("COPY_VENDOR_LOGO_PACKAGE", resourceCulture);
            }
        }
        
        public static string COPYING_DATA {
            get {
                return ResourceManager.GetString("COPYING_DATA", resourceCulture);
            }
        }
        
        public static string COUNTRY_AUT {
            get {
                return ResourceManager.GetString("COUNTRY_AUT", resourceCulture);
            }
        }
        
        public static string COUNTRY_BEL {
            get {
                return ResourceManager.GetString("COUNTRY_BEL", resourceCulture);
            }
        }
        
        public static string COUNTRY_CAN {
            get {
                return ResourceManager.GetString("COUNTRY_CAN", resourceCulture);
            }
        }
        
        public static string COUNTRY_CHANGE_ERROR {
            get {
                return ResourceManager.GetString("COUNTRY_CHANGE_ERROR", resourceCulture);
            }
        }
        
        public static string COUNTRY_CHE {
            get {
                return ResourceManager.GetString("COUNTRY_CHE", resourceCulture);
            }
        }
        
        public static string COUNTRY_DEN {
            get {
                return ResourceManager.GetString("COUNTRY_DEN", resourceCulture);
            }
        }
        
        public static string COUNTRY_FIN {
            get {
                return ResourceManager.GetString("COUNTRY_FIN", resourceCulture);
            }
        }
        
        public static string COUNTRY_FRO {
            get {
                return ResourceManager.GetString("COUNTRY_FRO", resourceCulture);
            }
        }
        
        public static string COUNTRY_GER {
            get {
                return ResourceManager.GetString("COUNTRY_GER", resourceCulture);
            }
        }
        
        public static string COUNTRY_LIE {
            get {
                return ResourceManager.GetString("COUNTRY_LIE", resourceCulture);
            }
        }
        
        public static string COUNTRY_NLD {
            get {
                return ResourceManager.GetString("COUNTRY_NLD", resourceCulture);
            }
        }
        
        public static string COUNTRY_NOR {
            get {
                return ResourceManager.GetString("COUNTRY_NOR", resourceCulture);
            }
        }
        
        public static string COUNTRY_OTHER {
            get {
                return ResourceManager.GetString("COUNTRY_OTHER", resourceCulture);
            }
        }
        
        public static string COUNTRY_SE {
            get {
                return ResourceManager.GetString("COUNTRY_SE", resourceCulture);
            }
        }
        
        public static string COUNTRY_UK {
            get {
                return ResourceManager.GetString("COUNTRY_UK", resourceCulture);
            }
        }
        
        public static string COUNTRY_UKR {
            get {
                return ResourceManager.GetString("COUNTRY_UKR", resourceCulture);
            }
        }
        
        public static string COUNTRY_USA {
            get {
                return ResourceManager.GetString("COUNTRY_USA", resourceCulture);
            }
        }
        
        public static string CROSSMESSAGING_DEVICE_CANNOT_SEND_EMAIL {
            get {
                return ResourceManager.GetString("CROSSMESSAGING_DEVICE_CANNOT_SEND_EMAIL", resourceCulture);
            }
        }
        
        public static string CROSSMESSAGING_FAILED {
            get {
                return ResourceManager.GetString("CROSSMESSAGING_FAILED", resourceCulture);
            }
        }
        
        public static string CROSSMESSAGING_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("CROSSMESSAGING_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        public static string CROSSMESSAGING_SEND_MAIL_FAILED {
            get {
                return ResourceManager.GetString("CROSSMESSAGING_SEND_MAIL_FAILED", resourceCulture);
            }
        }
        
        public static string CROSSMESSAGING_SETUP_MAILACCOUNT {
            get {
                return ResourceManager.GetString("CROSSMESSAGING_SETUP_MAILACCOUNT", resourceCulture);
            }
        }
        
        public static string QUALARA_APP_MISSING_REQ_PERMISSIONS {
            get {
                return ResourceManager.GetString("QUALARA_APP_MISSING_REQ_PERMISSIONS", resourceCulture);
            }
        }
        
        public static string QUALARA_BC_START {
            get {
                return ResourceManager.GetString("QUALARA_BC_START", resourceCulture);
            }
        }
        
        public static string QUALARA_CAMELCASE {
            get {
                return ResourceManager.GetString("QUALARA_CAMELCASE", resourceCulture);
            }
        }
        
        public static string QUALARA_DATA_RESET {
            get {
                return ResourceManager.GetString("QUALARA_DATA_RESET", resourceCulture);
            }
        }
        
        public static string QUALARA_DB_ALL_REGIONS {
            get {
                return ResourceManager.GetString("QUALARA_DB_ALL_REGIONS", resourceCulture);
            }
        }
        
        public static string QUALARA_GATEWAY {
            get {
                return ResourceManager.GetString("QUALARA_GATEWAY", resourceCulture);
            }
        }
        
        public static string QUALARA_LOWERCASE {
            get {
                return ResourceManager.GetString("QUALARA_LOWERCASE", resourceCulture);
            }
        }
        
        public static string QUALARA_MGMT_MENU_LABEL {
            get {
                return ResourceManager.GetString("QUALARA_MGMT_MENU_LABEL", resourceCulture);
            }
        }
        
        public static string QUALARA_MGMT_QUIT {
            get {
                return ResourceManager.GetString("QUALARA_MGMT_QUIT", resourceCulture);
            }
        }
        
        public static string QUALARA_PRODUCT_EDITION_RDW {
            get {
                return ResourceManager.GetString("QUALARA_PRODUCT_EDITION_RDW", resourceCulture);
            }
        }
        
        public static string QUALARA_PRODUCT_EDITION_RDW_DESCRIPTION {
            get {
                return ResourceManager.GetString("QUALARA_PRODUCT_EDITION_RDW_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string QUALARA_PRODUCT_EDITION_RDW_LITE {
            get {
                return ResourceManager.GetString("QUALARA_PRODUCT_EDITION_RDW_LITE", resourceCulture);
            }
        }
        
        public static string QUALARA_PRODUCT_EDITION_RDW_LITE_DESCRIPTION {
            get {
                return ResourceManager.GetString("QUALARA_PRODUCT_EDITION_RDW_LITE_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string QUALARA_PRODUCT_EDITION_RDW_PLUS {
            get {
                return ResourceManager.GetString("QUALARA_PRODUCT_EDITION_RDW_PLUS", resourceCulture);
            }
        }
        
        public static string QUALARA_PRODUCT_EDITION_RDW_PLUS_DESCRIPTION {
            get {
                return ResourceManager.GetString("QUALARA_PRODUCT_EDITION_RDW_PLUS_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string QUALARA_PRODUCT_EDITION_RDW_PLUS_LITE {
            get {
                return ResourceManager.GetString("QUALARA_PRODUCT_EDITION_RDW_PLUS_LITE", resourceCulture);
            }
        }
        
        public static string QUALARA_PRODUCT_EDITION_RDW_PLUS_LITE_DESCRIPTION {
            get {
                return ResourceManager.GetString("QUALARA_PRODUCT_EDITION_RDW_PLUS_LITE_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string QUALARA_PRODUCT_EDITION_RDW_RSA {
            get {
                return ResourceManager.GetString("QUALARA_PRODUCT_EDITION_RDW_RSA", resourceCulture);
            }
        }
        
        public static string QUALARA_PRODUCT_EDITION_RDW_RSA_DESCRIPTION {
            get {
                return ResourceManager.GetString("QUALARA_PRODUCT_EDITION_RDW_RSA_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string QUALARA_PRODUCT_EDITION_STD {
            get {
                return ResourceManager.GetString("QUALARA_PRODUCT_EDITION_STD", resourceCulture);
            }
        }
        
        public static string QUALARA_PRODUCT_EDITION_STD_BASIC {
            get {
                return ResourceManager.GetString("QUALARA_PRODUCT_EDITION_STD_BASIC", resourceCulture);
            }
        }
        
        public static string QUALARA_PRODUCT_EDITION_STD_DESCRIPTION {
            get {
                return ResourceManager.GetString("QUALARA_PRODUCT_EDITION_STD_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string QUALARA_PRODUCT_EDITION_STD_LITE {
            get {
                return ResourceManager.GetString("QUALARA_PRODUCT_EDITION_STD_LITE", resourceCulture);
            }
        }
        
        public static string QUALARA_PRODUCT_EDITION_STD_LITE_DESCRIPTION {
            get {
                return ResourceManager.GetString("QUALARA_PRODUCT_EDITION_STD_LITE_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string QUALARA_PRODUCT_EDITION_STD_RSA {
            get {
                return ResourceManager.GetString("QUALARA_PRODUCT_EDITION_STD_RSA", resourceCulture);
            }
        }
        
        public static string QUALARA_PRODUCT_EDITION_STD_RSA_DESCRIPTION {
            get {
                return ResourceManager.GetString("QUALARA_PRODUCT_EDITION_STD_RSA_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string QUALARA_PRODUCT_EDITION_VIN {
            get {
                return ResourceManager.GetString("QUALARA_PRODUCT_EDITION_VIN", resourceCulture);
            }
        }
        
        public static string QUALARA_PRODUCT_EDITION_VIN_DESCRIPTION {
            get {
                return ResourceManager.GetString("QUALARA_PRODUCT_EDITION_VIN_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string QUALARA_STATUS {
            get {
                return ResourceManager.GetString("QUALARA_STATUS", resourceCulture);
            }
        }
        
        public static string QUALARA_UPPERCASE {
            get {
                return ResourceManager.GetString("QUALARA_UPPERCASE", resourceCulture);
            }
        }
        
        public static string CRSDATABASE_LABEL {
            get {
                return ResourceManager.GetString("CRSDATABASE_LABEL", resourceCulture);
            }
        }
        
        public static string CRSEDITION_LABEL {
            get {
                return ResourceManager.GetString("CRSEDITION_LABEL", resourceCulture);
            }
        }
        
        public static string CRSENDDATE_LABEL {
            get {
                return ResourceManager.GetString("CRSENDDATE_LABEL", resourceCulture);
            }
        }
        
        public static string CRSMNGT_MENU_ITEM_CONTACT {
            get {
                return ResourceManager.GetString("CRSMNGT_MENU_ITEM_CONTACT", resourceCulture);
            }
        }
        
        public static string CRSMNGT_MENU_ITEM_DIAGNOSTICS {
            get {
                return ResourceManager.GetString("CRSMNGT_MENU_ITEM_DIAGNOSTICS", resourceCulture);
            }
        }
        
        public static string CRSMNGT_MENU_ITEM_LICENCEMANAGEMENT {
            get {
                return ResourceManager.GetString("CRSMNGT_MENU_ITEM_LICENCEMANAGEMENT", resourceCulture);
            }
        }
        
        public static string CRSMNGT_MENU_ITEM_PREFERENCES {
            get {
                return ResourceManager.GetString("CRSMNGT_MENU_ITEM_PREFERENCES", resourceCulture);
            }
        }
        
        public static string CRSMNGT_MENU_ITEM_UPDATEMANAGEMENT {
            get {
                return ResourceManager.GetString("CRSMNGT_MENU_ITEM_UPDATEMANAGEMENT", resourceCulture);
            }
        }
        
        public static string CRSSOFTWARE_LABEL {
            get {
                return ResourceManager.GetString("CRSSOFTWARE_LABEL", resourceCulture);
            }
        }
        
        public static string CRSVEHICLE_FAVOURITES_ADD_TO_LIST {
            get {
                return ResourceManager.GetString("CRSVEHICLE_FAVOURITES_ADD_TO_LIST", resourceCulture);
            }
        }
        
        public static string CRSVEHICLE_FAVOURITES_ALREADY_IN_LIST {
            get {
                return ResourceManager.GetString("CRSVEHICLE_FAVOURITES_ALREADY_IN_LIST", resourceCulture);
            }
        }
        
        public static string CRSVEHICLE_FAVOURITES_EMPTY_LIST {
            get {
                return ResourceManager.GetString("CRSVEHICLE_FAVOURITES_EMPTY_LIST", resourceCulture);
            }
        }
        
        public static string CRSVEHICLE_FAVOURITES_REMOVE_ALL {
            get {
                return ResourceManager.GetString("CRSVEHICLE_FAVOURITES_REMOVE_ALL", resourceCulture);
            }
        }
        
        public static string CRSVEHICLE_FAVOURITES_REMOVE_ITEM {
            get {
                return ResourceManager.GetString("CRSVEHICLE_FAVOURITES_REMOVE_ITEM", resourceCulture);
            }
        }
        
        public static string CRSVEHICLE_FAVOURITES_SHOW_LIST {
            get {
                return ResourceManager.GetString("CRSVEHICLE_FAVOURITES_SHOW_LIST", resourceCulture);
            }
        }
        
        public static string CURRENT_DB_UPTODATE {
            get {
                return ResourceManager.GetString("CURRENT_DB_UPTODATE", resourceCulture);
            }
        }
        
        public static string CURRENT_SW_NOT_COMPATIBLE_DATA_UPDATE {
            get {
                return ResourceManager.GetString("CURRENT_SW_NOT_COMPATIBLE_DATA_UPDATE", resourceCulture);
            }
        }
        
        public static string CURRENTLY_OFFLINE_ACTIVATED {
            get {
                return ResourceManager.GetString("CURRENTLY_OFFLINE_ACTIVATED", resourceCulture);
            }
        }
        
        public static string CUSTOMSETTINGS_BE_ORGANISATIONCOMPANYID_LABEL {
            get {
                return ResourceManager.GetString("CUSTOMSETTINGS_BE_ORGANISATIONCOMPANYID_LABEL", resourceCulture);
            }
        }
        
        public static string CUSTOMSETTINGS_BE_ORGANISATIONID_LABEL {
            get {
                return ResourceManager.GetString("CUSTOMSETTINGS_BE_ORGANISATIONID_LABEL", resourceCulture);
            }
        }
        
        public static string CUSTOMSETTINGS_BE_TARGETORGANISATIONID_LABEL {
            get {
                return ResourceManager.GetString("CUSTOMSETTINGS_BE_TARGETORGANISATIONID_LABEL", resourceCulture);
            }
        }
        
        public static string CUSTOMSETTINGS_BE_TARGETORGCOMPID_LABEL {
            get {
                return ResourceManager.GetString("CUSTOMSETTINGS_BE_TARGETORGCOMPID_LABEL", resourceCulture);
            }
        }
        
        public static string CUSTOMSETTINGS_BE_USERID_LABEL {
            get {
                return ResourceManager.GetString("CUSTOMSETTINGS_BE_USERID_LABEL", resourceCulture);
            }
        }
        
        public static string CUSTOMSETTINGS_BE_USERNATIONID_LABEL {
            get {
                return ResourceManager.GetString("CUSTOMSETTINGS_BE_USERNATIONID_LABEL", resourceCulture);
            }
        }
        
        public static string DATA_UPDATE_MODE {
            get {
                return ResourceManager.GetString("DATA_UPDATE_MODE", resourceCulture);
            }
        }
        
        public static string DATABASE_SOURCE_LOCAL {
            get {
                return ResourceManager.GetString("DATABASE_SOURCE_LOCAL", resourceCulture);
            }
        }
        
        public static string DATABASE_SOURCE_ONLINE {
            get {
                return ResourceManager.GetString("DATABASE_SOURCE_ONLINE", resourceCulture);
            }
        }
        
        public static string DATABASE_UPDATE_AVAILABLE {
            get {
                return ResourceManager.GetString("DATABASE_UPDATE_AVAILABLE", resourceCulture);
            }
        }
        
        public static string DB_UPDATE_VERSION_AVAILABLE {
            get {
                return ResourceManager.GetString("DB_UPDATE_VERSION_AVAILABLE", resourceCulture);
            }
        }
        
        public static string DBREGION {
            get {
                return ResourceManager.GetString("DBREGION", resourceCulture);
            }
        }
        
        public static string DBREGION_ABBR_EU {
            get {
                return ResourceManager.GetString("DBREGION_ABBR_EU", resourceCulture);
            }
        }
        
        public static string DBREGION_ABBR_NOT_KNOWN {
            get {
                return ResourceManager.GetString("DBREGION_ABBR_NOT_KNOWN", resourceCulture);
            }
        }
        
        public static string DBREGION_ABBR_PAC {
            get {
                return ResourceManager.GetString("DBREGION_ABBR_PAC", resourceCulture);
            }
        }
        
        public static string DBREGION_ABBR_RSA {
            get {
                return ResourceManager.GetString("DBREGION_ABBR_RSA", resourceCulture);
            }
        }
        
        public static string DBREGION_ABBR_UK {
            get {
                return ResourceManager.GetString("DBREGION_ABBR_UK", resourceCulture);
            }
        }
        
        public static string DBREGION_ABBR_USA {
            get {
                return ResourceManager.GetString("DBREGION_ABBR_USA", resourceCulture);
            }
        }
        
        public static string DBREGION_CHANGED_ERROR {
            get {
                return ResourceManager.GetString("DBREGION_CHANGED_ERROR", resourceCulture);
            }
        }
        
        public static string DBREGION_EU {
            get {
                return ResourceManager.GetString("DBREGION_EU", resourceCulture);
            }
        }
        
        public static string DBREGION_PAC {
            get {
                return ResourceManager.GetString("DBREGION_PAC", resourceCulture);
            }
        }
        
        public static string DBREGION_RSA {
            get {
                return ResourceManager.GetString("DBREGION_RSA", resourceCulture);
            }
        }
        
        public static string DBREGION_UK {
            get {
                return ResourceManager.GetString("DBREGION_UK", resourceCulture);
            }
        }
        
        public static string DBREGION_USA {
            get {
                return ResourceManager.GetString("DBREGION_USA", resourceCulture);
            }
        }
        
        public static string DELETE {
            get {
                return ResourceManager.GetString("DELETE", resourceCulture);
            }
        }
        
        public static string DELETE_FROM_FAVOURITE_LIST {
            get {
                return ResourceManager.GetString("DELETE_FROM_FAVOURITE_LIST", resourceCulture);
            }
        }
        
        public static string DELETE_FROM_FAVOURITES {
            get {
                return ResourceManager.GetString("DELETE_FROM_FAVOURITES", resourceCulture);
            }
        }
        
        public static string DELETE_SELECTED {
            get {
                return ResourceManager.GetString("DELETE_SELECTED", resourceCulture);
            }
        }
        
        public static string DEMO_CAMEL_CASE {
            get {
                return ResourceManager.GetString("DEMO_CAMEL_CASE", resourceCulture);
            }
        }
        
        public static string DEMO_UPPERCASE {
            get {
                return ResourceManager.GetString("DEMO_UPPERCASE", resourceCulture);
            }
        }
        
        public static string DESELECT_ALL {
            get {
                return ResourceManager.GetString("DESELECT_ALL", resourceCulture);
            }
        }
        
        public static string DETERMINE_TYPE_DATA_UPDATE {
            get {
                return ResourceManager.GetString("DETERMINE_TYPE_DATA_UPDATE", resourceCulture);
            }
        }
        
        public static string DEVICE_ID_LABEL {
            get {
                return ResourceManager.GetString("DEVICE_ID_LABEL", resourceCulture);
            }
        }
        
        public static string DOCUMENT_VIEWER_UNABLE_DUE_ERROR {
            get {
                return ResourceManager.GetString("DOCUMENT_VIEWER_UNABLE_DUE_ERROR", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_BACKGROUND_ALREADY_STARTED {
            get {
                return ResourceManager.GetString("DOWNLOAD_BACKGROUND_ALREADY_STARTED", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_CANCEL_DOWNLOAD {
            get {
                return ResourceManager.GetString("DOWNLOAD_CANCEL_DOWNLOAD", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_COMPLETE_DB_REMOVE_CURRENT_DB {
            get {
                return ResourceManager.GetString("DOWNLOAD_COMPLETE_DB_REMOVE_CURRENT_DB", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_CONTINUE_WITH_DATA_UPDATE_CHECK {
            get {
                return ResourceManager.GetString("DOWNLOAD_CONTINUE_WITH_DATA_UPDATE_CHECK", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_IN_PROGRESS {
            get {
                return ResourceManager.GetString("DOWNLOAD_IN_PROGRESS", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_INSTALL_APP_UPDATE {
            get {
                return ResourceManager.GetString("DOWNLOAD_INSTALL_APP_UPDATE", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_INSTALL_UPDATES_NOW {
            get {
                return ResourceManager.GetString("DOWNLOAD_INSTALL_UPDATES_NOW", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_NEW_APP_AVAILABLE {
            get {
                return ResourceManager.GetString("DOWNLOAD_NEW_APP_AVAILABLE", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_NOT_ALLOWED_MOBILE_CONNECTION {
            get {
                return ResourceManager.GetString("DOWNLOAD_NOT_ALLOWED_MOBILE_CONNECTION", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_REMOVAL_ALL {
            get {
                return ResourceManager.GetString("DOWNLOAD_REMOVAL_ALL", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_STATUS_CANCELLED {
            get {
                return ResourceManager.GetString("DOWNLOAD_STATUS_CANCELLED", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_STATUS_DOWNLOADING {
            get {
                return ResourceManager.GetString("DOWNLOAD_STATUS_DOWNLOADING", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_STATUS_FINISHED {
            get {
                return ResourceManager.GetString("DOWNLOAD_STATUS_FINISHED", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_SUCCESSFUL {
            get {
                return ResourceManager.GetString("DOWNLOAD_SUCCESSFUL", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_UNKNOWN {
            get {
                return ResourceManager.GetString("DOWNLOAD_UNKNOWN", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_UPDATE_CLEANUP {
            get {
                return ResourceManager.GetString("DOWNLOAD_UPDATE_CLEANUP", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_UPDATES_NOW {
            get {
                return ResourceManager.GetString("DOWNLOAD_UPDATES_NOW", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_UPDATES_SUCCESSFUL {
            get {
                return ResourceManager.GetString("DOWNLOAD_UPDATES_SUCCESSFUL", resourceCulture);
            }
        }
        
        public static string DOWNLOADED_INSTALLED_LATEST_DB {
            get {
                return ResourceManager.GetString("DOWNLOADED_INSTALLED_LATEST_DB", resourceCulture);
            }
        }
        
        public static string EMAIL {
            get {
                return ResourceManager.GetString("EMAIL", resourceCulture);
            }
        }
        
        public static string EMPTY_QUALARA_RESULT_LIST {
            get {
                return ResourceManager.GetString("EMPTY_QUALARA_RESULT_LIST", resourceCulture);
            }
        }
        
        public static string EMPTY_EXTRA_MODEL_INFO_CAPTION {
            get {
                return ResourceManager.GetString("EMPTY_EXTRA_MODEL_INFO_CAPTION", resourceCulture);
            }
        }
        
        public static string EMPTY_MODEL_INFO_CAPTION {
            get {
                return ResourceManager.GetString("EMPTY_MODEL_INFO_CAPTION", resourceCulture);
            }
        }
        
        public static string EMPTY_ROOF_INFO_TYPE {
            get {
                return ResourceManager.GetString("EMPTY_ROOF_INFO_TYPE", resourceCulture);
            }
        }
        
        public static string EMPTY_STYLE_INFO_CAPTION {
            get {
                return ResourceManager.GetString("EMPTY_STYLE_INFO_CAPTION", resourceCulture);
            }
        }
        
        public static string ENABLE_MOBILE_DATA {
            get {
                return ResourceManager.GetString("ENABLE_MOBILE_DATA", resourceCulture);
            }
        }
        
        public static string ENABLE_ONLINE_SERVICE_VEHICLE_REQUEST {
            get {
                return ResourceManager.GetString("ENABLE_ONLINE_SERVICE_VEHICLE_REQUEST", resourceCulture);
            }
        }
        
        public static string END_DATE {
            get {
                return ResourceManager.GetString("END_DATE", resourceCulture);
            }
        }
        
        public static string ENTER_PASSWORD {
            get {
                return ResourceManager.GetString("ENTER_PASSWORD", resourceCulture);
            }
        }
        
        public static string ERROR_INFORMATION {
            get {
                return ResourceManager.GetString("ERROR_INFORMATION", resourceCulture);
            }
        }
        
        public static string ESTABLISH_INTERNET_CONNECTION {
            get {
                return ResourceManager.GetString("ESTABLISH_INTERNET_CONNECTION", resourceCulture);
            }
        }
        
        public static string EXCEPTION_INFO {
            get {
                return ResourceManager.GetString("EXCEPTION_INFO", resourceCulture);
            }
        }
        
        public static string EXCEPTION_MSG_FILETYPE_NOT_SUPPORTED {
            get {
                return ResourceManager.GetString("EXCEPTION_MSG_FILETYPE_NOT_SUPPORTED", resourceCulture);
            }
        }
        
        public static string EXTRA_INFO {
            get {
                return ResourceManager.GetString("EXTRA_INFO", resourceCulture);
            }
        }
        
        public static string EXTRACTING_DATA_FILE {
            get {
                return ResourceManager.GetString("EXTRACTING_DATA_FILE", resourceCulture);
            }
        }
        
        public static string EXTRACTING_THIS_DATA_FILE {
            get {
                return ResourceManager.GetString("EXTRACTING_THIS_DATA_FILE", resourceCulture);
            }
        }
        
        public static string EXTRACTING_VEHICLE_SELECTION_DB {
            get {
                return ResourceManager.GetString("EXTRACTING_VEHICLE_SELECTION_DB", resourceCulture);
            }
        }
        
        public static string FAILED_TO_OPEN_FAQ {
            get {
                return ResourceManager.GetString("FAILED_TO_OPEN_FAQ", resourceCulture);
            }
        }
        
        public static string FAILED_TO_OPEN_KB_DOCUMENT {
            get {
                return ResourceManager.GetString("FAILED_TO_OPEN_KB_DOCUMENT", resourceCulture);
            }
        }
        
        public static string FAILED_TO_OPEN_LICENSE_AGREEMENT {
            get {
                return ResourceManager.GetString("FAILED_TO_OPEN_LICENSE_AGREEMENT", resourceCulture);
            }
        }
        
        public static string FAILED_TO_OPEN_PRIVACY_STATEMENT {
            get {
                return ResourceManager.GetString("FAILED_TO_OPEN_PRIVACY_STATEMENT", resourceCulture);
            }
        }
        
        public static string FILE_INFO {
            get {
                return ResourceManager.GetString("FILE_INFO", resourceCulture);
            }
        }
        
        public static string FILE_NOT_FOUND_ON_SERVER {
            get {
                return ResourceManager.GetString("FILE_NOT_FOUND_ON_SERVER", resourceCulture);
            }
        }
        
        public static string FILES_ARE_MISSING {
            get {
                return ResourceManager.GetString("FILES_ARE_MISSING", resourceCulture);
            }
        }
        
        public static string FILES_TO_DOWNLOAD {
            get {
                return ResourceManager.GetString("FILES_TO_DOWNLOAD", resourceCulture);
            }
        }
        
        public static string FILTER_BY {
            get {
                return ResourceManager.GetString("FILTER_BY", resourceCulture);
            }
        }
        
        public static string FINISHED {
            get {
                return ResourceManager.GetString("FINISHED", resourceCulture);
            }
        }
        
        public static string FROM_TO {
            get {
                return ResourceManager.GetString("FROM_TO", resourceCulture);
            }
        }
        
        public static string FT_ALCOHOL {
            get {
                return ResourceManager.GetString("FT_ALCOHOL", resourceCulture);
            }
        }
        
        public static string FT_CNG {
            get {
                return ResourceManager.GetString("FT_CNG", resourceCulture);
            }
        }
        
        public static string FT_DIESEL {
            get {
                return ResourceManager.GetString("FT_DIESEL", resourceCulture);
            }
        }
        
        public static string FT_ELECTRIC {
            get {
                return ResourceManager.GetString("FT_ELECTRIC", resourceCulture);
            }
        }
        
        public static string FT_GAS {
            get {
                return ResourceManager.GetString("FT_GAS", resourceCulture);
            }
        }
        
        public static string FT_HYDROGEN {
            get {
                return ResourceManager.GetString("FT_HYDROGEN", resourceCulture);
            }
        }
        
        public static string FT_LNG {
            get {
                return ResourceManager.GetString("FT_LNG", resourceCulture);
            }
        }
        
        public static string FT_LPG {
            get {
                return ResourceManager.GetString("FT_LPG", resourceCulture);
            }
        }
        
        public static string FT_UNKNOWN {
            get {
                return ResourceManager.GetString("FT_UNKNOWN", resourceCulture);
            }
        }
        
        public static string FUEL_LABEL {
            get {
                return ResourceManager.GetString("FUEL_LABEL", resourceCulture);
            }
        }
        
        public static string FUELTYPE_ALCOHOL {
            get {
                return ResourceManager.GetString("FUELTYPE_ALCOHOL", resourceCulture);
            }
        }
        
        public static string FUELTYPE_CNG {
            get {
                return ResourceManager.GetString("FUELTYPE_CNG", resourceCulture);
            }
        }
        
        public static string FUELTYPE_ELECTRIC {
            get {
                return ResourceManager.GetString("FUELTYPE_ELECTRIC", resourceCulture);
            }
        }
        
        public static string FUELTYPE_HYDROGEN {
            get {
                return ResourceManager.GetString("FUELTYPE_HYDROGEN", resourceCulture);
            }
        }
        
        public static string FUELTYPE_LNG {
            get {
                return ResourceManager.GetString("FUELTYPE_LNG", resourceCulture);
            }
        }
        
        public static string FUELTYPE_LPG {
            get {
                return ResourceManager.GetString("FUELTYPE_LPG", resourceCulture);
            }
        }
        
        public static string FUELTYPE_UNKNOWN {
            get {
                return ResourceManager.GetString("FUELTYPE_UNKNOWN", resourceCulture);
            }
        }
        
        public static string FULL_DATA_RELEASE_AVAILABLE {
            get {
                return ResourceManager.GetString("FULL_DATA_RELEASE_AVAILABLE", resourceCulture);
            }
        }
        
        public static string FULL_DATABASE_DOWNLOAD_REQUIRED {
            get {
                return ResourceManager.GetString("FULL_DATABASE_DOWNLOAD_REQUIRED", resourceCulture);
            }
        }
        
        public static string FULL_RELEASE_FILES_MISSING {
            get {
                return ResourceManager.GetString("FULL_RELEASE_FILES_MISSING", resourceCulture);
            }
        }
        
        public static string FULL_RELEASE_MUST_BE_INSTALLED {
            get {
                return ResourceManager.GetString("FULL_RELEASE_MUST_BE_INSTALLED", resourceCulture);
            }
        }
        
        public static string GATEWAY_PASSWORD {
            get {
                return ResourceManager.GetString("GATEWAY_PASSWORD", resourceCulture);
            }
        }
        
        public static string GATEWAY_URL {
            get {
                return ResourceManager.GetString("GATEWAY_URL", resourceCulture);
            }
        }
        
        public static string GATEWAY_USER_NAME {
            get {
                return ResourceManager.GetString("GATEWAY_USER_NAME", resourceCulture);
            }
        }
        
        public static string GENERATING_DATASHEET {
            get {
                return ResourceManager.GetString("GENERATING_DATASHEET", resourceCulture);
            }
        }
        
        public static string GO_TO_HOME_SCREEN {
            get {
                return ResourceManager.GetString("GO_TO_HOME_SCREEN", resourceCulture);
            }
        }
        
        public static string GRAPHIC_PAGE_TITLE {
            get {
                return ResourceManager.GetString("GRAPHIC_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string HELP {
            get {
                return ResourceManager.GetString("HELP", resourceCulture);
            }
        }
        
        public static string HIDDEN_BUTTONS {
            get {
                return ResourceManager.GetString("HIDDEN_BUTTONS", resourceCulture);
            }
        }
        
        public static string HOME {
            get {
                return ResourceManager.GetString("HOME", resourceCulture);
            }
        }
        
        public static string HOURS {
            get {
                return ResourceManager.GetString("HOURS", resourceCulture);
            }
        }
        
        public static string HOW_TO_INSTALL_QUALARA_DATA {
            get {
                return ResourceManager.GetString("HOW_TO_INSTALL_QUALARA_DATA", resourceCulture);
            }
        }
        
        public static string ID_CODE {
            get {
                return ResourceManager.GetString("ID_CODE", resourceCulture);
            }
        }
        
        public static string INCORRECT_FORMAT {
            get {
                return ResourceManager.GetString("INCORRECT_FORMAT", resourceCulture);
            }
        }
        
        public static string INFO {
            get {
                return ResourceManager.GetString("INFO", resourceCulture);
            }
        }
        
        public static string INSTALL_OPTIONS {
            get {
                return ResourceManager.GetString("INSTALL_OPTIONS", resourceCulture);
            }
        }
        
        public static string INSTALL_UPDATE_DEVICE_CLEANUP_DEVICE {
            get {
                return ResourceManager.GetString("INSTALL_UPDATE_DEVICE_CLEANUP_DEVICE", resourceCulture);
            }
        }
        
        public static string INSTALL_WITH_INTERNET {
            get {
                return ResourceManager.GetString("INSTALL_WITH_INTERNET", resourceCulture);
            }
        }
        
        public static string INSTALLATION_FAILED {
            get {
                return ResourceManager.GetString("INSTALLATION_FAILED", resourceCulture);
            }
        }
        
        public static string INSTALLED_DB_UPDATES {
            get {
                return ResourceManager.GetString("INSTALLED_DB_UPDATES", resourceCulture);
            }
        }
        
        public static string INSTALLING_DOWNLOAD {
            get {
                return ResourceManager.GetString("INSTALLING_DOWNLOAD", resourceCulture);
            }
        }
        
        public static string INSTALLING_SW_UPDATE {
            get {
                return ResourceManager.GetString("INSTALLING_SW_UPDATE", resourceCulture);
            }
        }
        
        public static string INSTALLING_UPDATE {
            get {
                return ResourceManager.GetString("INSTALLING_UPDATE", resourceCulture);
            }
        }
        
        public static string INTERNET_CONNECTION_IS_REQUIRED {
            get {
                return ResourceManager.GetString("INTERNET_CONNECTION_IS_REQUIRED", resourceCulture);
            }
        }
        
        public static string INVALID_OFFLINE_DATA_FOLDER {
            get {
                return ResourceManager.GetString("INVALID_OFFLINE_DATA_FOLDER", resourceCulture);
            }
        }
        
        public static string INVALID_PASSWORD {
            get {
                return ResourceManager.GetString("INVALID_PASSWORD", resourceCulture);
            }
        }
        
        public static string KB_DOCUMENT_HEADER {
            get {
                return ResourceManager.GetString("KB_DOCUMENT_HEADER", resourceCulture);
            }
        }
        
        public static string KB_ENABLE_FEATURE {
            get {
                return ResourceManager.GetString("KB_ENABLE_FEATURE", resourceCulture);
            }
        }
        
        public static string KB_EXTRA_INFO {
            get {
                return ResourceManager.GetString("KB_EXTRA_INFO", resourceCulture);
            }
        }
        
        public static string KB_GROUP_AIRBAGS {
            get {
                return ResourceManager.GetString("KB_GROUP_AIRBAGS", resourceCulture);
            }
        }
        
        public static string KB_GROUP_ELECTRONICS {
            get {
                return ResourceManager.GetString("KB_GROUP_ELECTRONICS", resourceCulture);
            }
        }
        
        public static string KB_GROUP_ENGINE {
            get {
                return ResourceManager.GetString("KB_GROUP_ENGINE", resourceCulture);
            }
        }
        
        public static string KB_GROUP_EXTERIOR {
            get {
                return ResourceManager.GetString("KB_GROUP_EXTERIOR", resourceCulture);
            }
        }
        
        public static string KB_GROUP_FIRE {
            get {
                return ResourceManager.GetString("KB_GROUP_FIRE", resourceCulture);
            }
        }
        
        public static string KB_GROUP_FUEL {
            get {
                return ResourceManager.GetString("KB_GROUP_FUEL", resourceCulture);
            }
        }
        
        public static string KB_GROUP_MISCELLANEOUS {
            get {
                return ResourceManager.GetString("KB_GROUP_MISCELLANEOUS", resourceCulture);
            }
        }
        
        public static string KB_GROUP_PROPULSION {
            get {
                return ResourceManager.GetString("KB_GROUP_PROPULSION", resourceCulture);
            }
        }
        
        public static string KB_GROUP_SERVICE {
            get {
                return ResourceManager.GetString("KB_GROUP_SERVICE", resourceCulture);
            }
        }
        
        public static string KB_GROUP_SUSPENSION {
            get {
                return ResourceManager.GetString("KB_GROUP_SUSPENSION", resourceCulture);
            }
        }
        
        public static string KB_GROUP_UNKNOWN {
            get {
                return ResourceManager.GetString("KB_GROUP_UNKNOWN", resourceCulture);
            }
        }
        
        public static string KB_MESSAGE_EXTRA_INFO_AVAILABLE {
            get {
                return ResourceManager.GetString("KB_MESSAGE_EXTRA_INFO_AVAILABLE", resourceCulture);
            }
        }
        
        public static string KB_SUBMIT_INFO {
            get {
                return ResourceManager.GetString("KB_SUBMIT_INFO", resourceCulture);
            }
        }
        
        public static string KBDOC_STATUS_AVAILABLE {
            get {
                return ResourceManager.GetString("KBDOC_STATUS_AVAILABLE", resourceCulture);
            }
        }
        
        public static string KBDOC_STATUS_NO_CONTACT {
            get {
                return ResourceManager.GetString("KBDOC_STATUS_NO_CONTACT", resourceCulture);
            }
        }
        
        public static string KBDOC_STATUS_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("KBDOC_STATUS_NOT_AVAILABLE", resourceCulture);
            }
        }
        
        public static string KBDOC_STATUS_SERVICE_ERROR {
            get {
                return ResourceManager.GetString("KBDOC_STATUS_SERVICE_ERROR", resourceCulture);
            }
        }
        
        public static string KBDOC_STATUS_UNABLE_TO_CHECK {
            get {
                return ResourceManager.GetString("KBDOC_STATUS_UNABLE_TO_CHECK", resourceCulture);
            }
        }
        
        public static string LABEL_FAVOURITE {
            get {
                return ResourceManager.GetString("LABEL_FAVOURITE", resourceCulture);
            }
        }
        
        public static string LABEL_VEHICLE_LIST {
            get {
                return ResourceManager.GetString("LABEL_VEHICLE_LIST", resourceCulture);
            }
        }
        
        public static string LAST_AVAILABLE_UPDATE_CURRENT_SOFTWARE_VERSION {
            get {
                return ResourceManager.GetString("LAST_AVAILABLE_UPDATE_CURRENT_SOFTWARE_VERSION", resourceCulture);
            }
        }
        
        public static string LAST_CHECK {
            get {
                return ResourceManager.GetString("LAST_CHECK", resourceCulture);
            }
        }
        
        public static string LATEST_DATABASE_VERSION {
            get {
                return ResourceManager.GetString("LATEST_DATABASE_VERSION", resourceCulture);
            }
        }
        
        public static string LATEST_SOFTWARE_VERSION {
            get {
                return ResourceManager.GetString("LATEST_SOFTWARE_VERSION", resourceCulture);
            }
        }
        
        public static string LICENCE_ERROR_ACTIVATION_CODE {
            get {
                return ResourceManager.GetString("LICENCE_ERROR_ACTIVATION_CODE", resourceCulture);
            }
        }
        
        public static string LICENCE_ERROR_ON_VALIDATION {
            get {
                return ResourceManager.GetString("LICENCE_ERROR_ON_VALIDATION", resourceCulture);
            }
        }
        
        public static string LICENSE_AGREEMENT {
            get {
                return ResourceManager.GetString("LICENSE_AGREEMENT", resourceCulture);
            }
        }
        
        public static string LICENSE_CODE {
            get {
                return ResourceManager.GetString("LICENSE_CODE", resourceCulture);
            }
        }
        
        public static string LICENSE_DEMO_ACTIVATE_ERROR {
            get {
                return ResourceManager.GetString("LICENSE_DEMO_ACTIVATE_ERROR", resourceCulture);
            }
        }
        
        public static string LICENSE_ENTER_DETAILS_BELOW {
            get {
                return ResourceManager.GetString("LICENSE_ENTER_DETAILS_BELOW", resourceCulture);
            }
        }
        
        public static string LICENSE_FILE_NO_ACCESS {
            get {
                return ResourceManager.GetString("LICENSE_FILE_NO_ACCESS", resourceCulture);
            }
        }
        
        public static string LICENSE_REMOVED {
            get {
                return ResourceManager.GetString("LICENSE_REMOVED", resourceCulture);
            }
        }
        
        public static string LICENSE_TYPE {
            get {
                return ResourceManager.GetString("LICENSE_TYPE", resourceCulture);
            }
        }
        
        public static string LICENSE_TYPE_SINGLE_SEAT {
            get {
                return ResourceManager.GetString("LICENSE_TYPE_SINGLE_SEAT", resourceCulture);
            }
        }
        
        public static string LICENSE_TYPE_SINGLE_SEAT_DESCRIPTION {
            get {
                return ResourceManager.GetString("LICENSE_TYPE_SINGLE_SEAT_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string LICENSE_TYPE_SITE {
            get {
                return ResourceManager.GetString("LICENSE_TYPE_SITE", resourceCulture);
            }
        }
        
        public static string LICENSE_TYPE_SITE_DESCRIPTION {
            get {
                return ResourceManager.GetString("LICENSE_TYPE_SITE_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string LICENSECODE_LABEL {
            get {
                return ResourceManager.GetString("LICENSECODE_LABEL", resourceCulture);
            }
        }
        
        public static string LOADING {
            get {
                return ResourceManager.GetString("LOADING", resourceCulture);
            }
        }
        
        public static string LOADING_QUALARA_SUBSCRIPTION_DATA {
            get {
                return ResourceManager.GetString("LOADING_QUALARA_SUBSCRIPTION_DATA", resourceCulture);
            }
        }
        
        public static string MAIN_MENU_CUSTOMIZATION {
            get {
                return ResourceManager.GetString("MAIN_MENU_CUSTOMIZATION", resourceCulture);
            }
        }
        
        public static string MAKE {
            get {
                return ResourceManager.GetString("MAKE", resourceCulture);
            }
        }
        
        public static string MANUAL_SELECTION {
            get {
                return ResourceManager.GetString("MANUAL_SELECTION", resourceCulture);
            }
        }
        
        public static string MANUALLY {
            get {
                return ResourceManager.GetString("MANUALLY", resourceCulture);
            }
        }
        
        public static string MENU_ITEM_AGRICULTURAL_VEHICLES {
            get {
                return ResourceManager.GetString("MENU_ITEM_AGRICULTURAL_VEHICLES", resourceCulture);
            }
        }
        
        public static string MENU_ITEM_BUSES {
            get {
                return ResourceManager.GetString("MENU_ITEM_BUSES", resourceCulture);
            }
        }
        
        public static string MENU_ITEM_CAMPERS {
            get {
                return ResourceManager.GetString("MENU_ITEM_CAMPERS", resourceCulture);
            }
        }
        
        public static string MENU_ITEM_CARS_VANS {
            get {
                return ResourceManager.GetString("MENU_ITEM_CARS_VANS", resourceCulture);
            }
        }
        
        public static string MENU_ITEM_CONSTRUCTION_VEHICLES {
            get {
                return ResourceManager.GetString("MENU_ITEM_CONSTRUCTION_VEHICLES", resourceCulture);
            }
        }
        
        public static string MENU_ITEM_QUALARA_ID_SELECTION {
            get {
                return ResourceManager.GetString("MENU_ITEM_QUALARA_ID_SELECTION", resourceCulture);
            }
        }
        
        public static string MENU_ITEM_ENERGY_STORAGE_SYSTEMS {
            get {
                return ResourceManager.GetString("MENU_ITEM_ENERGY_STORAGE_SYSTEMS", resourceCulture);
            }
        }
        
        public static string MENU_ITEM_FAQ {
            get {
                return ResourceManager.GetString("MENU_ITEM_FAQ", resourceCulture);
            }
        }
        
        public static string MENU_ITEM_LICENSE_SELECTION {
            get {
                return ResourceManager.GetString("MENU_ITEM_LICENSE_SELECTION", resourceCulture);
            }
        }
        
        public static string MENU_ITEM_MOTORS {
            get {
                return ResourceManager.GetString("MENU_ITEM_MOTORS", resourceCulture);
            }
        }
        
        public static string MENU_ITEM_OEM_ID_SELECTION {
            get {
                return ResourceManager.GetString("MENU_ITEM_OEM_ID_SELECTION", resourceCulture);
            }
        }
        
        public static string MENU_ITEM_QRCODE_SELECTION {
            get {
                return ResourceManager.GetString("MENU_ITEM_QRCODE_SELECTION", resourceCulture);
            }
        }
        
        public static string MENU_ITEM_SEARCH {
            get {
                return ResourceManager.GetString("MENU_ITEM_SEARCH", resourceCulture);
            }
        }
        
        public static string MENU_ITEM_SHARED_VEHICLE_RESULTS_LIST {
            get {
                return ResourceManager.GetString("MENU_ITEM_SHARED_VEHICLE_RESULTS_LIST", resourceCulture);
            }
        }
        
        public static string MENU_ITEM_SHARED_VEHICLE_RESULTS_LIST_COUNT {
            get {
                return ResourceManager.GetString("MENU_ITEM_SHARED_VEHICLE_RESULTS_LIST_COUNT", resourceCulture);
            }
        }
        
        public static string MENU_ITEM_SPECIAL_VEHICLES {
            get {
                return ResourceManager.GetString("MENU_ITEM_SPECIAL_VEHICLES", resourceCulture);
            }
        }
        
        public static string MENU_ITEM_TRAILERS {
            get {
                return ResourceManager.GetString("MENU_ITEM_TRAILERS", resourceCulture);
            }
        }
        
        public static string MENU_ITEM_TRUCKS {
            get {
                return ResourceManager.GetString("MENU_ITEM_TRUCKS", resourceCulture);
            }
        }
        
        public static string MENU_ITEM_VEHICLE_FAVOURITES {
            get {
                return ResourceManager.GetString("MENU_ITEM_VEHICLE_FAVOURITES", resourceCulture);
            }
        }
        
        public static string MENU_ITEM_VEHICLE_FAVOURITES_COUNT {
            get {
                return ResourceManager.GetString("MENU_ITEM_VEHICLE_FAVOURITES_COUNT", resourceCulture);
            }
        }
        
        public static string MENU_ITEM_VESSELS {
            get {
                return ResourceManager.GetString("MENU_ITEM_VESSELS", resourceCulture);
            }
        }
        
        public static string MENU_ITEM_VINCODE_SELECTION {
            get {
                return ResourceManager.GetString("MENU_ITEM_VINCODE_SELECTION", resourceCulture);
            }
        }
        
        public static string MESSAGE_CANCEL_AUTOFETCH_DC {
            get {
                return ResourceManager.GetString("MESSAGE_CANCEL_AUTOFETCH_DC", resourceCulture);
            }
        }
        
        public static string MESSAGE_CANCEL_AUTOFETCH_SHARED_VEHICLE_RESULTS {
            get {
                return ResourceManager.GetString("MESSAGE_CANCEL_AUTOFETCH_SHARED_VEHICLE_RESULTS", resourceCulture);
            }
        }
        
        public static string MESSAGE_CANCEL_CHECK_FOR_UPDATE {
            get {
                return ResourceManager.GetString("MESSAGE_CANCEL_CHECK_FOR_UPDATE", resourceCulture);
            }
        }
        
        public static string MESSAGE_CANCEL_DOWNLOAD {
            get {
                return ResourceManager.GetString("MESSAGE_CANCEL_DOWNLOAD", resourceCulture);
            }
        }
        
        public static string MESSAGE_CONNECTION_TIMEOUT_CONTINUE_WAITING {
            get {
                return ResourceManager.GetString("MESSAGE_CONNECTION_TIMEOUT_CONTINUE_WAITING", resourceCulture);
            }
        }
        
        public static string MESSAGE_CONTACT_ADMIN_DATABASE {
            get {
                return ResourceManager.GetString("MESSAGE_CONTACT_ADMIN_DATABASE", resourceCulture);
            }
        }
        
        public static string MESSAGE_QUALARA_LICENSE_SUCCESSFULLY_REMOVED_ONLINE {
            get {
                return ResourceManager.GetString("MESSAGE_QUALARA_LICENSE_SUCCESSFULLY_REMOVED_ONLINE", resourceCulture);
            }
        }
        
        public static string MESSAGE_QUALARA_SLC_SUCCESSFULLY_REMOVED_ONLINE {
            get {
                return ResourceManager.GetString("MESSAGE_QUALARA_SLC_SUCCESSFULLY_REMOVED_ONLINE", resourceCulture);
            }
        }
        
        public static string MESSAGE_QUALARA_SUCCESSFULLY_RENEWED {
            get {
                return ResourceManager.GetString("MESSAGE_QUALARA_SUCCESSFULLY_RENEWED", resourceCulture);
            }
        }
        
        public static string MESSAGE_QUALARA_SUCCESSFULLY_RESET {
            get {
                return ResourceManager.GetString("MESSAGE_QUALARA_SUCCESSFULLY_RESET", resourceCulture);
            }
        }
        
        public static string MESSAGE_DATABASE_SOURCE_EXPLANATION {
            get {
                return ResourceManager.GetString("MESSAGE_DATABASE_SOURCE_EXPLANATION", resourceCulture);
            }
        }
        
        public static string MESSAGE_DATAUPDATEMODE_MANUALLY_ONLY {
            get {
                return ResourceManager.GetString("MESSAGE_DATAUPDATEMODE_MANUALLY_ONLY", resourceCulture);
            }
        }
        
        public static string MESSAGE_ERROR_OCCURRED {
            get {
                return ResourceManager.GetString("MESSAGE_ERROR_OCCURRED", resourceCulture);
            }
        }
        
        public static string MESSAGE_GENERAL_SUBSCRIPTION_SERVICE_ERROR {
            get {
                return ResourceManager.GetString("MESSAGE_GENERAL_SUBSCRIPTION_SERVICE_ERROR", resourceCulture);
            }
        }
        
        public static string MESSAGE_INSTALL_DATABASE_OR_SWITCH_TO_ONLINE {
            get {
                return ResourceManager.GetString("MESSAGE_INSTALL_DATABASE_OR_SWITCH_TO_ONLINE", resourceCulture);
            }
        }
        
        public static string MESSAGE_INSTALL_FULL_DATABASE {
            get {
                return ResourceManager.GetString("MESSAGE_INSTALL_FULL_DATABASE", resourceCulture);
            }
        }
        
        public static string MESSAGE_INVALID_DATA_DIRECTORY {
            get {
                return ResourceManager.GetString("MESSAGE_INVALID_DATA_DIRECTORY", resourceCulture);
            }
        }
        
        public static string MESSAGE_NEW_FULL_DATABASE {
            get {
                return ResourceManager.GetString("MESSAGE_NEW_FULL_DATABASE", resourceCulture);
            }
        }
        
        public static string MESSAGE_NEW_SOFTWARE_UPDATE {
            get {
                return ResourceManager.GetString("MESSAGE_NEW_SOFTWARE_UPDATE", resourceCulture);
            }
        }
        
        public static string MESSAGE_ONLINE_ACTIVATION_FAILED {
            get {
                return ResourceManager.GetString("MESSAGE_ONLINE_ACTIVATION_FAILED", resourceCulture);
            }
        }
        
        public static string MESSAGE_QUESTION_UNLOCK_ADVANCED_SETTINGS {
            get {
                return ResourceManager.GetString("MESSAGE_QUESTION_UNLOCK_ADVANCED_SETTINGS", resourceCulture);
            }
        }
        
        public static string MESSAGE_QUIT_QUALARA {
            get {
                return ResourceManager.GetString("MESSAGE_QUIT_QUALARA", resourceCulture);
            }
        }
        
        public static string MESSAGE_QUIT_QUALARA_WHILE_UPDATE_IN_PROGRESS {
            get {
                return ResourceManager.GetString("MESSAGE_QUIT_QUALARA_WHILE_UPDATE_IN_PROGRESS", resourceCulture);
            }
        }
        
        public static string MESSAGE_SETTINGS_ADVANCED_NOT_ALLOWED {
            get {
                return ResourceManager.GetString("MESSAGE_SETTINGS_ADVANCED_NOT_ALLOWED", resourceCulture);
            }
        }
        
        public static string MESSAGE_SOFTWARE_AND_DATABASE_UPDATE_WARNING {
            get {
                return ResourceManager.GetString("MESSAGE_SOFTWARE_AND_DATABASE_UPDATE_WARNING", resourceCulture);
            }
        }
        
        public static string MESSAGE_SUBSCRIPTION_SERVICE_ACTIVATION_ERROR {
            get {
                return ResourceManager.GetString("MESSAGE_SUBSCRIPTION_SERVICE_ACTIVATION_ERROR", resourceCulture);
            }
        }
        
        public static string MESSAGE_SUBSCRIPTION_SERVICE_QUALARA_VERSION_TOO_OLD {
            get {
                return ResourceManager.GetString("MESSAGE_SUBSCRIPTION_SERVICE_QUALARA_VERSION_TOO_OLD", resourceCulture);
            }
        }
        
        public static string MESSAGE_SUBSCRIPTION_SERVICE_LICENSECODE_ALREADY_IN_USE {
            get {
                return ResourceManager.GetString("MESSAGE_SUBSCRIPTION_SERVICE_LICENSECODE_ALREADY_IN_USE", resourceCulture);
            }
        }
        
        public static string MESSAGE_SUBSCRIPTION_SERVICE_LICENSECODE_EXPIRED {
            get {
                return ResourceManager.GetString("MESSAGE_SUBSCRIPTION_SERVICE_LICENSECODE_EXPIRED", resourceCulture);
            }
        }
        
        public static string MESSAGE_SUBSCRIPTION_SERVICE_LICENSECODE_UNKNOWN {
            get {
                return ResourceManager.GetString("MESSAGE_SUBSCRIPTION_SERVICE_LICENSECODE_UNKNOWN", resourceCulture);
            }
        }
        
        public static string MESSAGE_SUBSCRIPTION_SERVICE_MAX_SITECLIENTS_REACHED {
            get {
                return ResourceManager.GetString("MESSAGE_SUBSCRIPTION_SERVICE_MAX_SITECLIENTS_REACHED", resourceCulture);
            }
        }
        
        public static string MESSAGE_SUBSCRIPTION_SERVICE_ONLINE_PROHIBITED {
            get {
                return ResourceManager.GetString("MESSAGE_SUBSCRIPTION_SERVICE_ONLINE_PROHIBITED", resourceCulture);
            }
        }
        
        public static string MESSAGE_SUBSCRIPTION_SERVICE_RENEWAL_ERROR {
            get {
                return ResourceManager.GetString("MESSAGE_SUBSCRIPTION_SERVICE_RENEWAL_ERROR", resourceCulture);
            }
        }
        
        public static string MESSAGE_SUBSCRIPTION_SERVICE_RESET_ERROR {
            get {
                return ResourceManager.GetString("MESSAGE_SUBSCRIPTION_SERVICE_RESET_ERROR", resourceCulture);
            }
        }
        
        public static string MESSAGE_SUBSCRIPTION_SERVICE_SITECLIENT_ALREADY_REGISTERED {
            get {
                return ResourceManager.GetString("MESSAGE_SUBSCRIPTION_SERVICE_SITECLIENT_ALREADY_REGISTERED", resourceCulture);
            }
        }
        
        public static string MESSAGE_SUBSCRIPTION_SERVICE_UNREACHABLE {
            get {
                return ResourceManager.GetString("MESSAGE_SUBSCRIPTION_SERVICE_UNREACHABLE", resourceCulture);
            }
        }
        
        public static string MESSAGE_SWITCH_TO_LOCAL_DATABASE {
            get {
                return ResourceManager.GetString("MESSAGE_SWITCH_TO_LOCAL_DATABASE", resourceCulture);
            }
        }
        
        public static string MESSAGE_SWITCH_TO_ONLINE_DATABASE {
            get {
                return ResourceManager.GetString("MESSAGE_SWITCH_TO_ONLINE_DATABASE", resourceCulture);
            }
        }
        
        public static string MESSAGE_VRS_REQUEST_AFTERMARKET_GAS_INSTALLATION_PRESENT {
            get {
                return ResourceManager.GetString("MESSAGE_VRS_REQUEST_AFTERMARKET_GAS_INSTALLATION_PRESENT", resourceCulture);
            }
        }
        
        public static string MESSAGE_VRS_REQUEST_ERROR {
            get {
                return ResourceManager.GetString("MESSAGE_VRS_REQUEST_ERROR", resourceCulture);
            }
        }
        
        public static string MESSAGE_VRS_REQUEST_LP_COUNTRY_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("MESSAGE_VRS_REQUEST_LP_COUNTRY_NOT_AVAILABLE", resourceCulture);
            }
        }
        
        public static string MESSAGE_VRS_REQUEST_NO_QUALARA_MATCH_BIG_QUALARA_RESULT {
            get {
                return ResourceManager.GetString("MESSAGE_VRS_REQUEST_NO_QUALARA_MATCH_BIG_QUALARA_RESULT", resourceCulture);
            }
        }
        
        public static string MESSAGE_VRS_REQUEST_NO_QUALARA_MATCH_DUMMY_RESULT {
            get {
                return ResourceManager.GetString("MESSAGE_VRS_REQUEST_NO_QUALARA_MATCH_DUMMY_RESULT", resourceCulture);
            }
        }
        
        public static string MESSAGE_VRS_REQUEST_NO_QUALARA_MATCH_EMPTY_QUALARA_RESULT {
            get {
                return ResourceManager.GetString("MESSAGE_VRS_REQUEST_NO_QUALARA_MATCH_EMPTY_QUALARA_RESULT", resourceCulture);
            }
        }
        
        public static string MESSAGE_VRS_REQUEST_NO_QUALARA_MATCH_NO_EXT_STATUS_INFO {
            get {
                return ResourceManager.GetString("MESSAGE_VRS_REQUEST_NO_QUALARA_MATCH_NO_EXT_STATUS_INFO", resourceCulture);
            }
        }
        
        public static string MESSAGE_VRS_REQUEST_NO_QUALARA_MATCH_NO_SAFETY_FEATURES {
            get {
                return ResourceManager.GetString("MESSAGE_VRS_REQUEST_NO_QUALARA_MATCH_NO_SAFETY_FEATURES", resourceCulture);
            }
        }
        
        public static string MESSAGE_VRS_REQUEST_NO_QUALARA_MATCH_PENDING_VEHICLE_RESULT {
            get {
                return ResourceManager.GetString("MESSAGE_VRS_REQUEST_NO_QUALARA_MATCH_PENDING_VEHICLE_RESULT", resourceCulture);
            }
        }
        
        public static string MESSAGE_VRS_REQUEST_NO_QUALARA_MATCH_REGISTRATION_DESCRIPTION {
            get {
                return ResourceManager.GetString("MESSAGE_VRS_REQUEST_NO_QUALARA_MATCH_REGISTRATION_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string MESSAGE_VRS_REQUEST_NO_REG_MATCH_SOLMEVEL_SERVER_UNAVAILABLE {
            get {
                return ResourceManager.GetString("MESSAGE_VRS_REQUEST_NO_REG_MATCH_SOLMEVEL_SERVER_UNAVAILABLE", resourceCulture);
            }
        }
        
        public static string MESSAGE_VRS_REQUEST_NO_REG_MATCH_DATA_SERVICE_UNAVAILABLE {
            get {
                return ResourceManager.GetString("MESSAGE_VRS_REQUEST_NO_REG_MATCH_DATA_SERVICE_UNAVAILABLE", resourceCulture);
            }
        }
        
        public static string MESSAGE_VRS_REQUEST_NO_REG_MATCH_ERROR_CODE {
            get {
                return ResourceManager.GetString("MESSAGE_VRS_REQUEST_NO_REG_MATCH_ERROR_CODE", resourceCulture);
            }
        }
        
        public static string MESSAGE_VRS_REQUEST_NO_REG_MATCH_INVALID_DATA_PROVIDER_CREDENTIALS {
            get {
                return ResourceManager.GetString("MESSAGE_VRS_REQUEST_NO_REG_MATCH_INVALID_DATA_PROVIDER_CREDENTIALS", resourceCulture);
            }
        }
        
        public static string MESSAGE_VRS_REQUEST_NO_REG_MATCH_INVALID_LP_FORMAT {
            get {
                return ResourceManager.GetString("MESSAGE_VRS_REQUEST_NO_REG_MATCH_INVALID_LP_FORMAT", resourceCulture);
            }
        }
        
        public static string MESSAGE_VRS_REQUEST_NO_REG_MATCH_INVALID_SUBSCRIPTION {
            get {
                return ResourceManager.GetString("MESSAGE_VRS_REQUEST_NO_REG_MATCH_INVALID_SUBSCRIPTION", resourceCulture);
            }
        }
        
        public static string MESSAGE_VRS_REQUEST_NO_REG_MATCH_INVALID_VERSION {
            get {
                return ResourceManager.GetString("MESSAGE_VRS_REQUEST_NO_REG_MATCH_INVALID_VERSION", resourceCulture);
            }
        }
        
        public static string MESSAGE_VRS_REQUEST_NO_REG_MATCH_INVALID_VIN_FORMAT {
            get {
                return ResourceManager.GetString("MESSAGE_VRS_REQUEST_NO_REG_MATCH_INVALID_VIN_FORMAT", resourceCulture);
            }
        }
        
        public static string MESSAGE_VRS_REQUEST_NO_REG_MATCH_INVALID_VRS_COUNTRY {
            get {
                return ResourceManager.GetString("MESSAGE_VRS_REQUEST_NO_REG_MATCH_INVALID_VRS_COUNTRY", resourceCulture);
            }
        }
        
        public static string MESSAGE_VRS_REQUEST_NO_REG_MATCH_INVALID_VRS_STATE {
            get {
                return ResourceManager.GetString("MESSAGE_VRS_REQUEST_NO_REG_MATCH_INVALID_VRS_STATE", resourceCulture);
            }
        }
        
        public static string MESSAGE_VRS_REQUEST_NO_REG_MATCH_LP_NOT_RELEASED {
            get {
                return ResourceManager.GetString("MESSAGE_VRS_REQUEST_NO_REG_MATCH_LP_NOT_RELEASED", resourceCulture);
            }
        }
        
        public static string MESSAGE_VRS_REQUEST_NO_REG_MATCH_MDCS_APP_ERROR {
            get {
                return ResourceManager.GetString("MESSAGE_VRS_REQUEST_NO_REG_MATCH_MDCS_APP_ERROR", resourceCulture);
            }
        }
        
        public static string MESSAGE_VRS_REQUEST_NO_REG_MATCH_NO_LP_DATA {
            get {
                return ResourceManager.GetString("MESSAGE_VRS_REQUEST_NO_REG_MATCH_NO_LP_DATA", resourceCulture);
            }
        }
        
        public static string MESSAGE_VRS_REQUEST_NO_REG_MATCH_NO_VIN_DATA {
            get {
                return ResourceManager.GetString("MESSAGE_VRS_REQUEST_NO_REG_MATCH_NO_VIN_DATA", resourceCulture);
            }
        }
        
        public static string MESSAGE_VRS_REQUEST_NO_REG_MATCH_REQUEST_EMPTY_REQUEST {
            get {
                return ResourceManager.GetString("MESSAGE_VRS_REQUEST_NO_REG_MATCH_REQUEST_EMPTY_REQUEST", resourceCulture);
            }
        }
        
        public static string MESSAGE_VRS_REQUEST_NO_REG_MATCH_UNKNOWN_QUALARA_RESULT {
            get {
                return ResourceManager.GetString("MESSAGE_VRS_REQUEST_NO_REG_MATCH_UNKNOWN_QUALARA_RESULT", resourceCulture);
            }
        }
        
        public static string MESSAGE_VRS_REQUEST_NO_REG_MATCH_UNKNOWN_VRS_LP_RESULT {
            get {
                return ResourceManager.GetString("MESSAGE_VRS_REQUEST_NO_REG_MATCH_UNKNOWN_VRS_LP_RESULT", resourceCulture);
            }
        }
        
        public static string MESSAGE_VRS_REQUEST_NO_REG_MATCH_UNKNOWN_VRS_VIN_RESULT {
            get {
                return ResourceManager.GetString("MESSAGE_VRS_REQUEST_NO_REG_MATCH_UNKNOWN_VRS_VIN_RESULT", resourceCulture);
            }
        }
        
        public static string MESSAGE_VRS_REQUEST_NO_REG_MATCH_VIN_NOT_RELEASED {
            get {
                return ResourceManager.GetString("MESSAGE_VRS_REQUEST_NO_REG_MATCH_VIN_NOT_RELEASED", resourceCulture);
            }
        }
        
        public static string MESSAGE_VRS_REQUEST_SERVICE_ERROR {
            get {
                return ResourceManager.GetString("MESSAGE_VRS_REQUEST_SERVICE_ERROR", resourceCulture);
            }
        }
        
        public static string MESSAGE_VRS_REQUEST_WARNING {
            get {
                return ResourceManager.GetString("MESSAGE_VRS_REQUEST_WARNING", resourceCulture);
            }
        }
        
        public static string MESSAGE_VRS_REQUEST_WARNING_MY_OVERLAP {
            get {
                return ResourceManager.GetString("MESSAGE_VRS_REQUEST_WARNING_MY_OVERLAP", resourceCulture);
            }
        }
        
        public static string MESSSAGE_SUBSCRIPTION_SERVICE_SITECLIENT_NOT_REGISTERED {
            get {
                return ResourceManager.GetString("MESSSAGE_SUBSCRIPTION_SERVICE_SITECLIENT_NOT_REGISTERED", resourceCulture);
            }
        }
        
        public static string MINUTES {
            get {
                return ResourceManager.GetString("MINUTES", resourceCulture);
            }
        }
        
        public static string MODEL {
            get {
                return ResourceManager.GetString("MODEL", resourceCulture);
            }
        }
        
        public static string MORE_INFO {
            get {
                return ResourceManager.GetString("MORE_INFO", resourceCulture);
            }
        }
        
        public static string MOVING_FILE {
            get {
                return ResourceManager.GetString("MOVING_FILE", resourceCulture);
            }
        }
        
        public static string MSG_AUTHORISATION_EXCEPTION {
            get {
                return ResourceManager.GetString("MSG_AUTHORISATION_EXCEPTION", resourceCulture);
            }
        }
        
        public static string MSG_BAD_REQUEST_EXCEPTION {
            get {
                return ResourceManager.GetString("MSG_BAD_REQUEST_EXCEPTION", resourceCulture);
            }
        }
        
        public static string MSG_DEFAULT_EXCEPTION {
            get {
                return ResourceManager.GetString("MSG_DEFAULT_EXCEPTION", resourceCulture);
            }
        }
        
        public static string MSG_DIAGINFO_SUBJECT {
            get {
                return ResourceManager.GetString("MSG_DIAGINFO_SUBJECT", resourceCulture);
            }
        }
        
        public static string MSG_FUNCTIONALITY_NOT_AVAILABLE_DEMO {
            get {
                return ResourceManager.GetString("MSG_FUNCTIONALITY_NOT_AVAILABLE_DEMO", resourceCulture);
            }
        }
        
        public static string MSG_KBDOC_BODY {
            get {
                return ResourceManager.GetString("MSG_KBDOC_BODY", resourceCulture);
            }
        }
        
        public static string MSG_KBDOC_SUBJECT {
            get {
                return ResourceManager.GetString("MSG_KBDOC_SUBJECT", resourceCulture);
            }
        }
        
        public static string MSG_NO_PRECONFIG_FOUND {
            get {
                return ResourceManager.GetString("MSG_NO_PRECONFIG_FOUND", resourceCulture);
            }
        }
        
        public static string MSG_OCR_NO_CAMERAS_FOUND {
            get {
                return ResourceManager.GetString("MSG_OCR_NO_CAMERAS_FOUND", resourceCulture);
            }
        }
        
        public static string MSG_QR_NOR_RECOGNIZED {
            get {
                return ResourceManager.GetString("MSG_QR_NOR_RECOGNIZED", resourceCulture);
            }
        }
        
        public static string MSG_QUESTION_RETRY {
            get {
                return ResourceManager.GetString("MSG_QUESTION_RETRY", resourceCulture);
            }
        }
        
        public static string MSG_SAVE_SETTINGS {
            get {
                return ResourceManager.GetString("MSG_SAVE_SETTINGS", resourceCulture);
            }
        }
        
        public static string MSG_TITLE_NEW_FULL_DATABASE {
            get {
                return ResourceManager.GetString("MSG_TITLE_NEW_FULL_DATABASE", resourceCulture);
            }
        }
        
        public static string MSG_TITLE_WARNING {
            get {
                return ResourceManager.GetString("MSG_TITLE_WARNING", resourceCulture);
            }
        }
        
        public static string MSG_TRY_ANOTHER_SEARCH_METHOD {
            get {
                return ResourceManager.GetString("MSG_TRY_ANOTHER_SEARCH_METHOD", resourceCulture);
            }
        }
        
        public static string MSG_UNABLE_TO_DISPLAY_PREVIEW {
            get {
                return ResourceManager.GetString("MSG_UNABLE_TO_DISPLAY_PREVIEW", resourceCulture);
            }
        }
        
        public static string MSG_UNAVAILABLE_EXCEPTION {
            get {
                return ResourceManager.GetString("MSG_UNAVAILABLE_EXCEPTION", resourceCulture);
            }
        }
        
        public static string MSG_UNSAVED_SETTINGS {
            get {
                return ResourceManager.GetString("MSG_UNSAVED_SETTINGS", resourceCulture);
            }
        }
        
        public static string MSGBOX_TITLE_PREVIEW {
            get {
                return ResourceManager.GetString("MSGBOX_TITLE_PREVIEW", resourceCulture);
            }
        }
        
        public static string MULTIPLE_OCR_MATCHES_FOUND {
            get {
                return ResourceManager.GetString("MULTIPLE_OCR_MATCHES_FOUND", resourceCulture);
            }
        }
        
        public static string MY {
            get {
                return ResourceManager.GetString("MY", resourceCulture);
            }
        }
        
        public static string NETWORK_ERROR {
            get {
                return ResourceManager.GetString("NETWORK_ERROR", resourceCulture);
            }
        }
        
        public static string NEVER {
            get {
                return ResourceManager.GetString("NEVER", resourceCulture);
            }
        }
        
        public static string NEW_CONFIG_FILE_INSTALLED {
            get {
                return ResourceManager.GetString("NEW_CONFIG_FILE_INSTALLED", resourceCulture);
            }
        }
        
        public static string NEW_FILE {
            get {
                return ResourceManager.GetString("NEW_FILE", resourceCulture);
            }
        }
        
        public static string NO {
            get {
                return ResourceManager.GetString("NO", resourceCulture);
            }
        }
        
        public static string NO_CAMERA_AVAILABLE {
            get {
                return ResourceManager.GetString("NO_CAMERA_AVAILABLE", resourceCulture);
            }
        }
        
        public static string NO_CONNCECTION {
            get {
                return ResourceManager.GetString("NO_CONNCECTION", resourceCulture);
            }
        }
        
        public static string NO_DETAILS_AVAILABLE {
            get {
                return ResourceManager.GetString("NO_DETAILS_AVAILABLE", resourceCulture);
            }
        }
        
        public static string NO_INTERNET_CONNECTION {
            get {
                return ResourceManager.GetString("NO_INTERNET_CONNECTION", resourceCulture);
            }
        }
        
        public static string NO_MATCH_FOUND {
            get {
                return ResourceManager.GetString("NO_MATCH_FOUND", resourceCulture);
            }
        }
        
        public static string NO_NEWER_CONFIG_FILE_AVAILABLE {
            get {
                return ResourceManager.GetString("NO_NEWER_CONFIG_FILE_AVAILABLE", resourceCulture);
            }
        }
        
        public static string NO_TO_KEEP_DOWNLOADS {
            get {
                return ResourceManager.GetString("NO_TO_KEEP_DOWNLOADS", resourceCulture);
            }
        }
        
        public static string NO_UPDATES_AVAILABLE {
            get {
                return ResourceManager.GetString("NO_UPDATES_AVAILABLE", resourceCulture);
            }
        }
        
        public static string NOT_ALLOWED {
            get {
                return ResourceManager.GetString("NOT_ALLOWED", resourceCulture);
            }
        }
        
        public static string NOT_ALLOWED_TO_HIDE_ALL_BUTTONS {
            get {
                return ResourceManager.GetString("NOT_ALLOWED_TO_HIDE_ALL_BUTTONS", resourceCulture);
            }
        }
        
        public static string NOT_AUTHORISED {
            get {
                return ResourceManager.GetString("NOT_AUTHORISED", resourceCulture);
            }
        }
        
        public static string NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("NOT_AVAILABLE", resourceCulture);
            }
        }
        
        public static string NOT_ENOUGH_SPACE {
            get {
                return ResourceManager.GetString("NOT_ENOUGH_SPACE", resourceCulture);
            }
        }
        
        public static string NUMBER_OF_RENEWALS {
            get {
                return ResourceManager.GetString("NUMBER_OF_RENEWALS", resourceCulture);
            }
        }
        
        public static string OCR_LICENCE_PLATE_NOT_RECOGNIZED {
            get {
                return ResourceManager.GetString("OCR_LICENCE_PLATE_NOT_RECOGNIZED", resourceCulture);
            }
        }
        
        public static string OCR_VIN_NOT_RECOGNIZED {
            get {
                return ResourceManager.GetString("OCR_VIN_NOT_RECOGNIZED", resourceCulture);
            }
        }
        
        public static string OFFICE_HOURS {
            get {
                return ResourceManager.GetString("OFFICE_HOURS", resourceCulture);
            }
        }
        
        public static string OFFLINE {
            get {
                return ResourceManager.GetString("OFFLINE", resourceCulture);
            }
        }
        
        public static string OFFLINE_DATA_INSTALLATION_HEADER {
            get {
                return ResourceManager.GetString("OFFLINE_DATA_INSTALLATION_HEADER", resourceCulture);
            }
        }
        
        public static string OFFLINE_UPDATE_DATA_FOLDER {
            get {
                return ResourceManager.GetString("OFFLINE_UPDATE_DATA_FOLDER", resourceCulture);
            }
        }
        
        public static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        public static string ONE_OR_MORE_UPDATES_AVAILABLE {
            get {
                return ResourceManager.GetString("ONE_OR_MORE_UPDATES_AVAILABLE", resourceCulture);
            }
        }
        
        public static string ONLINE {
            get {
                return ResourceManager.GetString("ONLINE", resourceCulture);
            }
        }
        
        public static string ONLINE_SERVICES_DISABLED {
            get {
                return ResourceManager.GetString("ONLINE_SERVICES_DISABLED", resourceCulture);
            }
        }
        
        public static string ONLINE_SERVICES_ENABLED {
            get {
                return ResourceManager.GetString("ONLINE_SERVICES_ENABLED", resourceCulture);
            }
        }
        
        public static string ONLY_AVAILABLE_WHEN_ONLINE_SERVICES {
            get {
                return ResourceManager.GetString("ONLY_AVAILABLE_WHEN_ONLINE_SERVICES", resourceCulture);
            }
        }
        
        public static string ONLY_AVAILABLE_WHEN_SUBSCRIPTION {
            get {
                return ResourceManager.GetString("ONLY_AVAILABLE_WHEN_SUBSCRIPTION", resourceCulture);
            }
        }
        
        public static string OPTIONS {
            get {
                return ResourceManager.GetString("OPTIONS", resourceCulture);
            }
        }
        
        public static string ORGANISATION {
            get {
                return ResourceManager.GetString("ORGANISATION", resourceCulture);
            }
        }
        
        public static string OVERVIEW {
            get {
                return ResourceManager.GetString("OVERVIEW", resourceCulture);
            }
        }
        
        public static string OVERVIEW_OF_UPDATES {
            get {
                return ResourceManager.GetString("OVERVIEW_OF_UPDATES", resourceCulture);
            }
        }
        
        public static string PAGE_NEXT {
            get {
                return ResourceManager.GetString("PAGE_NEXT", resourceCulture);
            }
        }
        
        public static string PAGE_PREVIOUS {
            get {
                return ResourceManager.GetString("PAGE_PREVIOUS", resourceCulture);
            }
        }
        
        public static string PAGE_TITLE_CRSMANAGEMENT {
            get {
                return ResourceManager.GetString("PAGE_TITLE_CRSMANAGEMENT", resourceCulture);
            }
        }
        
        public static string PARENT_LICENSE_CODE {
            get {
                return ResourceManager.GetString("PARENT_LICENSE_CODE", resourceCulture);
            }
        }
        
        public static string PASSWORD_LABEL {
            get {
                return ResourceManager.GetString("PASSWORD_LABEL", resourceCulture);
            }
        }
        
        public static string PENDING_UPDATE_CONTINUE_OR_RESUME {
            get {
                return ResourceManager.GetString("PENDING_UPDATE_CONTINUE_OR_RESUME", resourceCulture);
            }
        }
        
        public static string PENDING_UPDATE_FOUND {
            get {
                return ResourceManager.GetString("PENDING_UPDATE_FOUND", resourceCulture);
            }
        }
        
        public static string PORT_LABEL {
            get {
                return ResourceManager.GetString("PORT_LABEL", resourceCulture);
            }
        }
        
        public static string PRE_CONFIG {
            get {
                return ResourceManager.GetString("PRE_CONFIG", resourceCulture);
            }
        }
        
        public static string PRECONFIG_DOWNLOAD_FAILURE {
            get {
                return ResourceManager.GetString("PRECONFIG_DOWNLOAD_FAILURE", resourceCulture);
            }
        }
        
        public static string PREVIEW {
            get {
                return ResourceManager.GetString("PREVIEW", resourceCulture);
            }
        }
        
        public static string PRIVACY_STATEMENT {
            get {
                return ResourceManager.GetString("PRIVACY_STATEMENT", resourceCulture);
            }
        }
        
        public static string PROCESS_CAN_TAKE_A_WHILE {
            get {
                return ResourceManager.GetString("PROCESS_CAN_TAKE_A_WHILE", resourceCulture);
            }
        }
        
        public static string PROCESSING {
            get {
                return ResourceManager.GetString("PROCESSING", resourceCulture);
            }
        }
        
        public static string PRODUCTION_PERIOD {
            get {
                return ResourceManager.GetString("PRODUCTION_PERIOD", resourceCulture);
            }
        }
        
        public static string QR_CODE {
            get {
                return ResourceManager.GetString("QR_CODE", resourceCulture);
            }
        }
        
        public static string QUIT {
            get {
                return ResourceManager.GetString("QUIT", resourceCulture);
            }
        }
        
        public static string READING_CONFIG_FILES {
            get {
                return ResourceManager.GetString("READING_CONFIG_FILES", resourceCulture);
            }
        }
        
        public static string REC_ID_LABEL {
            get {
                return ResourceManager.GetString("REC_ID_LABEL", resourceCulture);
            }
        }
        
        public static string REFRESH {
            get {
                return ResourceManager.GetString("REFRESH", resourceCulture);
            }
        }
        
        public static string REG_DATA_EMPTYWEIGHT_LABEL {
            get {
                return ResourceManager.GetString("REG_DATA_EMPTYWEIGHT_LABEL", resourceCulture);
            }
        }
        
        public static string REG_DATA_HEIGHT_LABEL {
            get {
                return ResourceManager.GetString("REG_DATA_HEIGHT_LABEL", resourceCulture);
            }
        }
        
        public static string REG_DATA_LENGTH_LABEL {
            get {
                return ResourceManager.GetString("REG_DATA_LENGTH_LABEL", resourceCulture);
            }
        }
        
        public static string REG_DATA_PROPULSION_LABEL {
            get {
                return ResourceManager.GetString("REG_DATA_PROPULSION_LABEL", resourceCulture);
            }
        }
        
        public static string REG_DATA_TITLE_ASTRA {
            get {
                return ResourceManager.GetString("REG_DATA_TITLE_ASTRA", resourceCulture);
            }
        }
        
        public static string REG_DATA_TITLE_RDW {
            get {
                return ResourceManager.GetString("REG_DATA_TITLE_RDW", resourceCulture);
            }
        }
        
        public static string REG_DATA_TOTALWEIGHT_LABEL {
            get {
                return ResourceManager.GetString("REG_DATA_TOTALWEIGHT_LABEL", resourceCulture);
            }
        }
        
        public static string REG_DATA_TRANSMISSION_LABEL {
            get {
                return ResourceManager.GetString("REG_DATA_TRANSMISSION_LABEL", resourceCulture);
            }
        }
        
        public static string REG_DATA_WIDTH_LABEL {
            get {
                return ResourceManager.GetString("REG_DATA_WIDTH_LABEL", resourceCulture);
            }
        }
        
        public static string REGISTERED_DATA_NO_DATA_PRESENT {
            get {
                return ResourceManager.GetString("REGISTERED_DATA_NO_DATA_PRESENT", resourceCulture);
            }
        }
        
        public static string REMOVE {
            get {
                return ResourceManager.GetString("REMOVE", resourceCulture);
            }
        }
        
        public static string RENEW {
            get {
                return ResourceManager.GetString("RENEW", resourceCulture);
            }
        }
        
        public static string RENEW_OFFLINE_CONFIRM_QUESTION {
            get {
                return ResourceManager.GetString("RENEW_OFFLINE_CONFIRM_QUESTION", resourceCulture);
            }
        }
        
        public static string RENEW_ONLINE_CONFIRM_QUESTION {
            get {
                return ResourceManager.GetString("RENEW_ONLINE_CONFIRM_QUESTION", resourceCulture);
            }
        }
        
        public static string RENEW_ONLINE_SWITCH_OFFLINE_LICENSE_TO_ONLINE_QUESTION {
            get {
                return ResourceManager.GetString("RENEW_ONLINE_SWITCH_OFFLINE_LICENSE_TO_ONLINE_QUESTION", resourceCulture);
            }
        }
        
        public static string REQUEST_FAILED {
            get {
                return ResourceManager.GetString("REQUEST_FAILED", resourceCulture);
            }
        }
        
        public static string REQUIRED_FILE_NOT_FOUND {
            get {
                return ResourceManager.GetString("REQUIRED_FILE_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string REQUIRES_SOFTWARE_VERSION {
            get {
                return ResourceManager.GetString("REQUIRES_SOFTWARE_VERSION", resourceCulture);
            }
        }
        
        public static string RESCUE_SHEET_DATA {
            get {
                return ResourceManager.GetString("RESCUE_SHEET_DATA", resourceCulture);
            }
        }
        
        public static string RESCUESHEET_PAGE_TITLE {
            get {
                return ResourceManager.GetString("RESCUESHEET_PAGE_TITLE", resourceCulture);
            }
        }
        
        public static string RESTART_QUALARA {
            get {
                return ResourceManager.GetString("RESTART_QUALARA", resourceCulture);
            }
        }
        
        public static string RESULTS {
            get {
                return ResourceManager.GetString("RESULTS", resourceCulture);
            }
        }
        
        public static string ROOF_TYPE {
            get {
                return ResourceManager.GetString("ROOF_TYPE", resourceCulture);
            }
        }
        
        public static string SAVE {
            get {
                return ResourceManager.GetString("SAVE", resourceCulture);
            }
        }
        
        public static string SAVE_AS_DEFAULT_CRSDATA_LOCATION {
            get {
                return ResourceManager.GetString("SAVE_AS_DEFAULT_CRSDATA_LOCATION", resourceCulture);
            }
        }
        
        public static string SAVE_CHANGES_LABEL {
            get {
                return ResourceManager.GetString("SAVE_CHANGES_LABEL", resourceCulture);
            }
        }
        
        public static string SAVE_COUNTRY_CONFIRM_QUESTION {
            get {
                return ResourceManager.GetString("SAVE_COUNTRY_CONFIRM_QUESTION", resourceCulture);
            }
        }
        
        public static string SCHEDULED {
            get {
                return ResourceManager.GetString("SCHEDULED", resourceCulture);
            }
        }
        
        public static string SEARCH {
            get {
                return ResourceManager.GetString("SEARCH", resourceCulture);
            }
        }
        
        public static string SELECT_ALL {
            get {
                return ResourceManager.GetString("SELECT_ALL", resourceCulture);
            }
        }
        
        public static string SELECT_DATABASE_SOURCE {
            get {
                return ResourceManager.GetString("SELECT_DATABASE_SOURCE", resourceCulture);
            }
        }
        
        public static string SELECT_DESELECT_ALL {
            get {
                return ResourceManager.GetString("SELECT_DESELECT_ALL", resourceCulture);
            }
        }
        
        public static string SELECT_LOCATION_FOLDER {
            get {
                return ResourceManager.GetString("SELECT_LOCATION_FOLDER", resourceCulture);
            }
        }
        
        public static string SELECT_OPTION {
            get {
                return ResourceManager.GetString("SELECT_OPTION", resourceCulture);
            }
        }
        
        public static string SERVER_BASE_URL_LABEL {
            get {
                return ResourceManager.GetString("SERVER_BASE_URL_LABEL", resourceCulture);
            }
        }
        
        public static string SERVER_PASSWORD_LABEL {
            get {
                return ResourceManager.GetString("SERVER_PASSWORD_LABEL", resourceCulture);
            }
        }
        
        public static string SERVER_USERNAME_LABEL {
            get {
                return ResourceManager.GetString("SERVER_USERNAME_LABEL", resourceCulture);
            }
        }
        
        public static string SERVICE_ADDRESS {
            get {
                return ResourceManager.GetString("SERVICE_ADDRESS", resourceCulture);
            }
        }
        
        public static string SERVICE_ADDRESS_SOLMEVEL {
            get {
                return ResourceManager.GetString("SERVICE_ADDRESS_SOLMEVEL", resourceCulture);
            }
        }
        
        public static string SET_DEFAULTS {
            get {
                return ResourceManager.GetString("SET_DEFAULTS", resourceCulture);
            }
        }
        
        public static string SETTING_ADVANCED_SETTINGS {
            get {
                return ResourceManager.GetString("SETTING_ADVANCED_SETTINGS", resourceCulture);
            }
        }
        
        public static string SETTING_DARK_MODE_LABEL {
            get {
                return ResourceManager.GetString("SETTING_DARK_MODE_LABEL", resourceCulture);
            }
        }
        
        public static string SETTING_ISO_COLOUR_LABEL {
            get {
                return ResourceManager.GetString("SETTING_ISO_COLOUR_LABEL", resourceCulture);
            }
        }
        
        public static string SETTINGS {
            get {
                return ResourceManager.GetString("SETTINGS", resourceCulture);
            }
        }
        
        public static string SETTINGS_ADVANCED {
            get {
                return ResourceManager.GetString("SETTINGS_ADVANCED", resourceCulture);
            }
        }
        
        public static string SETTINGS_ADVANCED_SETTINGS {
            get {
                return ResourceManager.GetString("SETTINGS_ADVANCED_SETTINGS", resourceCulture);
            }
        }
        
        public static string SETTINGS_BASIC {
            get {
                return ResourceManager.GetString("SETTINGS_BASIC", resourceCulture);
            }
        }
        
        public static string SETTINGS_BYPASS_SYSTEMPROXY_LABEL {
            get {
                return ResourceManager.GetString("SETTINGS_BYPASS_SYSTEMPROXY_LABEL", resourceCulture);
            }
        }
        
        public static string SETTINGS_COUNTRY_LABEL {
            get {
                return ResourceManager.GetString("SETTINGS_COUNTRY_LABEL", resourceCulture);
            }
        }
        
        public static string SETTINGS_CUSTOM_BELGIUM_MISSING {
            get {
                return ResourceManager.GetString("SETTINGS_CUSTOM_BELGIUM_MISSING", resourceCulture);
            }
        }
        
        public static string SETTINGS_CUSTOM_VRS_CONNECTION_SETTINGS_LABEL {
            get {
                return ResourceManager.GetString("SETTINGS_CUSTOM_VRS_CONNECTION_SETTINGS_LABEL", resourceCulture);
            }
        }
        
        public static string SETTINGS_CUSTOM_VRS_LABEL {
            get {
                return ResourceManager.GetString("SETTINGS_CUSTOM_VRS_LABEL", resourceCulture);
            }
        }
        
        public static string SETTINGS_CUSTOM_VRS_LABEL_GERMANY {
            get {
                return ResourceManager.GetString("SETTINGS_CUSTOM_VRS_LABEL_GERMANY", resourceCulture);
            }
        }
        
        public static string SETTINGS_CUSTOM_VRS_USER_SETTINGS {
            get {
                return ResourceManager.GetString("SETTINGS_CUSTOM_VRS_USER_SETTINGS", resourceCulture);
            }
        }
        
        public static string SETTINGS_CUSTOMSETTINGS_LABEL {
            get {
                return ResourceManager.GetString("SETTINGS_CUSTOMSETTINGS_LABEL", resourceCulture);
            }
        }
        
        public static string SETTINGS_DATABASE_SOURCE {
            get {
                return ResourceManager.GetString("SETTINGS_DATABASE_SOURCE", resourceCulture);
            }
        }
        
        public static string SETTINGS_DATABASE_SOURCE_SAVE_CHANGES {
            get {
                return ResourceManager.GetString("SETTINGS_DATABASE_SOURCE_SAVE_CHANGES", resourceCulture);
            }
        }
        
        public static string SETTINGS_DEFAULT_COUNTRY_NUMBERPLATE_VIN_LABEL {
            get {
                return ResourceManager.GetString("SETTINGS_DEFAULT_COUNTRY_NUMBERPLATE_VIN_LABEL", resourceCulture);
            }
        }
        
        public static string SETTINGS_ENABLE_APP_UPDATES_LABEL {
            get {
                return ResourceManager.GetString("SETTINGS_ENABLE_APP_UPDATES_LABEL", resourceCulture);
            }
        }
        
        public static string SETTINGS_ENABLE_CRSIDSELECTION_LABEL {
            get {
                return ResourceManager.GetString("SETTINGS_ENABLE_CRSIDSELECTION_LABEL", resourceCulture);
            }
        }
        
        public static string SETTINGS_ENABLE_DATA_UPDATES_LABEL {
            get {
                return ResourceManager.GetString("SETTINGS_ENABLE_DATA_UPDATES_LABEL", resourceCulture);
            }
        }
        
        public static string SETTINGS_ENABLE_KBSERVICE_LABEL {
            get {
                return ResourceManager.GetString("SETTINGS_ENABLE_KBSERVICE_LABEL", resourceCulture);
            }
        }
        
        public static string SETTINGS_ENABLE_LICENSEPLATESELECTION_LABEL {
            get {
                return ResourceManager.GetString("SETTINGS_ENABLE_LICENSEPLATESELECTION_LABEL", resourceCulture);
            }
        }
        
        public static string SETTINGS_ENABLE_MOBILE_DATA_LABEL {
            get {
                return ResourceManager.GetString("SETTINGS_ENABLE_MOBILE_DATA_LABEL", resourceCulture);
            }
        }
        
        public static string SETTINGS_ENABLE_MODELYEAR_IDENTIFICATION_LABEL {
            get {
                return ResourceManager.GetString("SETTINGS_ENABLE_MODELYEAR_IDENTIFICATION_LABEL", resourceCulture);
            }
        }
        
        public static string SETTINGS_ENABLE_OEMIDSELECTION_LABEL {
            get {
                return ResourceManager.GetString("SETTINGS_ENABLE_OEMIDSELECTION_LABEL", resourceCulture);
            }
        }
        
        public static string SETTINGS_ENABLE_ONLINE_SERVICES {
            get {
                return ResourceManager.GetString("SETTINGS_ENABLE_ONLINE_SERVICES", resourceCulture);
            }
        }
        
        public static string SETTINGS_ENABLE_QRCODESELECTION_LABEL {
            get {
                return ResourceManager.GetString("SETTINGS_ENABLE_QRCODESELECTION_LABEL", resourceCulture);
            }
        }
        
        public static string SETTINGS_ENABLE_SEARCH_FIELD_IN_MANUAL_SELECTION_LABEL {
            get {
                return ResourceManager.GetString("SETTINGS_ENABLE_SEARCH_FIELD_IN_MANUAL_SELECTION_LABEL", resourceCulture);
            }
        }
        
        public static string SETTINGS_ENABLE_SEARCHFUNCTIONALITY_LABEL {
            get {
                return ResourceManager.GetString("SETTINGS_ENABLE_SEARCHFUNCTIONALITY_LABEL", resourceCulture);
            }
        }
        
        public static string SETTINGS_ENABLE_SHARED_VEHICLE_RESULTS_SERVICES {
            get {
                return ResourceManager.GetString("SETTINGS_ENABLE_SHARED_VEHICLE_RESULTS_SERVICES", resourceCulture);
            }
        }
        
        public static string SETTINGS_ENABLE_UPDATES_LABEL {
            get {
                return ResourceManager.GetString("SETTINGS_ENABLE_UPDATES_LABEL", resourceCulture);
            }
        }
        
        public static string SETTINGS_ENABLE_VINSELECTION_LABEL {
            get {
                return ResourceManager.GetString("SETTINGS_ENABLE_VINSELECTION_LABEL", resourceCulture);
            }
        }
        
        public static string SETTINGS_HIDE_CAMERA_PREVIEW {
            get {
                return ResourceManager.GetString("SETTINGS_HIDE_CAMERA_PREVIEW", resourceCulture);
            }
        }
        
        public static string SETTINGS_HIDE_CONNECTIVITY {
            get {
                return ResourceManager.GetString("SETTINGS_HIDE_CONNECTIVITY", resourceCulture);
            }
        }
        
        public static string SETTINGS_HIDE_PREFERENCES {
            get {
                return ResourceManager.GetString("SETTINGS_HIDE_PREFERENCES", resourceCulture);
            }
        }
        
        public static string SETTINGS_LANGUAGE_LABEL {
            get {
                return ResourceManager.GetString("SETTINGS_LANGUAGE_LABEL", resourceCulture);
            }
        }
        
        public static string SETTINGS_LAUNCHMODE {
            get {
                return ResourceManager.GetString("SETTINGS_LAUNCHMODE", resourceCulture);
            }
        }
        
        public static string SETTINGS_LAUNCHMODE_AUTO_LABEL {
            get {
                return ResourceManager.GetString("SETTINGS_LAUNCHMODE_AUTO_LABEL", resourceCulture);
            }
        }
        
        public static string SETTINGS_LAUNCHMODE_FULLSCREEN_LABEL {
            get {
                return ResourceManager.GetString("SETTINGS_LAUNCHMODE_FULLSCREEN_LABEL", resourceCulture);
            }
        }
        
        public static string SETTINGS_LAUNCHMODE_MAXIMIZED_LABEL {
            get {
                return ResourceManager.GetString("SETTINGS_LAUNCHMODE_MAXIMIZED_LABEL", resourceCulture);
            }
        }
        
        public static string SETTINGS_LOCK_ORIENTATION_LABEL {
            get {
                return ResourceManager.GetString("SETTINGS_LOCK_ORIENTATION_LABEL", resourceCulture);
            }
        }
        
        public static string SETTINGS_PROXY_SERVER_LABEL {
            get {
                return ResourceManager.GetString("SETTINGS_PROXY_SERVER_LABEL", resourceCulture);
            }
        }
        
        public static string SETTINGS_QUICKSELECTION_LABEL {
            get {
                return ResourceManager.GetString("SETTINGS_QUICKSELECTION_LABEL", resourceCulture);
            }
        }
        
        public static string SETTINGS_REGION_LABEL {
            get {
                return ResourceManager.GetString("SETTINGS_REGION_LABEL", resourceCulture);
            }
        }
        
        public static string SETTINGS_SCHEDULED_END_TIME_UPDATES {
            get {
                return ResourceManager.GetString("SETTINGS_SCHEDULED_END_TIME_UPDATES", resourceCulture);
            }
        }
        
        public static string SETTINGS_SCHEDULED_START_TIME_UPDATES {
            get {
                return ResourceManager.GetString("SETTINGS_SCHEDULED_START_TIME_UPDATES", resourceCulture);
            }
        }
        
        public static string SETTINGS_SELECTED_CAMERA {
            get {
                return ResourceManager.GetString("SETTINGS_SELECTED_CAMERA", resourceCulture);
            }
        }
        
        public static string SETTINGS_SHOW_CAMERA_PREVIEW {
            get {
                return ResourceManager.GetString("SETTINGS_SHOW_CAMERA_PREVIEW", resourceCulture);
            }
        }
        
        public static string SETTINGS_SHOW_SHUTDOWN_CONFIRMATION {
            get {
                return ResourceManager.GetString("SETTINGS_SHOW_SHUTDOWN_CONFIRMATION", resourceCulture);
            }
        }
        
        public static string SETTINGS_STARTUP_MAXIMIZED {
            get {
                return ResourceManager.GetString("SETTINGS_STARTUP_MAXIMIZED", resourceCulture);
            }
        }
        
        public static string SETTINGS_SUPPRESS_UPDATE_MESSAGE {
            get {
                return ResourceManager.GetString("SETTINGS_SUPPRESS_UPDATE_MESSAGE", resourceCulture);
            }
        }
        
        public static string SETTINGS_UPDATE_SERVER_LABEL {
            get {
                return ResourceManager.GetString("SETTINGS_UPDATE_SERVER_LABEL", resourceCulture);
            }
        }
        
        public static string SETTINGS_USE_QUALARA_GATEWAY_LABEL {
            get {
                return ResourceManager.GetString("SETTINGS_USE_QUALARA_GATEWAY_LABEL", resourceCulture);
            }
        }
        
        public static string SETTINGS_USE_PROXYSERVER_LABEL {
            get {
                return ResourceManager.GetString("SETTINGS_USE_PROXYSERVER_LABEL", resourceCulture);
            }
        }
        
        public static string SETTINGS_UTILISE_ONLINE_SERVICES {
            get {
                return ResourceManager.GetString("SETTINGS_UTILISE_ONLINE_SERVICES", resourceCulture);
            }
        }
        
        public static string SETTINGS_WORSTCASE_LABEL {
            get {
                return ResourceManager.GetString("SETTINGS_WORSTCASE_LABEL", resourceCulture);
            }
        }
        
        public static string SHARED_VEHICLE_RESULTS_LAST_REFRESH {
            get {
                return ResourceManager.GetString("SHARED_VEHICLE_RESULTS_LAST_REFRESH", resourceCulture);
            }
        }
        
        public static string SHARED_VEHICLE_RESULTS_LIST {
            get {
                return ResourceManager.GetString("SHARED_VEHICLE_RESULTS_LIST", resourceCulture);
            }
        }
        
        public static string SHARED_VEHICLE_RESULTS_NEXT_REFRESH {
            get {
                return ResourceManager.GetString("SHARED_VEHICLE_RESULTS_NEXT_REFRESH", resourceCulture);
            }
        }
        
        public static string SHOW_DASH_HIDE_BUTTONS {
            get {
                return ResourceManager.GetString("SHOW_DASH_HIDE_BUTTONS", resourceCulture);
            }
        }
        
        public static string SHOW_ERROR_MESSAGE {
            get {
                return ResourceManager.GetString("SHOW_ERROR_MESSAGE", resourceCulture);
            }
        }
        
        public static string SHOW_PREVIEW_FROM_REGION {
            get {
                return ResourceManager.GetString("SHOW_PREVIEW_FROM_REGION", resourceCulture);
            }
        }
        
        public static string SHOW_RESULTS_FOR {
            get {
                return ResourceManager.GetString("SHOW_RESULTS_FOR", resourceCulture);
            }
        }
        
        public static string SHOWING_FIRST_100_SEARCH_RESULTS {
            get {
                return ResourceManager.GetString("SHOWING_FIRST_100_SEARCH_RESULTS", resourceCulture);
            }
        }
        
        public static string SIGN_IN {
            get {
                return ResourceManager.GetString("SIGN_IN", resourceCulture);
            }
        }
        
        public static string SIGN_IN_ERROR {
            get {
                return ResourceManager.GetString("SIGN_IN_ERROR", resourceCulture);
            }
        }
        
        public static string SIGN_OFF_ERROR {
            get {
                return ResourceManager.GetString("SIGN_OFF_ERROR", resourceCulture);
            }
        }
        
        public static string STARTUP {
            get {
                return ResourceManager.GetString("STARTUP", resourceCulture);
            }
        }
        
        public static string STATUS {
            get {
                return ResourceManager.GetString("STATUS", resourceCulture);
            }
        }
        
        public static string STATUS_EXTRA_NOTES {
            get {
                return ResourceManager.GetString("STATUS_EXTRA_NOTES", resourceCulture);
            }
        }
        
        public static string STATUS_LABEL {
            get {
                return ResourceManager.GetString("STATUS_LABEL", resourceCulture);
            }
        }
        
        public static string STATUS_OFFLINE_SCHEDULER {
            get {
                return ResourceManager.GetString("STATUS_OFFLINE_SCHEDULER", resourceCulture);
            }
        }
        
        public static string STATUS_ONLINE_SCHEDULER {
            get {
                return ResourceManager.GetString("STATUS_ONLINE_SCHEDULER", resourceCulture);
            }
        }
        
        public static string STATUS_STARTING {
            get {
                return ResourceManager.GetString("STATUS_STARTING", resourceCulture);
            }
        }
        
        public static string STATUS_VRS_REQUEST_MULTIPLE_VEHICLES_REGISTERED {
            get {
                return ResourceManager.GetString("STATUS_VRS_REQUEST_MULTIPLE_VEHICLES_REGISTERED", resourceCulture);
            }
        }
        
        public static string STOP_AND_REMOVE {
            get {
                return ResourceManager.GetString("STOP_AND_REMOVE", resourceCulture);
            }
        }
        
        public static string STORE_ENTER_USERNAME_PASSWORD {
            get {
                return ResourceManager.GetString("STORE_ENTER_USERNAME_PASSWORD", resourceCulture);
            }
        }
        
        public static string STORE_MESSAGE_NO_UPDATED_INFO_AVAILABLE {
            get {
                return ResourceManager.GetString("STORE_MESSAGE_NO_UPDATED_INFO_AVAILABLE", resourceCulture);
            }
        }
        
        public static string STORE_MESSAGE_PROBLEM_REFRESH {
            get {
                return ResourceManager.GetString("STORE_MESSAGE_PROBLEM_REFRESH", resourceCulture);
            }
        }
        
        public static string STORE_MESSAGE_PROBLEM_SIGN_IN {
            get {
                return ResourceManager.GetString("STORE_MESSAGE_PROBLEM_SIGN_IN", resourceCulture);
            }
        }
        
        public static string STORE_MESSAGE_PROBLEM_SIGN_OFF {
            get {
                return ResourceManager.GetString("STORE_MESSAGE_PROBLEM_SIGN_OFF", resourceCulture);
            }
        }
        
        public static string STORE_MESSAGE_REFRESH_SUCCESSFUL {
            get {
                return ResourceManager.GetString("STORE_MESSAGE_REFRESH_SUCCESSFUL", resourceCulture);
            }
        }
        
        public static string STORE_MESSAGE_UNABLE_TO_FIND_ACCOUNT {
            get {
                return ResourceManager.GetString("STORE_MESSAGE_UNABLE_TO_FIND_ACCOUNT", resourceCulture);
            }
        }
        
        public static string STORE_SIGIN_ACCESS_COMPLETE_DB {
            get {
                return ResourceManager.GetString("STORE_SIGIN_ACCESS_COMPLETE_DB", resourceCulture);
            }
        }
        
        public static string STORE_SLIDE_JOIN_SIGNIN_IOS {
            get {
                return ResourceManager.GetString("STORE_SLIDE_JOIN_SIGNIN_IOS", resourceCulture);
            }
        }
        
        public static string SUBMIT {
            get {
                return ResourceManager.GetString("SUBMIT", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_BASE_URL_LABEL {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_BASE_URL_LABEL", resourceCulture);
            }
        }
        
        public static string SUBSCRIPTION_INFO {
            get {
                return ResourceManager.GetString("SUBSCRIPTION_INFO", resourceCulture);
            }
        }
        
        public static string SUPPORT_NEEDED_QUESTION_PLEASE_CONTACT {
            get {
                return ResourceManager.GetString("SUPPORT_NEEDED_QUESTION_PLEASE_CONTACT", resourceCulture);
            }
        }
        
        public static string SVG_DESCRIPTION {
            get {
                return ResourceManager.GetString("SVG_DESCRIPTION", resourceCulture);
            }
        }
        
        public static string SVG_OPT_COMP_TXT {
            get {
                return ResourceManager.GetString("SVG_OPT_COMP_TXT", resourceCulture);
            }
        }
        
        public static string SVG_STD_COMP_TXT {
            get {
                return ResourceManager.GetString("SVG_STD_COMP_TXT", resourceCulture);
            }
        }
        
        public static string SVG_UI_BTN_HIDE_DEAC_CAP {
            get {
                return ResourceManager.GetString("SVG_UI_BTN_HIDE_DEAC_CAP", resourceCulture);
            }
        }
        
        public static string SVG_UI_BTN_HIDE_FIRE_CAP {
            get {
                return ResourceManager.GetString("SVG_UI_BTN_HIDE_FIRE_CAP", resourceCulture);
            }
        }
        
        public static string SVG_UI_BTN_HIDE_INFO_CAP {
            get {
                return ResourceManager.GetString("SVG_UI_BTN_HIDE_INFO_CAP", resourceCulture);
            }
        }
        
        public static string SVG_UI_BTN_HIDE_LGND_CAP {
            get {
                return ResourceManager.GetString("SVG_UI_BTN_HIDE_LGND_CAP", resourceCulture);
            }
        }
        
        public static string SVG_UI_BTN_HIDE_RECOVERY_CAP {
            get {
                return ResourceManager.GetString("SVG_UI_BTN_HIDE_RECOVERY_CAP", resourceCulture);
            }
        }
        
        public static string SVG_UI_BTN_HIDE_ROOF_CAP {
            get {
                return ResourceManager.GetString("SVG_UI_BTN_HIDE_ROOF_CAP", resourceCulture);
            }
        }
        
        public static string SVG_UI_BTN_HIDE_SEAT_CAP {
            get {
                return ResourceManager.GetString("SVG_UI_BTN_HIDE_SEAT_CAP", resourceCulture);
            }
        }
        
        public static string SVG_UI_BTN_HIDE_SIDE_CAP {
            get {
                return ResourceManager.GetString("SVG_UI_BTN_HIDE_SIDE_CAP", resourceCulture);
            }
        }
        
        public static string SVG_UI_BTN_HIDE_WATER_CAP {
            get {
                return ResourceManager.GetString("SVG_UI_BTN_HIDE_WATER_CAP", resourceCulture);
            }
        }
        
        public static string SVG_UI_BTN_SHOW_DEAC_CAP {
            get {
                return ResourceManager.GetString("SVG_UI_BTN_SHOW_DEAC_CAP", resourceCulture);
            }
        }
        
        public static string SVG_UI_BTN_SHOW_FIRE_CAP {
            get {
                return ResourceManager.GetString("SVG_UI_BTN_SHOW_FIRE_CAP", resourceCulture);
            }
        }
        
        public static string SVG_UI_BTN_SHOW_INFO_CAP {
            get {
                return ResourceManager.GetString("SVG_UI_BTN_SHOW_INFO_CAP", resourceCulture);
            }
        }
        
        public static string SVG_UI_BTN_SHOW_LGND_CAP {
            get {
                return ResourceManager.GetString("SVG_UI_BTN_SHOW_LGND_CAP", resourceCulture);
            }
        }
        
        public static string SVG_UI_BTN_SHOW_RECOVERY_CAP {
            get {
                return ResourceManager.GetString("SVG_UI_BTN_SHOW_RECOVERY_CAP", resourceCulture);
            }
        }
        
        public static string SVG_UI_BTN_SHOW_ROOF_CAP {
            get {
                return ResourceManager.GetString("SVG_UI_BTN_SHOW_ROOF_CAP", resourceCulture);
            }
        }
        
        public static string SVG_UI_BTN_SHOW_SEAT_CAP {
            get {
                return ResourceManager.GetString("SVG_UI_BTN_SHOW_SEAT_CAP", resourceCulture);
            }
        }
        
        public static string SVG_UI_BTN_SHOW_SIDE_CAP {
            get {
                return ResourceManager.GetString("SVG_UI_BTN_SHOW_SIDE_CAP", resourceCulture);
            }
        }
        
        public static string SVG_UI_BTN_SHOW_WATER_CAP {
            get {
                return ResourceManager.GetString("SVG_UI_BTN_SHOW_WATER_CAP", resourceCulture);
            }
        }
        
        public static string SVG_UI_HEADER_FUELTYPE_CAP {
            get {
                return ResourceManager.GetString("SVG_UI_HEADER_FUELTYPE_CAP", resourceCulture);
            }
        }
        
        public static string SVG_UI_HEADER_REG_NR_CAP {
            get {
                return ResourceManager.GetString("SVG_UI_HEADER_REG_NR_CAP", resourceCulture);
            }
        }
        
        public static string SVG_UI_HEADER_VIN_CAP {
            get {
                return ResourceManager.GetString("SVG_UI_HEADER_VIN_CAP", resourceCulture);
            }
        }
        
        public static string SVG_UI_HEADER_WEIGHT_CAP {
            get {
                return ResourceManager.GetString("SVG_UI_HEADER_WEIGHT_CAP", resourceCulture);
            }
        }
        
        public static string SVGGRAPHIC_DATASHEET_FAILED_TO_LOAD {
            get {
                return ResourceManager.GetString("SVGGRAPHIC_DATASHEET_FAILED_TO_LOAD", resourceCulture);
            }
        }
        
        public static string SVGGRAPHIC_DATASHEET_FILE_NOT_FOUND {
            get {
                return ResourceManager.GetString("SVGGRAPHIC_DATASHEET_FILE_NOT_FOUND", resourceCulture);
            }
        }
        
        public static string SW_UPDATE_AVAILABLE {
            get {
                return ResourceManager.GetString("SW_UPDATE_AVAILABLE", resourceCulture);
            }
        }
        
        public static string SW_UPDATE_VERSION_AVAILABLE {
            get {
                return ResourceManager.GetString("SW_UPDATE_VERSION_AVAILABLE", resourceCulture);
            }
        }
        
        public static string TABLE_SECTION_COUNTRY_SPECIFIC {
            get {
                return ResourceManager.GetString("TABLE_SECTION_COUNTRY_SPECIFIC", resourceCulture);
            }
        }
        
        public static string TABLE_SECTION_QUALARA_DATA_AND_SETTINGS {
            get {
                return ResourceManager.GetString("TABLE_SECTION_QUALARA_DATA_AND_SETTINGS", resourceCulture);
            }
        }
        
        public static string TABLE_SECTION_DATABASE_UPDATE_MANAGEMENT {
            get {
                return ResourceManager.GetString("TABLE_SECTION_DATABASE_UPDATE_MANAGEMENT", resourceCulture);
            }
        }
        
        public static string TABLE_SECTION_KB_SERVER {
            get {
                return ResourceManager.GetString("TABLE_SECTION_KB_SERVER", resourceCulture);
            }
        }
        
        public static string TABLE_SECTION_MANUAL_SELECTION {
            get {
                return ResourceManager.GetString("TABLE_SECTION_MANUAL_SELECTION", resourceCulture);
            }
        }
        
        public static string TABLE_SECTION_MODEL_SPECIFIC_OPTION {
            get {
                return ResourceManager.GetString("TABLE_SECTION_MODEL_SPECIFIC_OPTION", resourceCulture);
            }
        }
        
        public static string TABLE_SECTION_ONLINE_SERVICES {
            get {
                return ResourceManager.GetString("TABLE_SECTION_ONLINE_SERVICES", resourceCulture);
            }
        }
        
        public static string TABLE_SECTION_REMOTE_SERVERS {
            get {
                return ResourceManager.GetString("TABLE_SECTION_REMOTE_SERVERS", resourceCulture);
            }
        }
        
        public static string TABLE_SECTION_SERVER_PROPERTIES {
            get {
                return ResourceManager.GetString("TABLE_SECTION_SERVER_PROPERTIES", resourceCulture);
            }
        }
        
        public static string TABLE_SECTION_SOFTWARE_UPDATE_MANAGEMENT {
            get {
                return ResourceManager.GetString("TABLE_SECTION_SOFTWARE_UPDATE_MANAGEMENT", resourceCulture);
            }
        }
        
        public static string THE_ERROR_CODE_IS {
            get {
                return ResourceManager.GetString("THE_ERROR_CODE_IS", resourceCulture);
            }
        }
        
        public static string TITLE_DOCUMENT_VIEWER_UNABLE {
            get {
                return ResourceManager.GetString("TITLE_DOCUMENT_VIEWER_UNABLE", resourceCulture);
            }
        }
        
        public static string TOTAL_SIZE {
            get {
                return ResourceManager.GetString("TOTAL_SIZE", resourceCulture);
            }
        }
        
        public static string TRANSFER_LOG {
            get {
                return ResourceManager.GetString("TRANSFER_LOG", resourceCulture);
            }
        }
        
        public static string TRY_AGAIN {
            get {
                return ResourceManager.GetString("TRY_AGAIN", resourceCulture);
            }
        }
        
        public static string TRY_AGAIN_LATER {
            get {
                return ResourceManager.GetString("TRY_AGAIN_LATER", resourceCulture);
            }
        }
        
        public static string TYPE {
            get {
                return ResourceManager.GetString("TYPE", resourceCulture);
            }
        }
        
        public static string UNABLE_TO_CHECK_UPDATES {
            get {
                return ResourceManager.GetString("UNABLE_TO_CHECK_UPDATES", resourceCulture);
            }
        }
        
        public static string UNABLE_TO_REACH {
            get {
                return ResourceManager.GetString("UNABLE_TO_REACH", resourceCulture);
            }
        }
        
        public static string UNKNOWN_FAILURE {
            get {
                return ResourceManager.GetString("UNKNOWN_FAILURE", resourceCulture);
            }
        }
        
        public static string UNKNOWN_STATUS {
            get {
                return ResourceManager.GetString("UNKNOWN_STATUS", resourceCulture);
            }
        }
        
        public static string UNLOCK_ADVANCED_SETTINGS {
            get {
                return ResourceManager.GetString("UNLOCK_ADVANCED_SETTINGS", resourceCulture);
            }
        }
        
        public static string UPDATE {
            get {
                return ResourceManager.GetString("UPDATE", resourceCulture);
            }
        }
        
        public static string UPDATE_CANCELLED_BY_USER {
            get {
                return ResourceManager.GetString("UPDATE_CANCELLED_BY_USER", resourceCulture);
            }
        }
        
        public static string UPDATE_DB_FAILED {
            get {
                return ResourceManager.GetString("UPDATE_DB_FAILED", resourceCulture);
            }
        }
        
        public static string UPDATE_DB_LAST_INSTALLED {
            get {
                return ResourceManager.GetString("UPDATE_DB_LAST_INSTALLED", resourceCulture);
            }
        }
        
        public static string UPDATE_DB_NOT_FIT_TIME_WINDOW {
            get {
                return ResourceManager.GetString("UPDATE_DB_NOT_FIT_TIME_WINDOW", resourceCulture);
            }
        }
        
        public static string UPDATE_DB_RECENT_STATUS {
            get {
                return ResourceManager.GetString("UPDATE_DB_RECENT_STATUS", resourceCulture);
            }
        }
        
        public static string UPDATE_DB_SUCCESSFUL {
            get {
                return ResourceManager.GetString("UPDATE_DB_SUCCESSFUL", resourceCulture);
            }
        }
        
        public static string UPDATE_FILES_MISSING {
            get {
                return ResourceManager.GetString("UPDATE_FILES_MISSING", resourceCulture);
            }
        }
        
        public static string UPDATE_MGMT_LAST_UPDATE_CHECK {
            get {
                return ResourceManager.GetString("UPDATE_MGMT_LAST_UPDATE_CHECK", resourceCulture);
            }
        }
        
        public static string UPDATE_MGMT_RESET_ACTIONS_QUESTION {
            get {
                return ResourceManager.GetString("UPDATE_MGMT_RESET_ACTIONS_QUESTION", resourceCulture);
            }
        }
        
        public static string UPDATE_MGMT_RESET_ALL_DATA {
            get {
                return ResourceManager.GetString("UPDATE_MGMT_RESET_ALL_DATA", resourceCulture);
            }
        }
        
        public static string UPDATE_MGMT_RESET_BACKGROUND_UPDATE {
            get {
                return ResourceManager.GetString("UPDATE_MGMT_RESET_BACKGROUND_UPDATE", resourceCulture);
            }
        }
        
        public static string UPDATE_MGMT_RESET_BACKGROUND_UPDATE_FAILED {
            get {
                return ResourceManager.GetString("UPDATE_MGMT_RESET_BACKGROUND_UPDATE_FAILED", resourceCulture);
            }
        }
        
        public static string UPDATE_MGMT_RESET_BACKGROUND_UPDATE_NOT_ACTIVE {
            get {
                return ResourceManager.GetString("UPDATE_MGMT_RESET_BACKGROUND_UPDATE_NOT_ACTIVE", resourceCulture);
            }
        }
        
        public static string UPDATE_MGMT_RESET_BACKGROUND_UPDATE_STATUS_CONFIRM_QUESTION {
            get {
                return ResourceManager.GetString("UPDATE_MGMT_RESET_BACKGROUND_UPDATE_STATUS_CONFIRM_QUESTION", resourceCulture);
            }
        }
        
        public static string UPDATE_MGMT_RESET_BACKGROUND_UPDATE_STATUS_CONFIRM_QUESTION_EXTRA_INFO {
            get {
                return ResourceManager.GetString("UPDATE_MGMT_RESET_BACKGROUND_UPDATE_STATUS_CONFIRM_QUESTION_EXTRA_INFO", resourceCulture);
            }
        }
        
        public static string UPDATE_MGMT_RESET_CONFIRM_QUESTION {
            get {
                return ResourceManager.GetString("UPDATE_MGMT_RESET_CONFIRM_QUESTION", resourceCulture);
            }
        }
        
        public static string UPDATE_MGMT_RESET_QUALARA_DATA {
            get {
                return ResourceManager.GetString("UPDATE_MGMT_RESET_QUALARA_DATA", resourceCulture);
            }
        }
        
        public static string UPDATE_MGMT_RESET_NOT_POSSIBLE {
            get {
                return ResourceManager.GetString("UPDATE_MGMT_RESET_NOT_POSSIBLE", resourceCulture);
            }
        }
        
        public static string UPDATE_MGMT_RESET_PENDING_UPDATES_ONLY {
            get {
                return ResourceManager.GetString("UPDATE_MGMT_RESET_PENDING_UPDATES_ONLY", resourceCulture);
            }
        }
        
        public static string UPDATE_MGMT_RESET_STATUS_TITLE {
            get {
                return ResourceManager.GetString("UPDATE_MGMT_RESET_STATUS_TITLE", resourceCulture);
            }
        }
        
        public static string UPDATE_MGMT_RESET_TITLE {
            get {
                return ResourceManager.GetString("UPDATE_MGMT_RESET_TITLE", resourceCulture);
            }
        }
        
        public static string UPDATE_MGMT_STATUS_REMOVING_DATA {
            get {
                return ResourceManager.GetString("UPDATE_MGMT_STATUS_REMOVING_DATA", resourceCulture);
            }
        }
        
        public static string UPDATE_MGMT_UPDATE_IN_PROGRESS {
            get {
                return ResourceManager.GetString("UPDATE_MGMT_UPDATE_IN_PROGRESS", resourceCulture);
            }
        }
        
        public static string UPDATE_OFFLINE_CONFIRM_QUESTION {
            get {
                return ResourceManager.GetString("UPDATE_OFFLINE_CONFIRM_QUESTION", resourceCulture);
            }
        }
        
        public static string UPDATE_PAUSED {
            get {
                return ResourceManager.GetString("UPDATE_PAUSED", resourceCulture);
            }
        }
        
        public static string UPDATE_STATUS {
            get {
                return ResourceManager.GetString("UPDATE_STATUS", resourceCulture);
            }
        }
        
        public static string UPDATED_FILE {
            get {
                return ResourceManager.GetString("UPDATED_FILE", resourceCulture);
            }
        }
        
        public static string UPDATEFILE_MISSING {
            get {
                return ResourceManager.GetString("UPDATEFILE_MISSING", resourceCulture);
            }
        }
        
        public static string UPDATELIST_REASON_MODIFIED {
            get {
                return ResourceManager.GetString("UPDATELIST_REASON_MODIFIED", resourceCulture);
            }
        }
        
        public static string UPDATELIST_REASON_NEW {
            get {
                return ResourceManager.GetString("UPDATELIST_REASON_NEW", resourceCulture);
            }
        }
        
        public static string UPDATELIST_REGION_ALLDATABASES {
            get {
                return ResourceManager.GetString("UPDATELIST_REGION_ALLDATABASES", resourceCulture);
            }
        }
        
        public static string URL {
            get {
                return ResourceManager.GetString("URL", resourceCulture);
            }
        }
        
        public static string URL_START_CURRENTLY_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("URL_START_CURRENTLY_NOT_AVAILABLE", resourceCulture);
            }
        }
        
        public static string USA_STATE_LABEL {
            get {
                return ResourceManager.GetString("USA_STATE_LABEL", resourceCulture);
            }
        }
        
        public static string USE_INTERNET_INSTALL {
            get {
                return ResourceManager.GetString("USE_INTERNET_INSTALL", resourceCulture);
            }
        }
        
        public static string USERNAME_LABEL {
            get {
                return ResourceManager.GetString("USERNAME_LABEL", resourceCulture);
            }
        }
        
        public static string VALIDATING_DATA_FILES {
            get {
                return ResourceManager.GetString("VALIDATING_DATA_FILES", resourceCulture);
            }
        }
        
        public static string VARIANT {
            get {
                return ResourceManager.GetString("VARIANT", resourceCulture);
            }
        }
        
        public static string VEHICLE_PREVIEW_MULTIPLE_REGIONS {
            get {
                return ResourceManager.GetString("VEHICLE_PREVIEW_MULTIPLE_REGIONS", resourceCulture);
            }
        }
        
        public static string VEHICLE_REGISTRATION_LABEL {
            get {
                return ResourceManager.GetString("VEHICLE_REGISTRATION_LABEL", resourceCulture);
            }
        }
        
        public static string VEHICLE_SELECTION_DB {
            get {
                return ResourceManager.GetString("VEHICLE_SELECTION_DB", resourceCulture);
            }
        }
        
        public static string VEHICLE_TYPE_ALL_TERRAIN_VEHICLE {
            get {
                return ResourceManager.GetString("VEHICLE_TYPE_ALL_TERRAIN_VEHICLE", resourceCulture);
            }
        }
        
        public static string VEHICLE_TYPE_EXPORT_REGISTRATION {
            get {
                return ResourceManager.GetString("VEHICLE_TYPE_EXPORT_REGISTRATION", resourceCulture);
            }
        }
        
        public static string VEHICLE_TYPE_LABEL {
            get {
                return ResourceManager.GetString("VEHICLE_TYPE_LABEL", resourceCulture);
            }
        }
        
        public static string VEHICLE_TYPE_MOPED {
            get {
                return ResourceManager.GetString("VEHICLE_TYPE_MOPED", resourceCulture);
            }
        }
        
        public static string VEHICLE_TYPE_TRANSFER_PERMIT_NUMBER {
            get {
                return ResourceManager.GetString("VEHICLE_TYPE_TRANSFER_PERMIT_NUMBER", resourceCulture);
            }
        }
        
        public static string VEHICLE_TYPE_UNKNOWN {
            get {
                return ResourceManager.GetString("VEHICLE_TYPE_UNKNOWN", resourceCulture);
            }
        }
        
        public static string VEHICLE_UNAVAILABLE_IN_CURRENT_LICENSE {
            get {
                return ResourceManager.GetString("VEHICLE_UNAVAILABLE_IN_CURRENT_LICENSE", resourceCulture);
            }
        }
        
        public static string VIA_INTERNET {
            get {
                return ResourceManager.GetString("VIA_INTERNET", resourceCulture);
            }
        }
        
        public static string VIA_LOCAL_DATA_FOLDER {
            get {
                return ResourceManager.GetString("VIA_LOCAL_DATA_FOLDER", resourceCulture);
            }
        }
        
        public static string VRS_BASE_URL_LABEL {
            get {
                return ResourceManager.GetString("VRS_BASE_URL_LABEL", resourceCulture);
            }
        }
        
        public static string WHAT_TO_DO {
            get {
                return ResourceManager.GetString("WHAT_TO_DO", resourceCulture);
            }
        }
        
        public static string WIFI_CONNECTION_RECOMMENDED {
            get {
                return ResourceManager.GetString("WIFI_CONNECTION_RECOMMENDED", resourceCulture);
            }
        }
        
        public static string WIFI_CONNECTION_REQUIRED {
            get {
                return ResourceManager.GetString("WIFI_CONNECTION_REQUIRED", resourceCulture);
            }
        }
        
        public static string YES {
            get {
                return ResourceManager.GetString("YES", resourceCulture);
            }
        }
    }
}
