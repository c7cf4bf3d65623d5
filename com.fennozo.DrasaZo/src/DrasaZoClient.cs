/*
 * Public entry point that wraps a single DownloadApi and exposes it through three interfaces.
 * Client state, HTTP connection and disposal are therefore shared by Data, Database and Software.
 * The internal constructor takes the IHttpClient that the builder prepares. The parameterless
 * constructor leaves _api null.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using com.fennozo.DrasaZo.Api;
using com.fennozo.DrasaZo.Http;

namespace com.fennozo.DrasaZo
{
    public class DrasaZoClient: IDisposable
    {
        private bool disposedValue;

        private DownloadApi _api;

        /// <summary>
        /// Data, Database and Software all return the same DownloadApi object, typed through
        /// different interfaces.
        /// </summary>
        public IDataApi Data
        {
            get
            {
                return _api;
            }
        }

        public IDbApi Database
        {
            get
            {
                return _api;
            }
        }
        public ISoftwareApi Software
        {
            get
            {
                return _api;
            }
        }

        /// <summary>
        /// Built only through DrasaZoClientBuilder, which supplies the configured HTTP client.
        /// </summary>
        internal DrasaZoClient(IHttpClient httpClient)
        {
            _api = new DownloadApi(httpClient);
        }
        /// <summary>
        /// With this constructor _api stays null, so the three properties return null and Dispose
        /// has nothing to release.
        /// </summary>
        public DrasaZoClient()
        { 
        }

        public async Task<HttpResponseMessage> Test(string address)
        {
            HttpClient client = new HttpClient();
            client.BaseAddress = new Uri(address);
            var rpath = "QUALARAUpdates/uwp/2.0.0.0/dataConfig.json";

            // ResponseHeadersRead completes once the headers arrive, and the caller reads the body
            // from the returned response.
            var response = await client.GetAsync(rpath, HttpCompletionOption.ResponseHeadersRead);

            return response;
        }

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes a second Dispose call do nothing.
            if (!disposedValue)
            {
                if (disposing)
                {
                    _api?.Dispose();
                }

                disposedValue = true;
            }
        }
        public void Dispose()
        {
            // 不要更改此程式碼。請將清除程式碼放入 'Dispose(bool disposing)' 方法
            Dispose(disposing: true);
        }
    }
}
