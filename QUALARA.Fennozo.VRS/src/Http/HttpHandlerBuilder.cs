/*
 * Fluent builder that produces an HttpClientHandler routed through an HttpProxy built from the
 * stored proxy settings.
 */
using System.Net.Http;

namespace QUALARA.Fennozo.VRS.Http
{
    internal class HttpHandlerBuilder
    {
        public HttpHandlerBuilder SetProxySettings(IRemoteServer proxySettings)
        {
            _proxySettings = proxySettings;

            return this;
        }

        public HttpHandlerBuilder SetUseProxy(bool useProxy)
        {
            _useProxy = useProxy;

            return this;
        }

        /// <summary>
        /// SetProxySettings must be called first with an address and a port. Build reads them
        /// without a check, and it creates the proxy even when UseProxy is false.
        /// </summary>
        public HttpMessageHandler Build()
        {
            var httpClientHandler = new HttpClientHandler
            {
                
                UseProxy = _useProxy,
                Proxy = new HttpProxy(_proxySettings.Address, _proxySettings.Port, _proxySettings?.Authentication?.UserName, _proxySettings?.Authentication?.Password)
            };
            
            return httpClientHandler;
        }

        #region Local variables

        private IRemoteServer _proxySettings;

        private bool _useProxy;

        #endregion
    }
}
