namespace QUALARA.Fennozo.Resources.Mobile {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ResourceMobile {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ResourceMobile() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("QUALARA.Fennozo.Resources.Mobile.ResourceMobile", typeof(ResourceMobile).Assembly);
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
        
        public static string ACTIVATION_HEADER_ACTIVATE_ONLINE {
            get {
                return ResourceManager.GetString("ACTIVATION_HEADER_ACTIVATE_ONLINE", resourceCulture);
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
        
        public static string ACTIVATION_RESULT_HEADER_FAILED {
            get {
                return ResourceManager.GetString("ACTIVATION_RESULT_HEADER_FAILED", resourceCulture);
            }
        }
        
        public static string ACTIVATION_RESULT_HEADER_SUCCESS {
            get {
                return ResourceManager.GetString("ACTIVATION_RESULT_HEADER_SUCCESS", resourceCulture);
            }
        }
        
        public static string ACTIVATION_RESULT_SUBSCRIPTION_END_DATE {
            get {
                return ResourceManager.GetString("ACTIVATION_RESULT_SUBSCRIPTION_END_DATE", resourceCulture);
            }
        }
        
        public static string ACTIVATION_SUBSCRIPTION_GRACE_PERIOD_WARNING {
            get {
                return ResourceManager.GetString("ACTIVATION_SUBSCRIPTION_GRACE_PERIOD_WARNING", resourceCulture);
            }
        }
        
        public static string ACTIVATION_SUBSCRIPTION_LICENSE_EXPIRED {
            get {
                return ResourceManager.GetString("ACTIVATION_SUBSCRIPTION_LICENSE_EXPIRED", resourceCulture);
            }
        }
        
        public static string AN_ERROR_OCCURRED {
            get {
                return ResourceManager.GetString("AN_ERROR_OCCURRED", resourceCulture);
            }
        }
        
        public static string APPLICATION_STARTED {
            get {
                return ResourceManager.GetString("APPLICATION_STARTED", resourceCulture);
            }
        }
        
        public static string AVAILABLE_UPDATES {
            get {
                return ResourceManager.GetString("AVAILABLE_UPDATES", resourceCulture);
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
        
        public static string CAMERA_PERMISSON_NEEDED_TO_FUNCTION {
            get {
                return ResourceManager.GetString("CAMERA_PERMISSON_NEEDED_TO_FUNCTION", resourceCulture);
            }
        }
        
        public static string CANCEL {
            get {
                return ResourceManager.GetString("CANCEL", resourceCulture);
            }
        }
        
        public static string CHECK_CONNECTION {
            get {
                return ResourceManager.GetString("CHECK_CONNECTION", resourceCulture);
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
        
        public static string CLEAR {
            get {
                return ResourceManager.GetString("CLEAR", resourceCulture);
            }
        }
        
        public static string CONFIG {
            get {
                return ResourceManager.GetString("CONFIG", resourceCulture);
            }
        }
        
        public static string CONFIG_SERVER_NOT_REACHABLE {
            get {
                return ResourceManager.GetString("CONFIG_SERVER_NOT_REACHABLE", resourceCulture);
            }
        }
        
        public static string CONFIG_UPDATE_ERROR {
            get {
                return ResourceManager.GetString("CONFIG_UPDATE_ERROR", resourceCulture);
            }
        }
        
        public static string CONTACT_FENNOZO_CUSTOMER_SERVICES {
            get {
                return ResourceManager.GetString("CONTACT_FENNOZO_CUSTOMER_SERVICES", resourceCulture);
            }
        }
        
        public static string CONTACT_FENNOZO_FOR_SUPPORT {
            get {
                return ResourceManager.GetString("CONTACT_FENNOZO_FOR_SUPPORT", resourceCulture);
            }
        }
        
        public static string CONTACT_FENNOZO_OFFICE_HOURS {
            get {
                return ResourceManager.GetString("CONTACT_FENNOZO_OFFICE_HOURS", resourceCulture);
            }
        }
        
        public static string CONTACT_SYS_ADMIN_IF_ERROR_PERSISTS {
            get {
                return ResourceManager.GetString("CONTACT_SYS_ADMIN_IF_ERROR_PERSISTS", resourceCulture);
            }
        }
        
        public static string CONTINUE_DEMO {
            get {
                return ResourceManager.GetString("CONTINUE_DEMO", resourceCulture);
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
        
        public static string COUNTRY_USA {
            get {
                return ResourceManager.GetString("COUNTRY_USA", resourceCulture);
            }
        }
        
        public static string CRSDATABASE_LABEL {
            get {
                return ResourceManager.GetString("CRSDATABASE_LABEL", resourceCulture);
            }
        }
        
        public static string CRSMNGT_MENU_ITEM_DIAGNOSTICS {
            get {
                return ResourceManager.GetString("CRSMNGT_MENU_ITEM_DIAGNOSTICS", resourceCulture);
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
        
        public static string CRSVEHICLE_FAVOURITES_ADD_TO_LIST {
            get {
                return ResourceManager.GetString("CRSVEHICLE_FAVOURITES_ADD_TO_LIST", resourceCulture);
            }
        }
        
        public static string CRSVEHICLE_FAVOURITES_SHOW_LIST {
            get {
                return ResourceManager.GetString("CRSVEHICLE_FAVOURITES_SHOW_LIST", resourceCulture);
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
        
        public static string DBREGION {
            get {
                return ResourceManager.GetString("DBREGION", resourceCulture);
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
        
        public static string DC_LIST_RESULT {
            get {
                return ResourceManager.GetString("DC_LIST_RESULT", resourceCulture);
            }
        }
        
        public static string DC_RESULT_LAST_REFRESH {
            get {
                return ResourceManager.GetString("DC_RESULT_LAST_REFRESH", resourceCulture);
            }
        }
        
        public static string DELETE {
            get {
                return ResourceManager.GetString("DELETE", resourceCulture);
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
        
        public static string DOCUMENT_VIEWER_UNABLE_DUE_ERROR {
            get {
                return ResourceManager.GetString("DOCUMENT_VIEWER_UNABLE_DUE_ERROR", resourceCulture);
            }
        }
        
        public static string DOWNLOAD_INSTALL_UPDATES_NOW {
            get {
                return ResourceManager.GetString("DOWNLOAD_INSTALL_UPDATES_NOW", resourceCulture);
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
        
        public static string ENTER_PASSWORD {
            get {
                return ResourceManager.GetString("ENTER_PASSWORD", resourceCulture);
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
        
        public static string EXTRACTING_DATA_FILE {
            get {
                return ResourceManager.GetString("EXTRACTING_DATA_FILE", resourceCulture);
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
        
        public static string FULL_DATABASE_DOWNLOAD_REQUIRED {
            get {
                return ResourceManager.GetString("FULL_DATABASE_DOWNLOAD_REQUIRED", resourceCulture);
            }
        }
        
        public static string GRANT_PHONE_PERMISSION_AND_RESTART {
            get {
                return ResourceManager.GetString("GRANT_PHONE_PERMISSION_AND_RESTART", resourceCulture);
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
        
        public static string INCORRECT_FORMAT {
            get {
                return ResourceManager.GetString("INCORRECT_FORMAT", resourceCulture);
            }
        }
        
        public static string INSTALLED_DB_UPDATES {
            get {
                return ResourceManager.GetString("INSTALLED_DB_UPDATES", resourceCulture);
            }
        }
        
        public static string INTERNET_CONNECTION_IS_REQUIRED {
            get {
                return ResourceManager.GetString("INTERNET_CONNECTION_IS_REQUIRED", resourceCulture);
            }
        }
        
        public static string INVALID_PASSWORD {
            get {
                return ResourceManager.GetString("INVALID_PASSWORD", resourceCulture);
            }
        }
        
        public static string LICENSE_AGREEMENT {
            get {
                return ResourceManager.GetString("LICENSE_AGREEMENT", resourceCulture);
            }
        }
        
        public static string MDM_PASSWORD_NOT_VALID_BASE64 {
            get {
                return ResourceManager.GetString("MDM_PASSWORD_NOT_VALID_BASE64", resourceCulture);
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
        
        public static string MENU_ITEM_DC_LIST {
            get {
                return ResourceManager.GetString("MENU_ITEM_DC_LIST", resourceCulture);
            }
        }
        
        public static string MENU_ITEM_DC_LIST_COUNT {
            get {
                return ResourceManager.GetString("MENU_ITEM_DC_LIST_COUNT", resourceCulture);
            }
        }
        
        public static string MENU_ITEM_ENERGY_STORAGE_SYSTEM {
            get {
                return ResourceManager.GetString("MENU_ITEM_ENERGY_STORAGE_SYSTEM", resourceCulture);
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
        
        public static string MENU_ITEM_QUALARA_ID_SELECTION {
            get {
                return ResourceManager.GetString("MENU_ITEM_QUALARA_ID_SELECTION", resourceCulture);
            }
        }
        
        public static string MENU_ITEM_SEARCH {
            get {
                return ResourceManager.GetString("MENU_ITEM_SEARCH", resourceCulture);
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
        
        public static string MESSAGE_ERROR_OCCURRED {
            get {
                return ResourceManager.GetString("MESSAGE_ERROR_OCCURRED", resourceCulture);
            }
        }
        
        public static string MESSAGE_LICENSE_ALREADY_ACTIVATED {
            get {
                return ResourceManager.GetString("MESSAGE_LICENSE_ALREADY_ACTIVATED", resourceCulture);
            }
        }
        
        public static string MESSAGE_QUESTION_UNLOCK_ADVANCED_SETTINGS {
            get {
                return ResourceManager.GetString("MESSAGE_QUESTION_UNLOCK_ADVANCED_SETTINGS", resourceCulture);
            }
        }
        
        public static string MESSAGE_SETTINGS_ADVANCED_NOT_ALLOWED {
            get {
                return ResourceManager.GetString("MESSAGE_SETTINGS_ADVANCED_NOT_ALLOWED", resourceCulture);
            }
        }
        
        public static string MESSAGE_STORED_DEVICE_ID_DOES_NOT_MATCH {
            get {
                return ResourceManager.GetString("MESSAGE_STORED_DEVICE_ID_DOES_NOT_MATCH", resourceCulture);
            }
        }
        
        public static string MESSAGE_SUBSCRIPTION_SERVICE_ACTIVATION_ERROR {
            get {
                return ResourceManager.GetString("MESSAGE_SUBSCRIPTION_SERVICE_ACTIVATION_ERROR", resourceCulture);
            }
        }
        
        public static string MESSAGE_SUBSCRIPTION_SERVICE_LICENSECODE_ALREADY_IN_USE {
            get {
                return ResourceManager.GetString("MESSAGE_SUBSCRIPTION_SERVICE_LICENSECODE_ALREADY_IN_USE", resourceCulture);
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
        
        public static string MESSAGE_SUBSCRIPTION_SERVICE_QUALARA_VERSION_TOO_OLD {
            get {
                return ResourceManager.GetString("MESSAGE_SUBSCRIPTION_SERVICE_QUALARA_VERSION_TOO_OLD", resourceCulture);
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
        
        public static string MESSAGE_VRS_REQUEST_AFTERMARKET_GAS_INSTALLATION_PRESENT {
            get {
                return ResourceManager.GetString("MESSAGE_VRS_REQUEST_AFTERMARKET_GAS_INSTALLATION_PRESENT", resourceCulture);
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
        
        public static string MESSAGE_VRS_REQUEST_NO_REG_MATCH_FENNOZO_SERVER_UNAVAILABLE {
            get {
                return ResourceManager.GetString("MESSAGE_VRS_REQUEST_NO_REG_MATCH_FENNOZO_SERVER_UNAVAILABLE", resourceCulture);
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
        
        public static string MSG_BAD_INTERNET_CONNECTION_LP {
            get {
                return ResourceManager.GetString("MSG_BAD_INTERNET_CONNECTION_LP", resourceCulture);
            }
        }
        
        public static string MSG_FUNCTIONALITY_NOT_AVAILABLE_DEMO {
            get {
                return ResourceManager.GetString("MSG_FUNCTIONALITY_NOT_AVAILABLE_DEMO", resourceCulture);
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
        
        public static string MSG_OCR_NO_CHARACTERS_FOUND {
            get {
                return ResourceManager.GetString("MSG_OCR_NO_CHARACTERS_FOUND", resourceCulture);
            }
        }
        
        public static string MSG_OCR_TRY_AGAIN_OR_MANUAL_INPUT {
            get {
                return ResourceManager.GetString("MSG_OCR_TRY_AGAIN_OR_MANUAL_INPUT", resourceCulture);
            }
        }
        
        public static string MSG_PROCESS_CANCELLED {
            get {
                return ResourceManager.GetString("MSG_PROCESS_CANCELLED", resourceCulture);
            }
        }
        
        public static string MSG_RETRY {
            get {
                return ResourceManager.GetString("MSG_RETRY", resourceCulture);
            }
        }
        
        public static string MSG_SAVE_SETTINGS {
            get {
                return ResourceManager.GetString("MSG_SAVE_SETTINGS", resourceCulture);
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
        
        public static string MSG_UNSAVED_SETTINGS {
            get {
                return ResourceManager.GetString("MSG_UNSAVED_SETTINGS", resourceCulture);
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
        
        public static string NEW_CONFIG_FILE_INSTALLED {
            get {
                return ResourceManager.GetString("NEW_CONFIG_FILE_INSTALLED", resourceCulture);
            }
        }
        
        public static string NO {
            get {
                return ResourceManager.GetString("NO", resourceCulture);
            }
        }
        
        public static string NO_CONNCECTION {
            get {
                return ResourceManager.GetString("NO_CONNCECTION", resourceCulture);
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
        
        public static string NOT_ALLOWED {
            get {
                return ResourceManager.GetString("NOT_ALLOWED", resourceCulture);
            }
        }
        
        public static string OK {
            get {
                return ResourceManager.GetString("OK", resourceCulture);
            }
        }
        
        public static string PAGE_TITLE_CRSMANAGEMENT {
            get {
                return ResourceManager.GetString("PAGE_TITLE_CRSMANAGEMENT", resourceCulture);
            }
        }
        
        public static string PERMISSION_OVERLAY_ANDROID_INFO {
            get {
                return ResourceManager.GetString("PERMISSION_OVERLAY_ANDROID_INFO", resourceCulture);
            }
        }
        
        public static string PERMISSION_OVERLAY_ANDROID_PERMISSION {
            get {
                return ResourceManager.GetString("PERMISSION_OVERLAY_ANDROID_PERMISSION", resourceCulture);
            }
        }
        
        public static string PERMISSION_OVERLAY_CANCEL {
            get {
                return ResourceManager.GetString("PERMISSION_OVERLAY_CANCEL", resourceCulture);
            }
        }
        
        public static string PERMISSION_OVERLAY_CANCEL_INFO {
            get {
                return ResourceManager.GetString("PERMISSION_OVERLAY_CANCEL_INFO", resourceCulture);
            }
        }
        
        public static string PERMISSION_OVERLAY_PAGE_HEADER {
            get {
                return ResourceManager.GetString("PERMISSION_OVERLAY_PAGE_HEADER", resourceCulture);
            }
        }
        
        public static string PERMISSION_OVERLAY_PAGE_INFO {
            get {
                return ResourceManager.GetString("PERMISSION_OVERLAY_PAGE_INFO", resourceCulture);
            }
        }
        
        public static string PERMISSION_OVERLAY_REQ_FOR_FUNCTIONALITY {
            get {
                return ResourceManager.GetString("PERMISSION_OVERLAY_REQ_FOR_FUNCTIONALITY", resourceCulture);
            }
        }
        
        public static string PERMISSION_OVERLAY_TITLE {
            get {
                return ResourceManager.GetString("PERMISSION_OVERLAY_TITLE", resourceCulture);
            }
        }
        
        public static string PERMISSION_OVERLAY_TURNOFF_INFO {
            get {
                return ResourceManager.GetString("PERMISSION_OVERLAY_TURNOFF_INFO", resourceCulture);
            }
        }
        
        public static string PERMISSION_OVERLAY_TURNOFF_SETTING {
            get {
                return ResourceManager.GetString("PERMISSION_OVERLAY_TURNOFF_SETTING", resourceCulture);
            }
        }
        
        public static string PHONE_PERMISSON_NEEDED_TO_FUNCTION {
            get {
                return ResourceManager.GetString("PHONE_PERMISSON_NEEDED_TO_FUNCTION", resourceCulture);
            }
        }
        
        public static string PLEASE_GRANT_CAMERA_PERMISSION {
            get {
                return ResourceManager.GetString("PLEASE_GRANT_CAMERA_PERMISSION", resourceCulture);
            }
        }
        
        public static string PLEASE_GRANT_PHONE_PERMISSION {
            get {
                return ResourceManager.GetString("PLEASE_GRANT_PHONE_PERMISSION", resourceCulture);
            }
        }
        
        public static string PORT_LABEL {
            get {
                return ResourceManager.GetString("PORT_LABEL", resourceCulture);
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
        
        public static string QUALARA_APP_MISSING_REQ_PERMISSIONS {
            get {
                return ResourceManager.GetString("QUALARA_APP_MISSING_REQ_PERMISSIONS", resourceCulture);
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
        
        public static string QUALARA_MGMT_MENU_LABEL {
            get {
                return ResourceManager.GetString("QUALARA_MGMT_MENU_LABEL", resourceCulture);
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
        
        public static string REQUEST_FAILED {
            get {
                return ResourceManager.GetString("REQUEST_FAILED", resourceCulture);
            }
        }
        
        public static string RESCUESHEET_PAGE_TITLE_SHORT {
            get {
                return ResourceManager.GetString("RESCUESHEET_PAGE_TITLE_SHORT", resourceCulture);
            }
        }
        
        public static string RESTART_QUALARA {
            get {
                return ResourceManager.GetString("RESTART_QUALARA", resourceCulture);
            }
        }
        
        public static string SAVE {
            get {
                return ResourceManager.GetString("SAVE", resourceCulture);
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
        
        public static string SET_DEFAULTS {
            get {
                return ResourceManager.GetString("SET_DEFAULTS", resourceCulture);
            }
        }
        
        public static string SETTINGS_ADVANCED {
            get {
                return ResourceManager.GetString("SETTINGS_ADVANCED", resourceCulture);
            }
        }
        
        public static string SETTINGS_BASIC {
            get {
                return ResourceManager.GetString("SETTINGS_BASIC", resourceCulture);
            }
        }
        
        public static string SETTINGS_COUNTRY_LABEL {
            get {
                return ResourceManager.GetString("SETTINGS_COUNTRY_LABEL", resourceCulture);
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
        
        public static string SETTINGS_CUSTOMSETTINGS_LABEL {
            get {
                return ResourceManager.GetString("SETTINGS_CUSTOMSETTINGS_LABEL", resourceCulture);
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
        
        public static string SHOW_ERROR_MESSAGE {
            get {
                return ResourceManager.GetString("SHOW_ERROR_MESSAGE", resourceCulture);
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
        
        public static string STATUS_LABEL {
            get {
                return ResourceManager.GetString("STATUS_LABEL", resourceCulture);
            }
        }
        
        public static string STATUS_VRS_REQUEST_MULTIPLE_VEHICLES_REGISTERED {
            get {
                return ResourceManager.GetString("STATUS_VRS_REQUEST_MULTIPLE_VEHICLES_REGISTERED", resourceCulture);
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
        
        public static string SVG_UI_HEADER_VIN_CAP {
            get {
                return ResourceManager.GetString("SVG_UI_HEADER_VIN_CAP", resourceCulture);
            }
        }
        
        public static string TABLE_SECTION_SERVER_PROPERTIES {
            get {
                return ResourceManager.GetString("TABLE_SECTION_SERVER_PROPERTIES", resourceCulture);
            }
        }
        
        public static string TITLE_CANCEL_AUTOFETCH_DC {
            get {
                return ResourceManager.GetString("TITLE_CANCEL_AUTOFETCH_DC", resourceCulture);
            }
        }
        
        public static string TITLE_DOCUMENT_VIEWER_UNABLE {
            get {
                return ResourceManager.GetString("TITLE_DOCUMENT_VIEWER_UNABLE", resourceCulture);
            }
        }
        
        public static string TRY_AGAIN {
            get {
                return ResourceManager.GetString("TRY_AGAIN", resourceCulture);
            }
        }
        
        public static string UNKNOWN_FAILURE {
            get {
                return ResourceManager.GetString("UNKNOWN_FAILURE", resourceCulture);
            }
        }
        
        public static string UNLOCK_ADVANCED_SETTINGS {
            get {
                return ResourceManager.GetString("UNLOCK_ADVANCED_SETTINGS", resourceCulture);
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
        
        public static string WHAT_TO_DO {
            get {
                return ResourceManager.GetString("WHAT_TO_DO", resourceCulture);
            }
        }
        
        public static string YES {
            get {
                return ResourceManager.GetString("YES", resourceCulture);
            }
        }
    }
}
