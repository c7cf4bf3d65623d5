/*
 * Extension that deserializes an HTTP body as JSON into T using Newtonsoft.
 */
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Threading.Tasks;
using com.fennozo.DrasaZo.Serialisation;

namespace com.fennozo.DrasaZo.Extensions
{
    static class HttpContentExtension
    {
        public static async Task<T> ReadAsync<T>(this HttpContent content)
        {
            // Only an explicit length of zero returns default(T). A missing length (null) still
            // reads and deserializes the body.
            if (content.Headers.ContentLength == 0)
            {
                return default(T);
            }

            return JsonConvert.DeserializeObject<T>(await content.ReadAsStringAsync().ConfigureAwait(false));
        }
    }
}
