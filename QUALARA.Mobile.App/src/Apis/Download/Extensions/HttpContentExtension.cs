/*
 * Deserializes an HTTP body as JSON into T with Newtonsoft.Json.
 */
using Newtonsoft.Json;
using System.Net.Http;
using System.Threading.Tasks;

namespace QUALARA.Mobile.App.Apis.Download.Extensions
{
    internal static class HttpContentExtension
    {
        public static async Task<T> ReadAsync<T>(this HttpContent content)
        {
            // A declared Content-Length of zero returns default(T) without reading the body; an
            // unknown (null) length still reads and parses it.
            if (content.Headers.ContentLength is 0) return default;

            string json = await content
                .ReadAsStringAsync()
                .ConfigureAwait(false);

            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
