/*
 * Sends an object as a JSON POST through an HttpClient that is set up once per instance. The setup
 * fixes the base address, the proxy choice, an optional Basic Authorization header and a "version"
 * header. Every request from this instance then carries those defaults. OCRServiceApi builds one
 * for every path except the multipart one.
 */
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace QUALARA.Fennozo.OCRService.Api.Http
{
    public class DefaultHttpClient : IHttpClient
    {
        private HttpClient _httpClient { get; }
        public DefaultHttpClient(string baseAddress, string apiVersion, IUserAuthentication userAuthentication, System.Net.IWebProxy proxy = null)
        {
            HttpClientHandler httpClientHandler = new HttpClientHandler();
            // With no proxy given, UseProxy is false, so the request also skips any system-wide
            // proxy and connects directly.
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
                // Only BasicUserAuthentication yields a header; another IUserAuthentication
                // implementation, or whitespace credentials, means requests go without
                // Authorization.
                if (userAuthentication is BasicUserAuthentication)
                {
                    if (!string.IsNullOrWhiteSpace(userAuthentication.UserName) && !string.IsNullOrWhiteSpace(userAuthentication.Password))
                    {
                        // Both parts are trimmed before encoding; e.g. "user " and " pw" become
                        // the string "user:pw", which is UTF-8 encoded and Base64 encoded into the
                        // header value.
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
            // Adds a default header named "version", e.g. "v1", to every request from this client.
            _httpClient.DefaultRequestHeaders.Add("version", apiVersion);
        }
        public async Task<HttpResponseMessage> PostAsync<T>(string operation, T value)
        {
            // The content is disposed only after the awaited send completes, so the request body
            // stays valid for the whole send.
            using (StringContent content = GetContent(value))
            {
                return await _httpClient.PostAsync(operation, content);
            }
        }
        public async Task<HttpResponseMessage> PostAsync<T>(string operation, T value, CancellationToken cancellationToken)
        {
            using (StringContent content = GetContent(value))
            {
                return await _httpClient.PostAsync(operation, content, cancellationToken);
            }
        }
        /// <summary>
        /// Serialises with Newtonsoft's default settings as UTF-8 text with media type
        /// application/json.
        /// </summary>
        private StringContent GetContent(object obj)
        {
            return new StringContent(JsonConvert.SerializeObject(obj), Encoding.UTF8, "application/json");
        }
    }
}
