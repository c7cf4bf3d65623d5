/*
 * Posts an object as multipart/form-data. The object's one byte[] property becomes a file part.
 * Every other public property with a non-null value becomes a text field named after the property.
 * Client setup mirrors DefaultHttpClient: base address, the proxy choice, Basic authorization only
 * for BasicUserAuthentication with trimmed credentials, and a "version" header. OCRServiceApi
 * selects this class only for the exact path "Numberplate/Recognise".
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace QUALARA.Fennozo.OCRService.Api.Http
{
    internal class MultipartFormHttpClient : IHttpClient
    {
        private HttpClient _httpClient { get; }
        public MultipartFormHttpClient(string baseAddress, string apiVersion, IUserAuthentication userAuthentication, System.Net.IWebProxy proxy = null)
        {
            // With no proxy given, UseProxy is false, so any system-wide proxy is bypassed as
            // well.
            HttpClientHandler httpClientHandler = new HttpClientHandler();
            if (proxy != null)
            {
                httpClientHandler.UseProxy = true;
                httpClientHandler.Proxy = proxy;
            }
            else
            {
                httpClientHandler.UseProxy = false;
            }

            _httpClient = new HttpClient(httpClientHandler);
            _httpClient.BaseAddress = new Uri(baseAddress);

            if (userAuthentication != null)
            {
                if (userAuthentication is BasicUserAuthentication)
                {
                    if (!string.IsNullOrWhiteSpace(userAuthentication.UserName) && !string.IsNullOrWhiteSpace(userAuthentication.Password))
                    {
                        _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(
                                                                            "Basic",
                                                                            Convert.ToBase64String(Encoding.UTF8.GetBytes($"{userAuthentication.UserName.Trim()}:{userAuthentication.Password.Trim()}")));
                    }
                }
            }

            AddHeaderApiVersion(apiVersion);
        }

        private void AddHeaderApiVersion(string apiVersion)
        {
            _httpClient.DefaultRequestHeaders.Add("version", apiVersion);
        }
        /// <summary>
        /// The form is built before sending, so a request object without a byte[] property throws
        /// before any network traffic.
        /// </summary>
        public async Task<HttpResponseMessage> PostAsync<T>(string operation, T value)
        {
            var formData = GetMultipartFormDataContent(value);
            return await _httpClient.PostAsync(operation, formData);
        }
        public async Task<HttpResponseMessage> PostAsync<T>(string operation, T value, CancellationToken cancellationToken)
        {
            var formData = GetMultipartFormDataContent(value);
            return await _httpClient.PostAsync(operation, formData, cancellationToken);
        }

        /// <summary>
        /// Public instance properties are read by reflection; the order of parts follows
        /// GetProperties.
        /// </summary>
        private MultipartFormDataContent GetMultipartFormDataContent(object obj)
        {
            var formData = new MultipartFormDataContent();

            // There must be exactly one byte[] property. SingleOrDefault throws
            // InvalidOperationException if there are two or more, and zero leads to the "No file
            // found to post" exception below.
            var fileProperty = obj.GetType().GetProperties().Where(x => x.PropertyType == typeof(byte[])).SingleOrDefault();
            byte[] filebytes = null;
            if (fileProperty == null)
            {
                throw new Exception("No file found to post");
            }
            if (fileProperty != null)
            {
                // If the byte[] property holds null, filebytes.Length throws
                // NullReferenceException before anything is sent.
                filebytes = (byte[])fileProperty.GetValue(obj, null);
                // The part is always named "file", and its filename comes from
                // Path.GetRandomFileName, so it does not reflect the caller's original file name.
                formData.Add(new ByteArrayContent(filebytes, 0, filebytes.Length), "file", Path.GetRandomFileName());
            }

            // Values are sent as their ToString text, e.g. an int 5 becomes "5"; properties whose
            // value is null are left out rather than sent empty.
            var keyValuePairs = obj.GetType().GetProperties()
                                    .Where(x => x.PropertyType != typeof(byte[]))
                                    .Select(prop => new KeyValuePair<string, string>(prop.Name, prop.GetValue(obj, null)?.ToString())).Where(x=>x.Value != null);

            foreach (var item in keyValuePairs)
            {
                formData.Add(new StringContent(item.Value), item.Key);
            }

            return formData;
        }
    }
}
