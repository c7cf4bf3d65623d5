/*
 * Wraps one HttpClient that is configured once per instance. The constructor picks the proxy
 * setting, base address, a five second timeout, an optional Basic Authorization header and a
 * version header, and these apply as defaults to every GET sent through GetAsync. The client owns
 * its handler and releases both through the Dispose pattern.
 */
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

using QUALARA.Fennozo.UpdateService.Api.Http;

namespace QUALARA.Fennozo.UpdateService.Api.Http
{
    internal class DefaultHttpClient : IHttpClient, IDisposable
    {
        #region fields

        private bool disposedValue;

        private HttpClient _httpClient;

        #endregion

        #region ctor
        
        internal DefaultHttpClient(string baseAddress, string apiVersion, IUserAuthentication userAuthentication, System.Net.IWebProxy proxy = null)
        {
            var handler = new HttpClientHandler();

            // With no proxy given, UseProxy is turned off, so no system proxy is used either.
            if (proxy == null)
            {
                handler.UseProxy = false;
            }
            else
            {
                handler.UseProxy = true;
                handler.Proxy = proxy;
            }

            // The true argument makes the client dispose the handler with itself; a request
            // running past five seconds is cancelled by HttpClient with a TaskCanceledException.
            _httpClient = new HttpClient(handler, true)
            {
                BaseAddress = new Uri(baseAddress),
                Timeout = new System.TimeSpan(0, 0, 5) //5 sec
            };

            // Only a BasicUserAuthentication with non-blank values adds the header; both values
            // are trimmed and joined as name:password before UTF-8 and Base64 encoding.
            if (userAuthentication != null
                && userAuthentication is BasicUserAuthentication
                && !string.IsNullOrWhiteSpace(userAuthentication.UserName)
                && !string.IsNullOrWhiteSpace(userAuthentication.Password))
            {
                _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic",
                    Convert.ToBase64String(Encoding.UTF8.GetBytes(userAuthentication.UserName.Trim() + ":" + userAuthentication.Password.Trim())));
            }

            AddHeaderApiVersion(apiVersion);
        }
        #endregion

        private void AddHeaderApiVersion(string apiVersion)
        {
            _httpClient.DefaultRequestHeaders.Add("version", apiVersion);
        }

        #region Http methods

        public Task<HttpResponseMessage> GetAsync(string operation, CancellationToken ct)
        {
            return _httpClient.GetAsync(operation, ct);
        }

        #endregion

        #region IDisposable Support

        protected virtual void Dispose(bool disposing)
        {
            // disposedValue makes a second Dispose call do nothing.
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
