/*
 * Reads a body of the form {"Data": ...}: Newtonsoft parses the outer object, and Data is rendered
 * back to JSON text with ToString and deserialised as T. A Content-Length of exactly 0 returns
 * default(T) without reading. A missing Data member throws NullReferenceException.
 */
using Newtonsoft.Json;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace QUALARA.Mobile.App.Apis.ConfigService.Extensions
{
    /// <summary>
    /// Http Content Extension class for HttpContent.
    /// </summary>
    internal static class HttpContentExtension
    {
        public async static Task<T> ReadAsync<T>(this HttpContent content)
        {
            if (content.Headers.ContentLength == 0)
            {
                return default;
            }
            else
            {
                var theContent = await content.ReadAsStringAsync();
                Api.Responses.DataApiResponse result = JsonConvert.DeserializeObject<Api.Responses.DataApiResponse>(theContent);
                return JsonConvert.DeserializeObject<T>(result.Data.ToString());
            }
        }

    }
}
