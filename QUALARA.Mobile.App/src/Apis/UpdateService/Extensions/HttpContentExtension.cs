/*
 * Reads a JSON body that wraps its payload in a Data envelope, and returns default(T) when the
 * declared Content-Length is zero.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using QUALARA.Mobile.App.Apis.UpdateService.Api.Responses;
using Newtonsoft.Json;

namespace QUALARA.Mobile.App.Apis.UpdateService.Extensions
{
    internal static class HttpContentExtension
    {
        public static async Task<T> ReadAsync<T>(this HttpContent content)
        {
            if (content.Headers.ContentLength == 0)
            {
                return default(T);
            }
            var responseString = await content.ReadAsStringAsync();
            var apiResponse = JsonConvert.DeserializeObject<DataApiResponse>(responseString);
            // Data is turned back into JSON text and parsed again as T. A missing or null Data
            // throws NullReferenceException here, which CreateException catches.
            var data = JsonConvert.DeserializeObject<T>(apiResponse.Data.ToString());
            return data;
        }

    }
}
