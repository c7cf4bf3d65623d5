/*
 * Sends OCR requests as multipart form data. The value's single byte-array property becomes a file
 * part, and every other public property with a non-null value becomes a text part. Client setup
 * matches DefaultHttpClient: an Android-only proxy handler, a Basic header only for
 * BasicUserAuthentication with non-blank credentials, and a version header on every request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace QUALARA.Mobile.App.Apis.OcrService.Http
{
    internal class MultipartFormHttpClient : IHttpClient
    {
        private HttpClient _httpClient { get; }

        public MultipartFormHttpClient(string baseAddress, string apiVersion, IUserAuthentication userAuthentication, IWebProxy proxy = null)
        {

            if (OperatingSystem.IsAndroid() && proxy != null)
            {
                // Set up the proxy settings
                var httpClientHandler = new HttpClientHandler
                {
                    UseProxy = true, // Ensure the client uses the proxy
                    Proxy = proxy // Set the proxy
                };

                _httpClient = new HttpClient(httpClientHandler, true)
                {
                    BaseAddress = new Uri(baseAddress)
                };
            }
            else {
                _httpClient = new HttpClient() {
                    BaseAddress = new Uri(baseAddress) 
                };
            }

            if (userAuthentication != null && userAuthentication is BasicUserAuthentication 
                && !string.IsNullOrWhiteSpace(userAuthentication.UserName) 
                && !string.IsNullOrWhiteSpace(userAuthentication.Password))
            {
                _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(
                    Encoding.UTF8.GetBytes(userAuthentication.UserName.Trim() + ":" + userAuthentication.Password.Trim())));
            }

            AddHeaderApiVersion(apiVersion);
        }

        private void AddHeaderApiVersion(string apiVersion)
        {
            _httpClient.DefaultRequestHeaders.Add("version", apiVersion);
        }

        public async Task<HttpResponseMessage> PostAsync<T>(string operation, T value)
        {
            MultipartFormDataContent content = GetMultipartFormDataContent(value);
            return await _httpClient.PostAsync(operation, content);
        }

        public async Task<HttpResponseMessage> PostAsync<T>(string operation, T value, CancellationToken cancellationToken) {

            MultipartFormDataContent content = GetMultipartFormDataContent(value);
            return await _httpClient.PostAsync(operation, content, cancellationToken);
        }


        /// <summary>
        /// Example: an object with Image set to a 1024-byte array, Country set to "AT" and Hint set
        /// to null yields two parts. A "file" part holds the 1024 bytes under a random file name, a
        /// "Country" part holds "AT", and Hint is left out.
        /// </summary>
        private MultipartFormDataContent GetMultipartFormDataContent(object obj)
        {
            MultipartFormDataContent multipartContent = new MultipartFormDataContent();

            // SingleOrDefault throws InvalidOperationException when the type has more than one
            // byte-array property, so the request type must declare exactly one. The array value
            // must also be non-null, because its Length is read.
            var fileInfoProp = obj.GetType().GetProperties()
                .Where(x => x.PropertyType == typeof(byte[]))
                .SingleOrDefault();

            if (fileInfoProp == null)
                throw new Exception("No file found to post");

            if (fileInfoProp != null)
            {
                var fileInfo = (byte[])fileInfoProp.GetValue(obj, null);
                // The part name is always "file". The file name comes from Path.GetRandomFileName
                // and so differs on every call.
                multipartContent.Add(new ByteArrayContent(fileInfo, 0, fileInfo.Length), "file", System.IO.Path.GetRandomFileName());
            }

            // Values are converted with ToString, so numbers and dates follow the current culture
            // and booleans become "True" or "False". Properties whose value is null are dropped
            // rather than sent empty.
            var keyValuePairs = obj.GetType().GetProperties()
                .Where(x => x.PropertyType != typeof(byte[]))
                .Select(prop => new KeyValuePair<string, string>(prop.Name, prop.GetValue(obj, null)?.ToString()))
                .Where(x => x.Value != null);


            foreach (var keyValuePair in keyValuePairs)
            {
                multipartContent.Add(new StringContent(keyValuePair.Value), keyValuePair.Key);
            }

            return multipartContent;
        }
    }
}
