using System;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace QUALARA.Fennozo.ConfigService.Api.Http
{
    /// <summary>
    /// Http client implementation for connecting with the config service.
    /// </summary>
    /// <remarks>
    /// <para>
    /// Optionally sends basic authentication credentials and uses a web proxy.
    /// </para>
    /// </remarks>
    internal class DefaultHttpClient : IHttpClient, IDisposable
    {
        /// <summary>
        /// The HTTP client
        /// </summary>
        private HttpClient _httpClient;
        /// <summary>
        /// To detect redundant calls
        /// </summary>
        private bool disposedValue = false;

        /// <summary>
        /// constructor of <see cref="DefaultHttpClient"/>
        /// </summary>
        /// <param name="baseAddress"></param>
        /// <param name="apiVersion"></param>
        public DefaultHttpClient(string baseAddress, string apiVersion)
        {
            _httpClient = new HttpClient();
            // Every request fails after five seconds with a timeout; this constructor sends no
            // credentials and uses no proxy.
            _httpClient.Timeout = new TimeSpan(0, 0, 5);
            _httpClient.BaseAddress = new Uri(baseAddress);  
            AddHeaderApiVersion(apiVersion);
        }

        /// <summary>
        /// This is the constructor the API layer uses; it adds credentials and a proxy only when
        /// they are given.
        /// </summary>
        internal DefaultHttpClient(string baseAddress, string apiVersion, IUserAuthentication userAuthentication, IWebProxy webproxy)
        {
            var httpClientHandler = new HttpClientHandler();

            if (webproxy != null)
            {
                // With no proxy given, the handler keeps its default proxy settings.
                httpClientHandler.UseProxy = true;
                httpClientHandler.Proxy = webproxy;
            }

            // Passing true hands the handler to the client, so disposing the client disposes the
            // handler too.
            _httpClient = new HttpClient(httpClientHandler, true) { BaseAddress = new Uri(baseAddress), Timeout = new TimeSpan(0, 0, 5) };

            // check if basic credentials are available for the header
            if (userAuthentication != null && userAuthentication is BasicUserAuthentication && !(string.IsNullOrWhiteSpace(userAuthentication.UserName) || string.IsNullOrWhiteSpace(userAuthentication.Password)))
            {
                // Only the BasicUserAuthentication type produces a header; any other
                // IUserAuthentication is ignored. Both parts are trimmed before encoding, so " bob
                // " and "bob" give the same header. Example: "bob" and "pw" become "Basic " plus
                // the Base64 of "bob:pw".
                _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(userAuthentication.UserName.Trim() + ":" + userAuthentication.Password.Trim())));
            }

            // Add Api Version header
            if (!string.IsNullOrWhiteSpace(apiVersion))
            {
                // Without this guard an empty version would still be sent as a header; here it is
                // left out.
                AddHeaderApiVersion(apiVersion);
            }
            
        }

        /// <summary>
        /// Adds the header for apiVersion
        /// </summary>
        /// <param name="apiVersion">The api version.</param>
        private void AddHeaderApiVersion(string apiVersion)
        {
            // Add appends rather than replaces, so calling this twice sends the header with two
            // values.
            _httpClient.DefaultRequestHeaders.Add("version", apiVersion);
        }

        /// <summary>
        /// Gets the asynchronous.
        /// </summary>
        /// <param name="operation">The operation.</param>
        /// <returns></returns>
        public Task<HttpResponseMessage> GetAsync(string operation)
        {            
            return _httpClient.GetAsync(operation);
        }

        /// <summary>
        /// Sends the asynchronous.
        /// </summary>
        /// <param name="httpRequestMessage">The HTTP request message.</param>
        /// <param name="httpCompletionOption">The HTTP completion option.</param>
        /// <returns></returns>
        public Task<HttpResponseMessage> SendAsync(HttpRequestMessage httpRequestMessage, HttpCompletionOption httpCompletionOption)
        {
            return _httpClient.SendAsync(httpRequestMessage, httpCompletionOption);
        }

        #region Dispose virtual methods

        /// <summary>
        /// called internally by Dispose methods
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // The client is disposed only on an explicit Dispose call, and only the first
                    // time.
                    _httpClient.Dispose();
                }

                disposedValue = true;
            }
        }

        /// <summary>
        /// Dispose method of disposable pattern
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        #endregion
    }
}
