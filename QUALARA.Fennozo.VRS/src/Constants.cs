/*
 * Holds the string constants the library shares: request type names, relative service paths with a
 * format slot, the XML namespaces and element names used to write request models and read reply
 * models, fixed error texts, fuel letters, and two patterns for splitting an address from a port.
 * Each value is a const, so it is compiled into every assembly that reads it. Changing one
 * therefore means rebuilding those callers.
 */
namespace QUALARA.Fennozo.VRS
{
    public class Constants
    {
        public const string REQUEST_LICENSE_PLATE = "licenseplaterequest";
        public const string REQUEST_VIN = "vincoderequest";
        public const string REQUEST_VRS_DATA = "vrsdatarequest";
        public const string REQUEST_VRD_DATA = "vrddatarequest";

        /// <summary>
        /// Composite-format paths whose {0:G} slot is filled by String.Format-style formatting. The
        /// direct path has no leading slash, while the gateway path starts with a slash and adds a
        /// proxy segment in front.
        /// </summary>
        public const string SERVICE_URL_VRS= "VehicleRegistrationService/VehicleRegistrationService/{0:G}";
        public const string SERVICE_URL_VRS_GATEWAY= "/QUALARAProxyService/VehicleRegistrationService/{0:G}";

        /// <summary>
        /// The XML Schema instance namespace. The request document builders fall back to it for the
        /// root element when a type has no XmlRoot attribute. XNAMESPACE is the namespace the model
        /// XmlRoot attributes declare.
        /// </summary>
        public const string XNAMESPACE_DEFAULT = "http://www.w3.org/2001/XMLSchema-instance";
        public const string XNAMESPACE = "http://schemas.fennozo.com/service";
        public const string XE_LICENSE_PLATE_INFO = "license_plate_info";
        public const string XE_LICENSE_PLATE_REG = "license_plate_reg";

        public const string XE_REC_ID = "rec_id";
        public const string XE_DESC = "desc";
        public const string XE_QUALARA_FILE_VERSION = "qualara_file_version";
        public const string XE_QUALARA_FILE_NAME = "qualara_file_name" ;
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
        public const string XE_REG_ID = "reg_id";
        public const string XE_QUALARA_QTY = "qualara_qty";
        public const string XE_QUALARA_STATUS = "qualara_status";
        public const string XE_QUALARA_RESULTS = "qualara_results";
        public const string XE_RESULT_INFO_TABLE = "result_info_table";
        public const string XE_REQ_STATUS = "req_status";
        public const string XE_REG_QUANTITY = "reg_qty";
        public const string XE_VIN_CODE_RESULTS = "vin_code_results";
        public const string XE_CHE_LP_COLOUR = "che_lp_color";
        public const string XE_FIN_VEHICLE_TYPE = "fin_vehicle_type";
        public const string XE_VEHICLE_PROPERTIES = "vehicle_properties";
        public const string XE_VEHICLE_PROPERTIES_WEIGHT = "weight_in_kg";

        public const string XE_REQUEST_VRS_DATA = "vrs_request";     
        public const string XE_VRS_DATA_INFO = "vrs_request_info";
        public const string XE_START_TIME = "start_time";

        public const string XE_VRS_DATA_REPLY = "vrs_reply";
        /// <summary>
        /// A bare name with no prefix, unlike most element names here.
        /// </summary>
        public const string XE_VRS_ID = "id";
        public const string XE_VRS_REQUEST_DATE = "request_date";
        public const string XE_VRS_RESPONSE = "vrs_response";
        public const string XE_VRS_RESULTS = "vrs_results";
        public const string XE_VRS_DATA = "vrs_data";
        public const string XE_VRS_RESPONSE_TYPE = "vrs_response_type";

        public const string XE_REQUEST_VRD_DATA = "vrd_request";
        public const string XE_VRD_DATA_INFO = "vrd_request_info";
        /// <summary>
        /// Same text as XE_REG_ID, so both constants name the same reg_id element.
        /// </summary>
        public const string XE_VRD_ID = "reg_id";
        public const string XE_VRD_VERSION = "vrd_version";

        public const string XE_VRD_DATA_REPLY = "vrd_reply";
        public const string XE_VRD_RESPONSE_INFO = "vrd_info";
        public const string XE_VRD_RESULT = "vrd_result";

        public const string XAI_QUALARA_RESULT = "qualara_result";
        public const string XAI_RESULT_INFO = "result_info";
        public const string XAI_VIN_CODE_RESULT = "vin_code_result";

        /// <summary>
        /// Fixed messages worded for a bad request, invalid credentials, refused authorisation and
        /// an internal server error, plus a general message.
        /// </summary>
        public const string MSG_BAD_REQUEST_EXCEPTION = "The server could not understand the request due to invalid syntax.";
        public const string MSG_AUTHORISATION_EXCEPTION = "Access is denied due to invalid credentials.";
        public const string MSG_NOT_AUTHORISED_EXCEPTION = "The server understood the request but refuses to authorize it.";
        public const string MSG_INTERNAL_SERVER_EXCEPTION = "The server encountered an unexpected condition that prevented it from fulfilling the request.";
        public const string MSG_DEFAULT_EXCEPTION = "An error has occurred on the server.";

        /// <summary>
        /// Single-letter fuel codes. The eight letters across the standard and alternative groups
        /// are all different, so one letter maps to one fuel.
        /// </summary>
        public const string STD_FUEL_PETROL = "B";
        public const string STD_FUEL_DIESEL = "D";
        public const string ALTERNATIVE_FUEL_ELECTRIC = "E";
        public const string ALTERNATIVE_FUEL_LPG = "G";
        public const string ALTERNATIVE_FUEL_CNG = "H";
        public const string ALTERNATIVE_FUEL_HYDROGEN = "W";
        public const string ALTERNATIVE_FUEL_ALCOHOL = "A";
        public const string ALTERNATIVE_FUEL_LNG = "C";

        /// <summary>
        /// Matches a colon followed by one or more digits anywhere in the text, such as ":8080" in
        /// "host:8080". The colon is in a capturing group and the digits in a non-capturing one.
        /// </summary>
        public const string REGEX_ADDRESS_CONTAINS_PORT = "((?::))(?:[0-9]+)";
        /// <summary>
        /// Named groups split the address from the port. Because .{1,} is greedy, the split falls
        /// at the last colon: "a:b:80" gives address "a:b" and port "80". The port may have zero
        /// digits, so "host:" still matches with an empty port. Text with no colon after its first
        /// character does not match.
        /// </summary>
        public const string REGEX_ADDRESS_PORT = "(?<address>.{1,}):(?<port>[0-9]{0,})";
    }
}
