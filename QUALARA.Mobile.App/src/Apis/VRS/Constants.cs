namespace QUALARA.Mobile.App.Apis.VRS
{
    /// <summary>
    /// Shared names for endpoints, XML elements and attributes, error messages and code letters;
    /// changing a value changes the wire format the server sees.
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// Endpoints and Queries
        /// </summary>
        public const string REQUEST_LICENSE_PLATE = "licenseplaterequest";

        public const string REQUEST_VIN = "vincoderequest";

        public const string REQUEST_VRS_DATA = "vrsdatarequest";

        public const string REQUEST_VRD_DATA = "vrddatarequest";

        public const string REQUEST_AVAILABLE_COUNTRIES = "AvailableCountries";

        /// <summary>
        /// The {0:G} slot is filled with the request name, for example "licenseplaterequest" gives
        /// "VehicleRegistrationService/VehicleRegistrationService/licenseplaterequest".
        /// </summary>
        public const string SERVICE_URL_VRS = "VehicleRegistrationService/VehicleRegistrationService/{0:G}";
        /// <summary>
        /// Unlike SERVICE_URL_VRS this path starts with a slash, so it resolves from the host root
        /// rather than relative to a base path.
        /// </summary>
        public const string SERVICE_URL_VRS_GATEWAY = "/QUALARAProxyService/VehicleRegistrationService/{0:G}";

        /// <summary>
        /// Xml
        /// </summary>
        public const string XNAMESPACE_DEFAULT = "http://www.w3.org/2001/XMLSchema-instance";

        /// <summary>
        /// Root namespace of every request element that declares an XmlRoot attribute.
        /// </summary>
        public const string XNAMESPACE = "http://schemas.fennozo.com/service";

        // Element names
        public const string XE_LICENSE_PLATE_INFO = "license_plate_info";

        public const string XE_LICENSE_PLATE_REG = "license_plate_reg";

        public const string XE_REC_ID = "rec_id";

        public const string XE_DESC = "desc";

        public const string XE_QUALARA_FILE_VERSION = "qualara_file_version";

        public const string XE_QUALARA_FILE_NAME = "qualara_file_name";

        public const string XE_STATUS_CODE = "status_code";

        public const string XE_STATUS_DESC = "status_desc";

        public const string XE_STATUS_CODE_EXT = "status_code_ext";

        public const string XE_STATUS_DESC_EXT = "status_desc_ext";

        public const string XE_USA_STATE = "usa_state";

        public const string XE_VIN_CODE_INFO = "vin_code_info";

        public const string XE_VIN_CODE_REG = "vin_code_reg";

        public const string XE_QUALARA_LANGUAGE = "qualara_language";

        public const string XE_COUNTRY = "country";

        public const string XE_ID_CODE = "id_code";

        public const string XE_DATABASE_VERSION = "database_version";

        public const string XE_SOFTWARE_VERSION = "software_version";

        public const string XE_DEVICE = "device";

        public const string XE_OS_VERSION = "os_version";

        public const string XE_SETTINGS = "settings";

        public const string XE_CUSTOM_SETTINGS = "custom_settings";

        public const string XE_REQUEST_LICENSE_PLATE = "lp_request";

        public const string XE_REQUEST_VIN = "vc_request";

        public const string XE_LICENSE_PLATE_REPLY = "lp_reply";

        public const string XE_VIN_REPLY = "vc_reply";

        public const string XE_RESULT_INFO_CODE = "result_info_code";

        public const string XE_RESULT_INFO_DESC = "result_info_desc";

        public const string XE_REG_DESCRIPTION = "reg_description";

        /// <summary>
        /// XE_VRD_ID below holds the same value "reg_id".
        /// </summary>
        public const string XE_REG_ID = "reg_id";

        public const string XE_QUALARA_QTY = "qualara_qty";

        public const string XE_QUALARA_STATUS = "qualara_status";

        public const string XE_QUALARA_RESULTS = "qualara_results";

        public const string XE_RESULT_INFO_TABLE = "result_info_table";

        public const string XE_REQ_STATUS = "req_status";

        public const string XE_REG_QUANTITY = "reg_qty";

        public const string XE_VIN_CODE_RESULTS = "vin_code_results";

        /// <summary>
        /// Element for the plate colour code in Swiss plate lookups.
        /// </summary>
        public const string XE_CHE_LP_COLOUR = "che_lp_color";

        /// <summary>
        /// Element for the vehicle type code in Finnish plate lookups.
        /// </summary>
        public const string XE_FIN_VEHICLE_TYPE = "fin_vehicle_type";

        public const string XE_VEHICLE_PROPERTIES = "vehicle_properties";

        public const string XE_VEHICLE_PROPERTIES_WEIGHT = "weight_in_kg";

        public const string XE_REQUEST_VRS_DATA = "vrs_request";

        public const string XE_VRS_DATA_INFO = "vrs_request_info";

        public const string XE_START_TIME = "start_time";

        public const string XE_VRS_DATA_REPLY = "vrs_reply";

        public const string XE_VRS_ID = "id";

        public const string XE_VRS_REQUEST_DATE = "request_date";

        public const string XE_VRS_RESPONSE = "vrs_response";

        public const string XE_VRS_RESULTS = "vrs_results";

        public const string XE_VRS_DATA = "vrs_data";

        public const string XE_VRS_RESPONSE_TYPE = "vrs_response_type";

        public const string XE_REQUEST_VRD_DATA = "vrd_request";

        public const string XE_VRD_DATA_INFO = "vrd_request_info";

        public const string XE_VRD_ID = "reg_id";

        public const string XE_VRD_VERSION = "vrd_version";

        public const string XE_VRD_DATA_REPLY = "vrd_reply";

        public const string XE_VRD_RESPONSE_INFO = "vrd_info";

        public const string XE_VRD_RESULT = "vrd_result";

        // Attribute names
        public const string XAI_QUALARA_RESULT = "qualara_result";

        public const string XAI_RESULT_INFO = "result_info";

        public const string XAI_VIN_CODE_RESULT = "vin_code_result";

        // Exception strings
        public const string MSG_BAD_REQUEST_EXCEPTION = "The server could not understand the request due to invalid syntax.";

        public const string MSG_AUTHORISATION_EXCEPTION = "Access is denied due to invalid credentials.";

        public const string MSG_NOT_AUTHORISED_EXCEPTION = "The server understood the request but refuses to authorize it.";

        public const string MSG_INTERNAL_SERVER_EXCEPTION = "The server encountered an unexpected condition that prevented it from fulfilling the request.";

        public const string MSG_DEFAULT_EXCEPTION = "An error has occurred on the server.";

        #region ALTERNATIVE_STD

        /// <summary>
        /// One-letter fuel codes; the letters are matched as given, so they must not be changed
        /// independently of the data that uses them.
        /// </summary>
        public const string STD_FUEL_PETROL = "B";

        public const string STD_FUEL_DIESEL = "D";

        // * Electrical – Covers a vehicle designated as “electric” in BOTH Registration and VCREG.
        public const string ALTERNATIVE_FUEL_ELECTRIC = "E";

        // * LPG (Liquid Propane Gas) - Covers a vehicle designated as “gas/bi-fuel” in EITHER Registration OR VCREG data,
        // , and for which an LPG consumable and a non-negative odometer reading is available.
        public const string ALTERNATIVE_FUEL_LPG = "G";

        // * CNG (Compressed Natural Gas) - Covers a vehicle designated as “gas/bi-fuel” in EITHER Registration OR VCREG data,
        // , and for which a CNG consumable and a non-negative odometer reading is available.
        public const string ALTERNATIVE_FUEL_CNG = "H";

        // * Hydrogen – Covers a vehicle designated as “hydrogen/fuel cell” in BOTH Registration and VCREG.
        public const string ALTERNATIVE_FUEL_HYDROGEN = "W";

        // * Alcohol – Covers a vehicle designated as “alcohol” in BOTH Registration and VCREG.
        public const string ALTERNATIVE_FUEL_ALCOHOL = "A";

        // * LNG (Liquefied Natural gas) - Covers a vehicle designated as “gas/bi-fuel” in EITHER Registration OR VCREG data,
        // , and for which an LNG consumable and a non-negative odometer reading is available.
        public const string ALTERNATIVE_FUEL_LNG = "C";

        #endregion ALTERNATIVE_STD

        /// <summary>
        /// Matches a colon followed by digits, for example ":8080" in "host:8080", to detect an
        /// explicit port.
        /// </summary>
        public const string REGEX_ADDRESS_CONTAINS_PORT = "((?::))(?:[0-9]+)";
        /// <summary>
        /// Splits "host:8080" into address "host" and port "8080"; the port group allows zero
        /// digits, so "host:" gives an empty port.
        /// </summary>
        public const string REGEX_ADDRESS_PORT = "(?<address>.{1,}):(?<port>[0-9]{0,})";
    }
}
