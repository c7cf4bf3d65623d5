/*
 * Error body shape whose Message replaces the fallback status text.
 */
using Newtonsoft.Json;

namespace QUALARA.Fennozo.UpdateService.Api.Api.Responses
{
    internal class ErrorResponse
    {
        public int StatusCode { get; set; }
        public string Message { get; set; }
    }
}
