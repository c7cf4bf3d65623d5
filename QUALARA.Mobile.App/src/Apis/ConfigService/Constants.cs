/*
 * Fixed English error texts for the config service: one for each of bad request, invalid
 * credentials, refused authorization, internal server error and an unavailable server, plus a
 * generic default.
 */
using System.Linq;

namespace QUALARA.Mobile.App.Apis.ConfigService
{
    internal class Constants
    {
        /// <summary>
        /// These are compile-time constants, so their text is embedded in code that references them
        /// when that code is compiled.
        /// </summary>
        public const string MSG_BAD_REQUEST_EXCEPTION = "The server could not understand the request due to invalid syntax.";
        public const string MSG_AUTHORISATION_EXCEPTION = "Access is denied due to invalid credentials.";
        public const string MSG_NOT_AUTHORISED_EXCEPTION = "The server understood the request but refuses to authorize it.";
        public const string MSG_INTERNAL_SERVER_EXCEPTION = "The server encountered an unexpected condition that prevented it from fulfilling the request.";
        public const string MSG_UNAVAILABLE_EXCEPTION = "The server is not ready to handle the request. The server may be down for maintenance or is overloaded";
        public const string MSG_DEFAULT_EXCEPTION = "An error has occurred on the server.";
    }
}
