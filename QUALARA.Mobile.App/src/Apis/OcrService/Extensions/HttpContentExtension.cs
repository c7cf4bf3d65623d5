/*
 * Reads an OCR response in two passes: first the body into the Data envelope, then Data's JSON
 * text into T.
 */
using QUALARA.Mobile.App.Apis.OcrService.Api.Responses;
using Newtonsoft.Json;
using System.Net.Http;
using System.Threading.Tasks;

namespace QUALARA.Mobile.App.Apis.OcrService.Extensions
{
    internal static class HttpContentExtension
    {
        public static async Task<T> ReadAsync<T>(this HttpContent content)
        {
            // Only a declared length of zero returns default, which is null for reference types; a
            // body of unknown length is still read.
            if (content.Headers.ContentLength == 0)
                return default(T);

            string responseAsString = await content.ReadAsStringAsync();
            // aply for all ocr calls
            DataApiResponse d = JsonConvert.DeserializeObject<DataApiResponse>(responseAsString);
            // Newtonsoft holds Data as a JSON token, so ToString gives its JSON text. A missing
            // Data throws here.
            return JsonConvert.DeserializeObject<T>(d.Data.ToString());
        }


    }
}
