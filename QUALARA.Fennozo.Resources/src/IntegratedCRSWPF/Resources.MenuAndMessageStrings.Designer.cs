namespace QUALARA.Fennozo.Resources.IntegratedCRSWPF {
    public partial class Resources {
        
        public static string menu_item_motors {
            get {
                return ResourceManager.GetString("menu_item_motors", Resources.resourceCulture);
            }
        }
        
        public static string menu_item_oem_id_selection {
            get {
                return ResourceManager.GetString("menu_item_oem_id_selection", Resources.resourceCulture);
            }
        }
        
        public static string menu_item_qrcode {
            get {
                return ResourceManager.GetString("menu_item_qrcode", Resources.resourceCulture);
            }
        }
        
        public static string menu_item_shared_vehicle_results {
            get {
                return ResourceManager.GetString("menu_item_shared_vehicle_results", Resources.resourceCulture);
            }
        }
        
        public static string menu_item_specials {
            get {
                return ResourceManager.GetString("menu_item_specials", Resources.resourceCulture);
            }
        }
        
        public static string menu_item_trailers {
            get {
                return ResourceManager.GetString("menu_item_trailers", Resources.resourceCulture);
            }
        }
        
        public static string menu_item_trucks {
            get {
                return ResourceManager.GetString("menu_item_trucks", Resources.resourceCulture);
            }
        }
        
        public static string menu_item_update_list {
            get {
                return ResourceManager.GetString("menu_item_update_list", Resources.resourceCulture);
            }
        }
        
        public static string menu_item_vehicle_list {
            get {
                return ResourceManager.GetString("menu_item_vehicle_list", Resources.resourceCulture);
            }
        }
        
        public static string menu_item_vessels {
            get {
                return ResourceManager.GetString("menu_item_vessels", Resources.resourceCulture);
            }
        }
        
        public static string menu_item_vincode_selection {
            get {
                return ResourceManager.GetString("menu_item_vincode_selection", Resources.resourceCulture);
            }
        }
        
        public static string MESSAGE_SUBSCRIPTION_SERVICE_RENEWAL_ERROR {
            get {
                return ResourceManager.GetString("MESSAGE_SUBSCRIPTION_SERVICE_RENEWAL_ERROR", Resources.resourceCulture);
            }
        }
        
        public static string MESSAGE_SUBSCRIPTION_SERVICE_RENEWAL_QUESTION {
            get {
                return ResourceManager.GetString("MESSAGE_SUBSCRIPTION_SERVICE_RENEWAL_QUESTION", Resources.resourceCulture);
            }
        }
        
        public static string MGSBOX_APP_ERROR {
            get {
                return ResourceManager.GetString("MGSBOX_APP_ERROR", Resources.resourceCulture);
            }
        }
        
        public static string MODEL {
            get {
                return ResourceManager.GetString("MODEL", Resources.resourceCulture);
            }
        }
        
        public static string MORE_INFO {
            get {
                return ResourceManager.GetString("MORE_INFO", Resources.resourceCulture);
            }
        }
        
        public static string MSG_OCR_NO_CAMERAS_FOUND {
            get {
                return ResourceManager.GetString("MSG_OCR_NO_CAMERAS_FOUND", Resources.resourceCulture);
            }
        }
        
        public static string MSG_QR_NOT_RECOGNISED {
            get {
                return ResourceManager.GetString("MSG_QR_NOT_RECOGNISED", Resources.resourceCulture);
            }
        }
        
        public static string MSG_TRY_ALTERNATIVE_SELECTION {
            get {
                return ResourceManager.GetString("MSG_TRY_ALTERNATIVE_SELECTION", Resources.resourceCulture);
            }
        }
        
        public static string MSG_TRY_MANUAL_SELECTION {
            get {
                return ResourceManager.GetString("MSG_TRY_MANUAL_SELECTION", Resources.resourceCulture);
            }
        }
        
        public static string MSG_VIN_NOT_RECOGNISED {
            get {
                return ResourceManager.GetString("MSG_VIN_NOT_RECOGNISED", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_ACTIVATE_SUBSCRIPTION_EXPIRES {
            get {
                return ResourceManager.GetString("MSGBOX_ACTIVATE_SUBSCRIPTION_EXPIRES", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_CANCEL_ACTIVATION {
            get {
                return ResourceManager.GetString("MSGBOX_CANCEL_ACTIVATION", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_CONTENT_DATADIRECTORY {
            get {
                return ResourceManager.GetString("MSGBOX_CONTENT_DATADIRECTORY", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_CRSDATASHEET_ID_TITLE {
            get {
                return ResourceManager.GetString("MSGBOX_CRSDATASHEET_ID_TITLE", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_CRSDATASHEET_NO_RESULT {
            get {
                return ResourceManager.GetString("MSGBOX_CRSDATASHEET_NO_RESULT", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_CRSUSERCONTROL_HASDEFAULTPRINTER_NO_DEFAULT_PRINTER {
            get {
                return ResourceManager.GetString("MSGBOX_CRSUSERCONTROL_HASDEFAULTPRINTER_NO_DEFAULT_PRINTER", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_CRSUSERCONTROL_HASDEFAULTPRINTER_NO_PRINTERS_FOUND {
            get {
                return ResourceManager.GetString("MSGBOX_CRSUSERCONTROL_HASDEFAULTPRINTER_NO_PRINTERS_FOUND", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_CRSUSERCONTROL_SCREENSHOT_SENT_TO_PRINTER {
            get {
                return ResourceManager.GetString("MSGBOX_CRSUSERCONTROL_SCREENSHOT_SENT_TO_PRINTER", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_GLOBALFUNCTIONS_COMPROMISED_ACTIVATIONFILE {
            get {
                return ResourceManager.GetString("MSGBOX_GLOBALFUNCTIONS_COMPROMISED_ACTIVATIONFILE", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_GLOBALFUNCTIONS_QUALARA_EXPIRED {
            get {
                return ResourceManager.GetString("MSGBOX_GLOBALFUNCTIONS_QUALARA_EXPIRED", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_GLOBALFUNCTIONS_INVALID_DATABASE {
            get {
                return ResourceManager.GetString("MSGBOX_GLOBALFUNCTIONS_INVALID_DATABASE", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_GLOBALFUNCTIONS_SYSTEMDATE_CHANGED {
            get {
                return ResourceManager.GetString("MSGBOX_GLOBALFUNCTIONS_SYSTEMDATE_CHANGED", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_IDENTIFICATIONNUMBERS_NOT_EQUAL {
            get {
                return ResourceManager.GetString("MSGBOX_IDENTIFICATIONNUMBERS_NOT_EQUAL", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_LICENS_PLATE_REQUEST_LICENSE_PLATE_REQUEST_INVALID_GERMAN_NOTATION {
            get {
                return ResourceManager.GetString("MSGBOX_LICENS_PLATE_REQUEST_LICENSE_PLATE_REQUEST_INVALID_GERMAN_NOTATION", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_LICENSE_PLATE_REQUEST_BIG_QUALARA_RESULT {
            get {
                return ResourceManager.GetString("MSGBOX_LICENSE_PLATE_REQUEST_BIG_QUALARA_RESULT", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_LICENSE_PLATE_REQUEST_EMPTY_QUALARA_RESULT {
            get {
                return ResourceManager.GetString("MSGBOX_LICENSE_PLATE_REQUEST_EMPTY_QUALARA_RESULT", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_LICENSE_PLATE_REQUEST_FEATURE_NOT_AVAILABLE {
            get {
                return ResourceManager.GetString("MSGBOX_LICENSE_PLATE_REQUEST_FEATURE_NOT_AVAILABLE", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_LICENSE_PLATE_REQUEST_LICENSE_PLATE_REQUEST_CONNECTION_RDWMGR_FAILED {
            get {
                return ResourceManager.GetString("MSGBOX_LICENSE_PLATE_REQUEST_LICENSE_PLATE_REQUEST_CONNECTION_RDWMGR_FAILED", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_LICENSE_PLATE_REQUEST_LICENSE_PLATE_REQUEST_CONNECTION_RDWMGR_MAINTENANCE {
            get {
                return ResourceManager.GetString("MSGBOX_LICENSE_PLATE_REQUEST_LICENSE_PLATE_REQUEST_CONNECTION_RDWMGR_MAINTENANCE", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_LICENSE_PLATE_REQUEST_LICENSE_PLATE_REQUEST_EMPTY_REQUEST {
            get {
                return ResourceManager.GetString("MSGBOX_LICENSE_PLATE_REQUEST_LICENSE_PLATE_REQUEST_EMPTY_REQUEST", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_LICENSE_PLATE_REQUEST_LICENSE_PLATE_REQUEST_INVALID_LICENSE_PLATE {
            get {
                return ResourceManager.GetString("MSGBOX_LICENSE_PLATE_REQUEST_LICENSE_PLATE_REQUEST_INVALID_LICENSE_PLATE", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_LICENSE_PLATE_REQUEST_LICENSE_PLATE_REQUEST_INVALID_SUBSCRIPTION {
            get {
                return ResourceManager.GetString("MSGBOX_LICENSE_PLATE_REQUEST_LICENSE_PLATE_REQUEST_INVALID_SUBSCRIPTION", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_LICENSE_PLATE_REQUEST_LICENSE_PLATE_REQUEST_INVALID_VERSION {
            get {
                return ResourceManager.GetString("MSGBOX_LICENSE_PLATE_REQUEST_LICENSE_PLATE_REQUEST_INVALID_VERSION", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_LICENSE_PLATE_REQUEST_LICENSE_PLATE_REQUEST_NO_EXT_STATUS_INFO {
            get {
                return ResourceManager.GetString("MSGBOX_LICENSE_PLATE_REQUEST_LICENSE_PLATE_REQUEST_NO_EXT_STATUS_INFO", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_LICENSE_PLATE_REQUEST_LICENSE_PLATE_REQUEST_NO_RDW_DATA {
            get {
                return ResourceManager.GetString("MSGBOX_LICENSE_PLATE_REQUEST_LICENSE_PLATE_REQUEST_NO_RDW_DATA", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_LICENSE_PLATE_REQUEST_LICENSE_PLATE_REQUEST_RDW_APP_ERROR {
            get {
                return ResourceManager.GetString("MSGBOX_LICENSE_PLATE_REQUEST_LICENSE_PLATE_REQUEST_RDW_APP_ERROR", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_LICENSE_PLATE_REQUEST_LICENSE_PLATE_REQUEST_RDW_SERVER_UNAVAILABLE {
            get {
                return ResourceManager.GetString("MSGBOX_LICENSE_PLATE_REQUEST_LICENSE_PLATE_REQUEST_RDW_SERVER_UNAVAILABLE", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_LICENSE_PLATE_REQUEST_LICENSE_PLATE_REQUEST_UNKNOWN_QUALARA_RESULT {
            get {
                return ResourceManager.GetString("MSGBOX_LICENSE_PLATE_REQUEST_LICENSE_PLATE_REQUEST_UNKNOWN_QUALARA_RESULT", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_LICENSE_PLATE_REQUEST_LICENSE_PLATE_REQUEST_UNKNOWN_RDW_RESULT {
            get {
                return ResourceManager.GetString("MSGBOX_LICENSE_PLATE_REQUEST_LICENSE_PLATE_REQUEST_UNKNOWN_RDW_RESULT", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_LICENSE_PLATE_REQUEST_LICENSEPLATESERVICE_ERROR {
            get {
                return ResourceManager.GetString("MSGBOX_LICENSE_PLATE_REQUEST_LICENSEPLATESERVICE_ERROR", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_LICENSE_PLATE_REQUEST_NO_EXT_STATUS_INFO {
            get {
                return ResourceManager.GetString("MSGBOX_LICENSE_PLATE_REQUEST_NO_EXT_STATUS_INFO", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_LICENSE_PLATE_REQUEST_NO_SAFETY_FEATURES {
            get {
                return ResourceManager.GetString("MSGBOX_LICENSE_PLATE_REQUEST_NO_SAFETY_FEATURES", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_LICENSE_PLATE_REQUEST_PENDING_VEHICLE_RESULT {
            get {
                return ResourceManager.GetString("MSGBOX_LICENSE_PLATE_REQUEST_PENDING_VEHICLE_RESULT", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_LICENSE_PLATE_REQUEST_RECORD_NOT_LOADED {
            get {
                return ResourceManager.GetString("MSGBOX_LICENSE_PLATE_REQUEST_RECORD_NOT_LOADED", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_LICENSE_PLATE_REQUEST_REGISTRATION_DESCRIPTION {
            get {
                return ResourceManager.GetString("MSGBOX_LICENSE_PLATE_REQUEST_REGISTRATION_DESCRIPTION", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_LICENSE_PLATE_REQUEST_TITLE {
            get {
                return ResourceManager.GetString("MSGBOX_LICENSE_PLATE_REQUEST_TITLE", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_LICENSE_PLATE_REQUEST_WARNING {
            get {
                return ResourceManager.GetString("MSGBOX_LICENSE_PLATE_REQUEST_WARNING", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_NOT_IMPLEMENTED {
            get {
                return ResourceManager.GetString("MSGBOX_NOT_IMPLEMENTED", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_ONLINE_ACTIVATION_QUALARA_VERSION_TOO_OLD {
            get {
                return ResourceManager.GetString("MSGBOX_ONLINE_ACTIVATION_QUALARA_VERSION_TOO_OLD", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_ONLINE_ACTIVATION_EXTRANETSERVICE_DATE_EXCEEDS_OLD_ENDDATE {
            get {
                return ResourceManager.GetString("MSGBOX_ONLINE_ACTIVATION_EXTRANETSERVICE_DATE_EXCEEDS_OLD_ENDDATE", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_ONLINE_ACTIVATION_EXTRANETSERVICE_ERROR {
            get {
                return ResourceManager.GetString("MSGBOX_ONLINE_ACTIVATION_EXTRANETSERVICE_ERROR", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_ONLINE_ACTIVATION_EXTRANETSERVICE_ERROR_IN_USE {
            get {
                return ResourceManager.GetString("MSGBOX_ONLINE_ACTIVATION_EXTRANETSERVICE_ERROR_IN_USE", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_ONLINE_ACTIVATION_EXTRANETSERVICE_ERROR_RENEWAL_PROHIBITED {
            get {
                return ResourceManager.GetString("MSGBOX_ONLINE_ACTIVATION_EXTRANETSERVICE_ERROR_RENEWAL_PROHIBITED", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_ONLINE_ACTIVATION_EXTRANETSERVICE_ERROR_UNKNOWN_LICENSE_CODE {
            get {
                return ResourceManager.GetString("MSGBOX_ONLINE_ACTIVATION_EXTRANETSERVICE_ERROR_UNKNOWN_LICENSE_CODE", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_ONLINE_ACTIVATION_SUCCESSFULLY_ACTIVATED {
            get {
                return ResourceManager.GetString("MSGBOX_ONLINE_ACTIVATION_SUCCESSFULLY_ACTIVATED", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_ONLINE_REMOVAL_FAILED_CONTINUE_OFFLINE {
            get {
                return ResourceManager.GetString("MSGBOX_ONLINE_REMOVAL_FAILED_CONTINUE_OFFLINE", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_ONLINE_RENEWAL_SUCCESSFULLY_RENEWED {
            get {
                return ResourceManager.GetString("MSGBOX_ONLINE_RENEWAL_SUCCESSFULLY_RENEWED", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_ONLINE_RESET_SUCCESSFUL {
            get {
                return ResourceManager.GetString("MSGBOX_ONLINE_RESET_SUCCESSFUL", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_PRINT_HASDEFAULTPRINTER_NO_DEFAULT_PRINTER {
            get {
                return ResourceManager.GetString("MSGBOX_PRINT_HASDEFAULTPRINTER_NO_DEFAULT_PRINTER", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_PRINT_HASDEFAULTPRINTER_NO_PRINTERS_FOUND {
            get {
                return ResourceManager.GetString("MSGBOX_PRINT_HASDEFAULTPRINTER_NO_PRINTERS_FOUND", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_PRINT_SCREENSHOT_SENT_TO_PRINTER {
            get {
                return ResourceManager.GetString("MSGBOX_PRINT_SCREENSHOT_SENT_TO_PRINTER", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_SET_DATA_TEMP_LOG_DIR {
            get {
                return ResourceManager.GetString("MSGBOX_SET_DATA_TEMP_LOG_DIR", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_UILANG_CHANGED {
            get {
                return ResourceManager.GetString("MSGBOX_UILANG_CHANGED", Resources.resourceCulture);
            }
        }
        
        public static string MSGBOX_VEHICLEREQUEST_FAILED {
            get {
                return ResourceManager.GetString("MSGBOX_VEHICLEREQUEST_FAILED", Resources.resourceCulture);
            }
        }
        
        public static string MULTIPLE_FILE_TYPES_FOUND_ERROR {
            get {
                return ResourceManager.GetString("MULTIPLE_FILE_TYPES_FOUND_ERROR", Resources.resourceCulture);
            }
        }
        
        public static string MULTIPLE_OCR_MATCHES_FOUND {
            get {
                return ResourceManager.GetString("MULTIPLE_OCR_MATCHES_FOUND", Resources.resourceCulture);
            }
        }
        
        public static string NAVIGATIONITEM_LICENSEPLATERESULTS {
            get {
                return ResourceManager.GetString("NAVIGATIONITEM_LICENSEPLATERESULTS", Resources.resourceCulture);
            }
        }
        
        public static string NAVIGATIONITEM_VEHICLELIST {
            get {
                return ResourceManager.GetString("NAVIGATIONITEM_VEHICLELIST", Resources.resourceCulture);
            }
        }
        
        public static string NO_MATCHES_FOUND {
            get {
                return ResourceManager.GetString("NO_MATCHES_FOUND", Resources.resourceCulture);
            }
        }
        
        public static string NO_REGISTRATIONS_FOUND {
            get {
                return ResourceManager.GetString("NO_REGISTRATIONS_FOUND", Resources.resourceCulture);
            }
        }
        
        public static string NR_OF_REGISTRATIONS_FOUND {
            get {
                return ResourceManager.GetString("NR_OF_REGISTRATIONS_FOUND", Resources.resourceCulture);
            }
        }
        
        public static string NUMBER_PLATE {
            get {
                return ResourceManager.GetString("NUMBER_PLATE", Resources.resourceCulture);
            }
        }
        
        public static string NUMBER_PLATE_LABEL {
            get {
                return ResourceManager.GetString("NUMBER_PLATE_LABEL", Resources.resourceCulture);
            }
        }
        
        public static string PRODUCTION_PERIOD {
            get {
                return ResourceManager.GetString("PRODUCTION_PERIOD", Resources.resourceCulture);
            }
        }
        
        public static string QR_CODE {
            get {
                return ResourceManager.GetString("QR_CODE", Resources.resourceCulture);
            }
        }
        
        public static string QRCODE_UNABLE_TO_PROCESS {
            get {
                return ResourceManager.GetString("QRCODE_UNABLE_TO_PROCESS", Resources.resourceCulture);
            }
        }
        
        public static string registration_description {
            get {
                return ResourceManager.GetString("registration_description", Resources.resourceCulture);
            }
        }
        
        public static string REGISTRATION_NUMBER {
            get {
                return ResourceManager.GetString("REGISTRATION_NUMBER", Resources.resourceCulture);
            }
        }
        
        public static string RENEW {
            get {
                return ResourceManager.GetString("RENEW", Resources.resourceCulture);
            }
        }
        
        public static string RENEWAL_WIZARD {
            get {
                return ResourceManager.GetString("RENEWAL_WIZARD", Resources.resourceCulture);
            }
        }
        
        public static string REQ_STATUS_STATUS_CODE_8 {
            get {
                return ResourceManager.GetString("REQ_STATUS_STATUS_CODE_8", Resources.resourceCulture);
            }
        }
        
        public static string REQ_STATUS_STATUS_CODE_9 {
            get {
                return ResourceManager.GetString("REQ_STATUS_STATUS_CODE_9", Resources.resourceCulture);
            }
        }
        
        public static string REQ_STATUS_STATUS_CODE_EXT_18 {
            get {
                return ResourceManager.GetString("REQ_STATUS_STATUS_CODE_EXT_18", Resources.resourceCulture);
            }
        }
        
        public static string REQ_STATUS_STATUS_CODE_EXT_19 {
            get {
                return ResourceManager.GetString("REQ_STATUS_STATUS_CODE_EXT_19", Resources.resourceCulture);
            }
        }
        
        public static string REQ_STATUS_STATUS_CODE_EXT_2 {
            get {
                return ResourceManager.GetString("REQ_STATUS_STATUS_CODE_EXT_2", Resources.resourceCulture);
            }
        }
        
        public static string REQ_STATUS_STATUS_CODE_EXT_20 {
            get {
                return ResourceManager.GetString("REQ_STATUS_STATUS_CODE_EXT_20", Resources.resourceCulture);
            }
        }
        
        public static string REQ_STATUS_STATUS_CODE_EXT_21 {
            get {
                return ResourceManager.GetString("REQ_STATUS_STATUS_CODE_EXT_21", Resources.resourceCulture);
            }
        }
        
        public static string REQ_STATUS_STATUS_CODE_EXT_3 {
            get {
                return ResourceManager.GetString("REQ_STATUS_STATUS_CODE_EXT_3", Resources.resourceCulture);
            }
        }
        
        public static string REQ_STATUS_STATUS_CODE_EXT_4 {
            get {
                return ResourceManager.GetString("REQ_STATUS_STATUS_CODE_EXT_4", Resources.resourceCulture);
            }
        }
        
        public static string REQ_STATUS_STATUS_CODE_EXT_5 {
            get {
                return ResourceManager.GetString("REQ_STATUS_STATUS_CODE_EXT_5", Resources.resourceCulture);
            }
        }
        
        public static string REQ_STATUS_STATUS_CODE_EXT_6 {
            get {
                return ResourceManager.GetString("REQ_STATUS_STATUS_CODE_EXT_6", Resources.resourceCulture);
            }
        }
        
        public static string REQ_STATUS_STATUS_CODE_EXT_7 {
            get {
                return ResourceManager.GetString("REQ_STATUS_STATUS_CODE_EXT_7", Resources.resourceCulture);
            }
        }
        
        public static string REQ_STATUS_STATUS_CODE_EXT_8 {
            get {
                return ResourceManager.GetString("REQ_STATUS_STATUS_CODE_EXT_8", Resources.resourceCulture);
            }
        }
        
        public static string REQ_STATUS_STATUS_CODE_EXT_9 {
            get {
                return ResourceManager.GetString("REQ_STATUS_STATUS_CODE_EXT_9", Resources.resourceCulture);
            }
        }
        
        public static string RESCUESHEET_PAGE_TITLE {
            get {
                return ResourceManager.GetString("RESCUESHEET_PAGE_TITLE", Resources.resourceCulture);
            }
        }
        
        public static string RETRY {
            get {
                return ResourceManager.GetString("RETRY", Resources.resourceCulture);
            }
        }
        
        public static string ROOF_TYPE {
            get {
                return ResourceManager.GetString("ROOF_TYPE", Resources.resourceCulture);
            }
        }
        
        public static string SCAN_QRCODE {
            get {
                return ResourceManager.GetString("SCAN_QRCODE", Resources.resourceCulture);
            }
        }
        
        public static string SEARCH {
            get {
                return ResourceManager.GetString("SEARCH", Resources.resourceCulture);
            }
        }
        
        public static string SELECT_ALL {
            get {
                return ResourceManager.GetString("SELECT_ALL", Resources.resourceCulture);
            }
        }
        
        public static string SEND {
            get {
                return ResourceManager.GetString("SEND", Resources.resourceCulture);
            }
        }
        
        public static string SHOW_RESULTS_FOR {
            get {
                return ResourceManager.GetString("SHOW_RESULTS_FOR", Resources.resourceCulture);
            }
        }
        
        public static string SHOWING_FIRST_100_SEARCH_RESULTS {
            get {
                return ResourceManager.GetString("SHOWING_FIRST_100_SEARCH_RESULTS", Resources.resourceCulture);
            }
        }
        
        public static string START {
            get {
                return ResourceManager.GetString("START", Resources.resourceCulture);
            }
        }
        
        public static string START_VEHICLE_SELECTION {
            get {
                return ResourceManager.GetString("START_VEHICLE_SELECTION", Resources.resourceCulture);
            }
        }
        
        public static string STATE {
            get {
                return ResourceManager.GetString("STATE", Resources.resourceCulture);
            }
        }
        
        public static string STOP {
            get {
                return ResourceManager.GetString("STOP", Resources.resourceCulture);
            }
        }
        
        public static string svg_option_comp_text {
            get {
                return ResourceManager.GetString("svg_option_comp_text", Resources.resourceCulture);
            }
        }
        
        public static string svg_std_comp_text {
            get {
                return ResourceManager.GetString("svg_std_comp_text", Resources.resourceCulture);
            }
        }
        
        public static string svg_ui_deac_btn_cap {
            get {
                return ResourceManager.GetString("svg_ui_deac_btn_cap", Resources.resourceCulture);
            }
        }
        
        public static string svg_ui_hide_string {
            get {
                return ResourceManager.GetString("svg_ui_hide_string", Resources.resourceCulture);
            }
        }
        
        public static string svg_ui_info_btn_cap {
            get {
                return ResourceManager.GetString("svg_ui_info_btn_cap", Resources.resourceCulture);
            }
        }
        
        public static string svg_ui_lgnd_btn_cap {
            get {
                return ResourceManager.GetString("svg_ui_lgnd_btn_cap", Resources.resourceCulture);
            }
        }
        
        public static string svg_ui_roof_btn_cap {
            get {
                return ResourceManager.GetString("svg_ui_roof_btn_cap", Resources.resourceCulture);
            }
        }
        
        public static string svg_ui_seat_btn_cap {
            get {
                return ResourceManager.GetString("svg_ui_seat_btn_cap", Resources.resourceCulture);
            }
        }
        
        public static string svg_ui_show_string {
            get {
                return ResourceManager.GetString("svg_ui_show_string", Resources.resourceCulture);
            }
        }
        
        public static string svg_ui_side_btn_cap {
            get {
                return ResourceManager.GetString("svg_ui_side_btn_cap", Resources.resourceCulture);
            }
        }
        
        public static string svg_ui_weight_cap {
            get {
                return ResourceManager.GetString("svg_ui_weight_cap", Resources.resourceCulture);
            }
        }
        
        public static string TYPE {
            get {
                return ResourceManager.GetString("TYPE", Resources.resourceCulture);
            }
        }
        
        public static string UPDATELIST_ALL_DATABASES {
            get {
                return ResourceManager.GetString("UPDATELIST_ALL_DATABASES", Resources.resourceCulture);
            }
        }
        
        public static string UPDATELIST_MODIFIED_FOR {
            get {
                return ResourceManager.GetString("UPDATELIST_MODIFIED_FOR", Resources.resourceCulture);
            }
        }
        
        public static string UPDATELIST_NEW_FOR {
            get {
                return ResourceManager.GetString("UPDATELIST_NEW_FOR", Resources.resourceCulture);
            }
        }
        
        public static string USE {
            get {
                return ResourceManager.GetString("USE", Resources.resourceCulture);
            }
        }
        
        public static string VARIANT {
            get {
                return ResourceManager.GetString("VARIANT", Resources.resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_FUEL_CZE {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_FUEL_CZE", Resources.resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_FUEL_DAN {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_FUEL_DAN", Resources.resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_FUEL_ENU {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_FUEL_ENU", Resources.resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_FUEL_ESP {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_FUEL_ESP", Resources.resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_FUEL_FIN {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_FUEL_FIN", Resources.resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_FUEL_FRA {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_FUEL_FRA", Resources.resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_FUEL_GER {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_FUEL_GER", Resources.resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_FUEL_HEB {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_FUEL_HEB", Resources.resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_FUEL_HRV {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_FUEL_HRV", Resources.resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_FUEL_HUN {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_FUEL_HUN", Resources.resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_FUEL_ITA {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_FUEL_ITA", Resources.resourceCulture);
            }
        }
        
        public static string VEHICLE_GRAPHIC_INTERFACE_STRING_FUEL_NLD {
            get {
                return ResourceManager.GetString("VEHICLE_GRAPHIC_INTERFACE_STRING_FUEL_NLD", Resources.resourceCulture);
            }
        }
    }
}
