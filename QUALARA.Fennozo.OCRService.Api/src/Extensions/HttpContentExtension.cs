/*
 * Unwraps a JSON reply in two passes: the text is parsed into DataApiResponse, then its Data value
 * is turned back into a string and parsed as T.
 */
using Newtonsoft.Json;
using QUALARA.Fennozo.OCRService.Api.Api.Responses;
using System.Net.Http;
using System.Threading.Tasks;

namespace QUALARA.Fennozo.OCRService.Api.Extensions
{
    internal static class HttpContentExtension
    {
        public static async Task<T> ReadAsync<T>(this HttpContent content)
        {
            // Only an explicit zero Content-Length short-circuits, giving null for reference
            // types; an unknown length still reads the body.
            if (content.Headers.ContentLength == 0)
            {
                return default(T);
            }

            var json = await content.ReadAsStringAsync();

            var dataApiResponse = JsonConvert.DeserializeObject<DataApiResponse>(json);
            var data = JsonConvert.DeserializeObject<T>(dataApiResponse.Data.ToString());
            return data;
        }
    }
}
