/*
 * Fallback error messages that UpdateServiceApi.CreateException uses when a failed response
 * carries no message of its own: one per mapped status code (400, 401, 500, 503), plus a default
 * for any other code.
 */
namespace QUALARA.Fennozo.UpdateService.Api
{
    public class Constants
    {
        public const string MSG_BAD_REQUEST_EXCEPTION = "The server could not understand the request due to invalid syntax.";
        public const string MSG_AUTHORISATION_EXCEPTION = "Access is denied due to invalid credentials.";
        public const string MSG_NOT_AUTHORISED_EXCEPTION = "The server understood the request but refuses to authorize it.";
        public const string MSG_INTERNAL_SERVER_EXCEPTION = "The server encountered an unexpected condition that prevented it from fulfilling the request.";
        public const string MSG_UNAVAILABLE_EXCEPTION = "The server is not ready to handle the request. The server may be down for maintenance or is overloaded";
        public const string MSG_DEFAULT_EXCEPTION = "An error has occurred on the server.";
    }
}
