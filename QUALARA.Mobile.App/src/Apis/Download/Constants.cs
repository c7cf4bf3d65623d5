namespace QUALARA.Mobile.App.Apis.Download
{
    /// <summary>
    /// Constants.
    /// </summary>
    public class Constants
    {
        /// <summary>
        /// MSG_RESOURCE_NOT_FOUND_EXCEPTION.
        /// </summary>
        public const string MSG_RESOURCE_NOT_FOUND_EXCEPTION = "The server can't find the requested resource";

        /// <summary>
        /// MSG_DEFAULT_EXCEPTION.
        /// </summary>
        public const string MSG_DEFAULT_EXCEPTION = "An error has occurred on the server.";

        /// <summary>
        /// MSG_RANGE_NOT_SATISFIALBLE.
        /// </summary>
        public const string MSG_RANGE_NOT_SATISFIALBLE = "The requested range is not satisfiable.";

        /// <summary>
        /// MSG_EMPTY_RESPONSE_SERVER.
        /// </summary>
        public const string MSG_EMPTY_RESPONSE_SERVER = "Empty response received from server.";

        /// <summary>
        /// DOWNLOAD_BUFFER.
        /// </summary>
		public const int DOWNLOAD_BUFFER = 32768;

        /// <summary>
        /// DEFAULT_DOWNLOAD_ROOT_FOLDER.
        /// </summary>
        public const string DEFAULT_DOWNLOAD_ROOT_FOLDER = "QUALARAUpdates";

        /// <summary>
        /// DATA_CONFIG_JSON.
        /// </summary>
        public const string DATA_CONFIG_JSON = "dataConfig.json";

        /// <summary>
        /// APP_CONFIG_JSON_OEM.
        /// </summary>
        public const string APP_CONFIG_JSON_OEM = "appConfig.json";

        /// <summary>
        /// APP_CONFIG_JSON_ASS.
        /// </summary>
        public const string APP_CONFIG_JSON_ASS = "appConfigASS.json";

        /// <summary>
        /// APP_CONFIG_JSON_AGA.
        /// </summary>
        public const string APP_CONFIG_JSON_AGA = "appConfigAGA.json";

        /// <summary>
        /// REGEX_ADDRESS_CONTAINS_PORT.
        /// </summary>
        public const string REGEX_ADDRESS_CONTAINS_PORT = @"((?::))(?:[0-9]+)";
        /// <summary>
        /// REGEX_ADDRESS_PORT.
        /// </summary>
        public const string REGEX_ADDRESS_PORT = @"(?<address>.{1,}):(?<port>[0-9]{0,})";
    }
}
