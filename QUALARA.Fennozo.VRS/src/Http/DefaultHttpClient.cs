/*
 * Wraps one HttpClient set up with a base address, an optional port override, either a proxy
 * choice or a caller's handler, and optional Basic credentials, as the shared base for service
 * clients. Subclasses implement PostAsync and send through PostAsyncInternal, which posts to a
 * path resolved against that base address. Dispose releases the HttpClient, and with it its
 * handler, at most once.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace QUALARA.Fennozo.VRS.Http
{
    internal abstract class DefaultHttpClient : IHttpClient
    {
        /// <summary>
        /// Guards Dispose(bool), so a second Dispose call does nothing.
        /// </summary>
        private bool disposedValue = false;

        /// <summary>
        /// Set by whichever constructor runs and used by subclasses through PostAsyncInternal; it
        /// owns the handler it was built with.
        /// </summary>
        protected HttpClient HttpClient;

        internal DefaultHttpClient(string baseAddress, uint? port, IUserAuthentication userAuthentication, bool bypassSystemProxy)
        {
            HttpClientHandler httpClientHandler = null;

            Uri baseUri = null;

            if (String.IsNullOrWhiteSpace(baseAddress))
            {
                throw new ArgumentNullException(nameof(baseAddress));
            }

            if (port.HasValue)
            {
                baseUri = new UriBuilder(baseAddress) { Port = (int)port.Value }.Uri;
            }
            else
            {
                baseUri = new Uri(baseAddress);
            }

            httpClientHandler = new HttpClientHandler();

            // True makes the handler connect directly and ignore the system proxy; false keeps the
            // system proxy settings.
            if (bypassSystemProxy)
            {
                httpClientHandler.UseProxy = false;
            }
            else
            {
                httpClientHandler.UseProxy = true;
            }

            HttpClient = new HttpClient(httpClientHandler, true);

            HttpClient.BaseAddress = baseUri;

            // A header is added only when both user name and password are non-blank, and both are
            // trimmed, so " a " and "b" give "a:b", which is sent as "Basic YTpi".
            if (userAuthentication != null && !String.IsNullOrWhiteSpace(userAuthentication.UserName) && !String.IsNullOrWhiteSpace(userAuthentication.Password)) //Use credentials login
            {
                HttpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String
                    (
                        Encoding.UTF8.GetBytes($"{userAuthentication.UserName.Trim()}:{userAuthentication.Password.Trim()}")
                    ));
            }
        }

        internal DefaultHttpClient(string baseAddress, uint? port, IUserAuthentication userAuthentication, HttpClientHandler httpClientHandler)
        {
            Uri baseUri = null;

            if (String.IsNullOrWhiteSpace(baseAddress))
            {
                throw new ArgumentNullException(nameof(baseAddress));
            }

            if (port.HasValue)
            {
                baseUri = new UriBuilder(baseAddress) { Port = (int)port.Value }.Uri;
            }
            else
            {
                baseUri = new Uri(baseAddress);
            }

            // A supplied handler is owned by the HttpClient and disposed with it, so callers must
            // not use it after this client is disposed; with null, HttpClient creates its own
            // default handler.
            if (httpClientHandler != null)
            {
                HttpClient = new HttpClient(httpClientHandler, true);
            }
            else
            {
                HttpClient = new HttpClient();
            }

            HttpClient.BaseAddress = baseUri;

            if (userAuthentication != null && !String.IsNullOrWhiteSpace(userAuthentication.UserName) && !String.IsNullOrWhiteSpace(userAuthentication.Password)) //Use credentials login
            {
                HttpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String
                    (
                        Encoding.UTF8.GetBytes($"{userAuthentication.UserName.Trim()}:{userAuthentication.Password.Trim()}")
                    ));
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    HttpClient?.Dispose();
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }

        private HttpMessageHandler buildHttpProxyHandler(IRemoteServer proxyServer)
        {
            return new HttpHandlerBuilder().SetProxySettings(proxyServer).Build();
        }

        /// <summary>
        /// A blank url or null content throws ArgumentNullException before anything is sent; a
        /// relative url is resolved against BaseAddress, and the caller owns the returned response.
        /// </summary>
        protected async Task<HttpResponseMessage> PostAsyncInternal(string url, HttpContent httpContent, CancellationToken cancellationToken = default(CancellationToken))
        {
            if (String.IsNullOrWhiteSpace(url))
            {
                throw new ArgumentNullException(nameof(url));
            }

            if (httpContent == null)
            {
                throw new ArgumentNullException(nameof(httpContent));
            }

            return await HttpClient.PostAsync(url, httpContent, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Implemented by subclasses; GatewayVRSClient maps the operation name to a service path
        /// and posts the body as XML.
        /// </summary>
        public abstract Task<HttpResponseMessage> PostAsync(string operation, string vehicleRequestInfo, CancellationToken cancellationToken = default(CancellationToken));
    }
}
