using Newtonsoft.Json;
using QUALARA.Fennozo.ConfigService.Api.Api.Responses;
using System.Net.Http;
using System.Threading.Tasks;

namespace QUALARA.Fennozo.ConfigService.Api.Extensions
{
    /// <summary>
    /// Class contains extension methods for <see cref="HttpContent"/>
    /// </summary>
    internal static class HttpContentExtension
    {
        /// <summary>
        /// Reads the asynchronous content into a string then deserialize it into an object
        /// by using the Json.NET extension.
        /// </summary>
        /// <returns>
        /// The task object representing the asynchronous operation.
        /// </returns>
        public async static Task<T> ReadAsync<T>(this HttpContent content)
        {
            // A declared length of zero returns the default of T; an unknown length (null) still
            // goes on to read the body.
            if (content.Headers.ContentLength == 0) return default(T);

            var response = await content.ReadAsStringAsync();
            // The body must be an envelope whose Data property holds the payload, and the payload
            // is parsed from that property's serialised text.
            var responseData = JsonConvert.DeserializeObject<DataApiResponse>(response);

            // If the envelope has no Data, this line throws a NullReferenceException instead of
            // returning the default.
            var resultObject = JsonConvert.DeserializeObject<T>(responseData.Data.ToString());
            return resultObject;
        }
    }
}
