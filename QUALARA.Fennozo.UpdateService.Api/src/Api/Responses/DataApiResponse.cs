/*
 * Envelope whose Data member holds the payload that ReadAsync re-parses as T.
 */
using Newtonsoft.Json;

namespace QUALARA.Fennozo.UpdateService.Api.Api.Responses
{
    internal class DataApiResponse
    {
        public object Data { get; set; }
    }
}
