/*
 * Wraps one HttpClient fixed to a base address, a five-second timeout and default headers, and
 * forwards GetAsync and SendAsync to it unchanged. The internal constructor may install a proxy
 * and a Basic Authorization header. Both constructors send the API version in a header named
 * version, but only the internal one skips a blank value. Dispose releases the HttpClient.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace QUALARA.Mobile.App.Apis.ConfigService.Http
{
    internal class DefaultHttpClient : IHttpClient, IDisposable
    {
        private HttpClient _httpClient;
        private bool disposedValue;

        public DefaultHttpClient(string baseAddress, string apiVersion)
        {
            _httpClient = new HttpClient();
            // TimeSpan(0, 0, 5) is five seconds; a request still running after that is cancelled
            // and its task faults.
            _httpClient.Timeout = new TimeSpan(0, 0, 5);
            _httpClient.BaseAddress = new Uri(baseAddress);
            AddHeaderApiVersion(apiVersion);
        }

        internal DefaultHttpClient(string baseAddress, string apiVersion,
            IUserAuthentication userAuthentication, IWebProxy webproxy)
        {
            HttpClientHandler httpClientHandler = new HttpClientHandler();
            // On any platform other than Android the proxy argument is ignored and the handler
            // keeps its default proxy settings.
            if (webproxy != null && OperatingSystem.IsAndroid())
            {
                httpClientHandler.UseProxy = true;
                httpClientHandler.Proxy = webproxy;
            }
            // disposeHandler: true makes disposing the HttpClient dispose the handler too.
            _httpClient = new HttpClient(httpClientHandler, disposeHandler: true);
            _httpClient.BaseAddress = new Uri(baseAddress);
            _httpClient.Timeout = new TimeSpan(0,0,5);
            // The header is added only for BasicUserAuthentication with non-blank credentials; for
            // example, user " ab " and password "cd" are trimmed to "ab:cd", which UTF-8 and
            // Base64 turn into YWI6Y2Q=.
            if (userAuthentication != null && userAuthentication is BasicUserAuthentication &&
                 !string.IsNullOrWhiteSpace(userAuthentication.UserName) &&
                 !string.IsNullOrWhiteSpace(userAuthentication.Password))
            {
                _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic",
                    Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(userAuthentication.UserName.Trim() + ":" + userAuthentication.Password.Trim())));
            }

            if (!string.IsNullOrWhiteSpace(apiVersion))
            {
                AddHeaderApiVersion(apiVersion);
            }
        }

        private void AddHeaderApiVersion(string apiVersion)
        {
            _httpClient.DefaultRequestHeaders.Add("version", apiVersion);
        }

        public Task<HttpResponseMessage> GetAsync(string operation)
        {
            return _httpClient.GetAsync(operation);
        }

        public Task<HttpResponseMessage> SendAsync(HttpRequestMessage httpRequestMessage, HttpCompletionOption httpCompletionOption)
        {
            return _httpClient.SendAsync(httpRequestMessage, httpCompletionOption);
        }

        protected virtual void Dispose(bool disposing)
        {
            // disposedValue makes every Dispose call after the first do nothing.
            if (!disposedValue)
            {
                if (disposing)
                {
                    _httpClient.Dispose();
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
        }
    }
}
