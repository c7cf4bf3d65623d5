/*
 * Shared constants: server error messages, a download buffer size, a root folder and config file
 * names, and the two address patterns that RemoteServer uses to split a port off an address.
 */
namespace com.fennozo.DrasaZo
{
    public class Constants
    {
        public const string MSG_RESOURCE_NOT_FOUND_EXCEPTION = "The server can't find the requested resource";
        public const string MSG_DEFAULT_EXCEPTION = "An error has occurred on the server.";
        public const string MSG_RANGE_NOT_SATISFIALBLE = "The requested range is not satisfiable.";
        public const string MSG_EMPTY_RESPONSE_SERVER = "Empty response received from server.";
        /// <summary>
        /// 32768 bytes, that is 32 KiB.
        /// </summary>
        public const int DOWNLOAD_BUFFER = 32768;
        public const string DEFAULT_DOWNLOAD_ROOT_FOLDER = "QUALARAUpdates";
        public const string DATA_CONFIG_JSON = "dataConfig.json";
        public const string APP_CONFIG_JSON_OEM = "appConfig.json";
        public const string APP_CONFIG_JSON_ASS = "appConfigASS.json";        
        public const string APP_CONFIG_JSON_AGA = "appConfigAGA.json";
        public const string REGEX_ADDRESS_CONTAINS_PORT = @"((?::))(?:[0-9]+)";
        public const string REGEX_ADDRESS_PORT = @"(?<address>.{1,}):(?<port>[0-9]{0,})";
    }
}
