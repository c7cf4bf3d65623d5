using System;
using System.Net.Http;
using System.Threading.Tasks;

using Newtonsoft.Json;

using QUALARA.Fennozo.UpdateService.Api.Api.Responses;

namespace QUALARA.Fennozo.UpdateService.Api.Extensions
{
    internal static class HttpContentExtension
    {
        public static async Task<T> ReadAsync<T>(this HttpContent content)
        {            
            // A body declared as zero length yields default(T) without parsing; an unknown length
            // still gets parsed.
            if (content.Headers.ContentLength == 0)
            {
                return default(T);
            }

            // The server wraps payloads in a Data envelope; the inner object is re-serialised to
            // text and parsed again as T.
            // A body without Data, such as a plain JSON error, gives the default of T.
            var dataApiResponse = JsonConvert.DeserializeObject<DataApiResponse>(await content.ReadAsStringAsync());
            if (dataApiResponse?.Data == null)
            {
                return default(T);
            }
            return JsonConvert.DeserializeObject<T>(dataApiResponse.Data.ToString());
        }
    }
}
