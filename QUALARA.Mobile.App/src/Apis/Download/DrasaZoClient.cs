using QUALARA.Mobile.App.Apis.Download.Api;
using QUALARA.Mobile.App.Apis.Download.Http;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace QUALARA.Mobile.App.Apis.Download
{
    /// <summary>
    /// Adapte client.
    /// </summary>
    public class DrasaZoClient : IDisposable
    {
        /// <summary>
        /// _api.
        /// </summary>
        private DownloadApi _api;

        /// <summary>
        /// Gets data api.
        /// </summary>
        /// <value>Data api.</value>
        public IDataApi Data => this._api;

        /// <summary>
        /// Gets database api.
        /// </summary>
        /// <value>Database api.</value>
        public IDbApi Database => this._api;

        /// <summary>
        /// Gets software api.
        /// </summary>
        /// <value>Software api.</value>
        public ISoftwareApi Software => this._api;

        /// <summary>
        /// Initializes a new instance of the <see cref="DrasaZoClient"/> class.
        /// </summary>
        /// <param name="httpClient">Http client.</param>
        internal DrasaZoClient(IHttpClient httpClient)
        {
            // Data, Database and Software all expose this one instance, so disposing the client
            // ends all three.
            this._api = new DownloadApi(httpClient);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DrasaZoClient"/> class.
        /// </summary>
        public DrasaZoClient()
        { }

        /// <summary>
        /// Test the specified address.
        /// </summary>
        /// <returns>Test response.</returns>
        /// <param name="address">Address.</param>
        public async Task<HttpResponseMessage> Test(string address)
        {
            // Uses its own HttpClient, separate from the configured one, so server authentication
            // and proxy settings are not applied here, and the client is not disposed.
            HttpClient client = new HttpClient();

            client.BaseAddress = new Uri(address);

            // Probes a fixed relative path under the given address; a base address without a
            // trailing slash loses its last segment when combined with it.
            string url = "QUALARAUpdates/uwp/2.0.0.0/dataConfig.json";

            return await client.GetAsync(url, HttpCompletionOption.ResponseHeadersRead);

        }

        #region IDisposable interface

        /// <summary>
        /// disposedValue to detect redundant calls.
        /// </summary>
        private bool disposedValue = false;

        /// <summary>
        /// Dispose the specified disposing.
        /// </summary>
        /// <param name="disposing">If set to <c>true</c> disposing.</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    this._api?.Dispose();
                }

                this.disposedValue = true;
            }
        }

        /// <summary>
        /// Dispose this instance.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
        }

        #endregion

    }
}
