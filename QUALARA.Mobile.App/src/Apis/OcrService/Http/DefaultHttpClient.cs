/*
 * Sends OCR requests as JSON bodies over one HttpClient, configured at construction with the base
 * address, an optional proxy, optional Basic credentials and a version header. Both PostAsync
 * overloads serialize the value with Newtonsoft and post it to the relative operation path.
 */
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Threading;
using System;
using Newtonsoft.Json;


namespace QUALARA.Mobile.App.Apis.OcrService.Http
{
    public class DefaultHttpClient : IHttpClient
    {
        private HttpClient _httpClient { get; }

        public DefaultHttpClient(string baseAddress, string apiVersion, IUserAuthentication userAuthentication, IWebProxy proxy = null) {

            // A custom handler with the given proxy is used only on Android. On other platforms,
            // or with no proxy, a plain HttpClient is created and the proxy argument is ignored.
            if (OperatingSystem.IsAndroid() && proxy != null)
            {
                // Set up the proxy settings
                var httpClientHandler = new HttpClientHandler
                {
                    UseProxy = true, // Ensure the client uses the proxy
                    Proxy = proxy // Set the proxy
                };

                // Passing true makes the HttpClient dispose the handler together with itself.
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

            // Example: a user name " user " and password "pw" are trimmed and sent as Base64 of
            // "user:pw". Any other IUserAuthentication type, or a blank name or password, leaves
            // the header unset.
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

        public async Task<HttpResponseMessage> PostAsync<T>(string operation, T value) {
            // The content is disposed only after the awaited post has completed, so the request
            // body has already been sent.
            using var content = GetContent(value);
            return await _httpClient.PostAsync(operation, content);
        }

        public async Task<HttpResponseMessage> PostAsync<T>(string operation, T value, CancellationToken cancellationToken)
        {
            using var content = GetContent(value);
            return await _httpClient.PostAsync(operation, content, cancellationToken);
        }

        private StringContent GetContent(object obj) {
            return new StringContent(JsonConvert.SerializeObject(obj), Encoding.UTF8, "application/json");
        }
    }
}
