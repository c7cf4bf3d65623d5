/*
 * Wraps one HttpClient fixed to a base address, a five-second timeout and a "version" header. It
 * adds a Basic Authorization header when basic credentials are given, and it sends GET requests
 * relative to the base address. A custom proxy is applied only on Android. On other platforms the
 * default handler is used and the proxy argument has no effect.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace QUALARA.Mobile.App.Apis.UpdateService.Http
{
    internal class DefaultHttpClient : IHttpClient, IDisposable
    {
        private bool disposedValue;
        private HttpClient _httpClient;

        internal DefaultHttpClient(string baseAddress, string apiVersion, IUserAuthentication? userAuthentication, IWebProxy? proxy = null)
        {
            if (OperatingSystem.IsAndroid() && proxy is not null)
            {
                var handler = new HttpClientHandler()
                {
                    UseProxy = true,
                    Proxy = proxy
                };
                // Passing true means the client owns the handler, so disposing the client also
                // disposes the handler.
                _httpClient = new HttpClient(handler, true) { BaseAddress = new Uri(baseAddress) };
            }
            else
            {
                _httpClient = new HttpClient() { BaseAddress = new Uri(baseAddress) };
            }

            // Five seconds: a request that runs longer is cancelled by HttpClient and ends in an
            // exception.
            _httpClient.Timeout = new TimeSpan(0, 0, 5);

            // Other IUserAuthentication implementations, and blank names or passwords, send no
            // Authorization header at all.
            if (userAuthentication!= null &&
                userAuthentication is BasicUserAuthentication &&
                !string.IsNullOrWhiteSpace(userAuthentication.UserName) &&
                !string.IsNullOrWhiteSpace(userAuthentication.Password))
            {
                // Both parts are trimmed before encoding. For example, " user " and "pw" are sent
                // as the Base64 of "user:pw".
                _httpClient.DefaultRequestHeaders.Authorization =
                       new System.Net.Http.Headers.AuthenticationHeaderValue(
                           "Basic", System.Convert.ToBase64String(
                               System.Text.Encoding.UTF8.GetBytes($"{userAuthentication.UserName.Trim()}:{userAuthentication.Password.Trim()}")));
            }

            AddHeaderApiVersion(apiVersion);
        }
        private void AddHeaderApiVersion(string apiVersion)
        {
            // A default header, so it goes out with every request made through this client.
            _httpClient.DefaultRequestHeaders.Add("version", apiVersion);
        }

        #region IHttpClient Members

        /// <summary>
        /// The operation is resolved against BaseAddress by the usual relative-URI rules.
        /// </summary>
        public Task<HttpResponseMessage> GetAsync(string operation, CancellationToken ct)
        {
            return _httpClient.GetAsync(operation, ct);
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// The disposedValue flag makes repeated Dispose calls harmless after the first.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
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
            Dispose(true);
        }

        #endregion
    }
}
