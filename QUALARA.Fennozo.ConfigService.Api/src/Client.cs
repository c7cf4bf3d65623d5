using QUALARA.Fennozo.ConfigService.Api.Api;
using QUALARA.Fennozo.ConfigService.Api.Http;
using System.Net;

namespace QUALARA.Fennozo.ConfigService.Api
{
    /// <summary>
    /// Client to provide access to all config service Api services
    /// </summary>
    public class ConfigServiceClient
    {
        /// <summary>
        /// The configure service API.
        /// </summary>
        private readonly ConfigServiceApi _api;

        /// <summary>
        /// instance of <see cref="IPredefinedQUALARAConfigApi"/>
        /// </summary>
        public IPredefinedQUALARAConfigApi PredefinedQUALARAConfig => _api;

        /// <summary>
        /// constructor of <see cref="ConfigServiceClient"/>
        /// </summary>
        /// <param name="baseAddress"></param>
        /// <param name="apiVersion"></param>
        /// <param name="userAuthentication"></param>
        /// <param name="webproxy"></param>
        public ConfigServiceClient(string baseAddress, string apiVersion = "v1", IUserAuthentication userAuthentication = null, IWebProxy webproxy = null)
        {
            // All API access goes through this one instance, so every call shares its base
            // address, version header, credentials and proxy.
            _api = new ConfigServiceApi(baseAddress, apiVersion, userAuthentication, webproxy);
        }
    }
    /// <summary>
    /// Constants used by data source.
    /// </summary>
    internal class Constants
    {
        /// <summary>
        /// The message bad request.
        /// </summary>
        public const string MSG_BAD_REQUEST_EXCEPTION = "The server could not understand the request due to invalid syntax.";
        /// <summary>
        /// The message authorisation.
        /// </summary>
        public const string MSG_AUTHORISATION_EXCEPTION = "Access is denied due to invalid credentials.";
        /// <summary>
        /// The message not authorised.
        /// </summary>
        public const string MSG_NOT_AUTHORISED_EXCEPTION = "The server understood the request but refuses to authorize it.";
        /// <summary>
        /// The message internal server.
        /// </summary>
        public const string MSG_INTERNAL_SERVER_EXCEPTION = "The server encountered an unexpected condition that prevented it from fulfilling the request.";
        /// <summary>
        /// The message unavailable.
        /// </summary>
        public const string MSG_UNAVAILABLE_EXCEPTION = "The server is not ready to handle the request. The server may be down for maintenance or is overloaded";
        /// <summary>
        /// The message default exception.
        /// </summary>
        public const string MSG_DEFAULT_EXCEPTION = "An error has occurred on the server.";
    }

}
