namespace QUALARA.Mobile.App.Apis.ExtranetService
{
    /// <summary>
    /// A class containing constants used in the Extranet Service library.
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// The constant for bad request exception message.
        /// </summary>
        public const string MSG_BAD_REQUEST_EXCEPTION = "The server could not understand the request due to invalid syntax.";
        /// <summary>
        /// The constant for authorization exception message.
        /// </summary>
        public const string MSG_AUTHORISATION_EXCEPTION = "Access is denied due to invalid credentials.";
        /// <summary>
        /// The constant for not authorized exception message.
        /// </summary>
        public const string MSG_NOT_AUTHORISED_EXCEPTION = "The server understood the request but refuses to authorize it.";
        /// <summary>
        /// The constant for internal server exception message.
        /// </summary>
        public const string MSG_INTERNAL_SERVER_EXCEPTION = "The server encountered an unexpected condition that prevented it from fulfilling the request.";
        /// <summary>
        /// The constant for default exception message.
        /// </summary>
        public const string MSG_DEFAULT_EXCEPTION = "An error has occurred on the server.";

        /// <summary>
        /// The constant for the service namespace.
        /// </summary>
        public const string NS_SERVICE = "https://wws.service.example/webservices/";

        /// <summary>
        /// The constant for the online edition reply root element name.
        /// </summary>
        public const string XMLROOT_ONLINEEDITION_REPLY = "OnlineEditionReply";

        /// <summary>
        /// The constant for the app store reply root element name.
        /// </summary>
        public const string XMLROOT_APPSTORE_REPLY = "AppStoreReply";

        /// <summary>
        /// The constant for the error code returned by the service.
        /// </summary>
        public const int ERROR_PASSWORD_NO_MATCH_CURRENT_PASSWORD = 2418;
        /// <summary>
        /// The constant for the error code returned by the service.
        /// </summary>
        public const int ERROR_NEW_PASSWORD_NO_MATCH_CONFIRM_PASSWORD = 2419;
        /// <summary>
        /// The constant for the error code returned by the service.
        /// </summary>
        public const int ERROR_ACCOUNT_NOT_FOUND_INACTIVE = 2421;
        /// <summary>
        /// The constant for the error code returned by the service.
        /// </summary>
        public const int ERROR_PASSWORD_RECENTLY_USED = 2422;
        /// <summary>
        /// The constant for the error code returned by the service.
        /// </summary>
        public const int ERROR_NEW_PASSWORD_NO_MEET_REQ = 2423;
        /// <summary>
        /// The constant for the error code returned by the service.
        /// </summary>
        public const int ERROR_NEW_PASSWORD_MATCH_CURRENT_PASSWORD = 2436;
        /// <summary>
        /// The constant for the error code returned by the service.
        /// </summary>
        public const int ERROR_CURRENTPASSWORD_NOT_BASE64 = 2437;
        /// <summary>
        /// The constant for the error code returned by the service.
        /// </summary>
        public const int ERROR_NEWPASSWORD_NOT_BASE64 = 2438;
        /// <summary>
        /// The constant for the error code returned by the service.
        /// </summary>
        public const int ERROR_CONFIRMPASSWORD_NOT_BASE64 = 2439;

        /// <summary>
        /// The constant for the error message returned by the service.
        /// </summary>
        public const string MSG_ERROR_SERVICE_2418 = "The password does not match with the current password";
        /// <summary>
        /// The constant for the error message returned by the service.
        /// </summary>
        public const string MSG_ERROR_SERVICE_2419 = "The new password does not match the confirm password";
        /// <summary>
        /// The constant for the error message returned by the service.
        /// </summary>
        public const string MSG_ERROR_SERVICE_2421 = "Account not found or inactive";
        /// <summary>
        /// The constant for the error message returned by the service.
        /// </summary>
        public const string MSG_ERROR_SERVICE_2422 = "The new password is recently used. Please choose a different one";
        /// <summary>
        /// The constant for the error message returned by the service.
        /// </summary>
        public const string MSG_ERROR_SERVICE_2423 = "The password does not meet the password policy requirements";
        /// <summary>
        /// The constant for the error message returned by the service.
        /// </summary>
        public const string MSG_ERROR_SERVICE_2436 = "The new password equals the current password";
        /// <summary>
        /// The constant for the error message returned by the service.
        /// </summary>
        public const string MSG_ERROR_SERVICE_2437 = "The current password is not a Base-64 string";
        /// <summary>
        /// The constant for the error message returned by the service.
        /// </summary>
        public const string MSG_ERROR_SERVICE_2438 = "The new password is not a Base-64 string";
        /// <summary>
        /// The constant for the error message returned by the service.
        /// </summary>
        public const string MSG_ERROR_SERVICE_2439 = "The confirm password is not a Base-64 string";
        /// <summary>
        /// The constant for the error message returned by the service.
        /// </summary>
        public const string MSG_ERROR_SERVICE_UNK = "An unknown error has occurred";

        /// <summary>
        /// The constant for the password change failed message.
        /// </summary>
        public const string MSG_PASSWORD_CHANGE_FAILED = "Password change failed";

        /// <summary>
        /// The constant for the regular expression used to check if the address contains a port.
        /// </summary>
        public const string REGEX_ADDRESS_CONTAINS_PORT = @"((?::))(?:[0-9]+)";
        /// <summary>
        /// The constant for the regular expression used to extract the address and port from a string.
        /// </summary>
        public const string REGEX_ADDRESS_PORT = @"(?<address>.{1,}):(?<port>[0-9]{0,})";
    }
}
