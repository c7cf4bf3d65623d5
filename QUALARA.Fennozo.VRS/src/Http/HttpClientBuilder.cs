/*
 * Base for fluent builders of IHttpClient implementations. It takes the derived builder type as a
 * type parameter, so each setter returns the concrete builder for chaining. Setters only record
 * the bypass flag, the proxy server and the handler, and each derived Build decides which of them
 * it uses.
 */
using System.Net.Http;

namespace QUALARA.Fennozo.VRS.Http
{
    internal abstract class HttpClientBuilder<THttpClient, THttpClientBuilder>
        where THttpClient : IHttpClient
        where THttpClientBuilder : HttpClientBuilder<THttpClient, THttpClientBuilder>
    {
        internal HttpClientBuilder()
        {
            // This cast lets the setters return the derived type; it throws InvalidCastException
            // if a subclass names a different THttpClientBuilder.
            _builderInstance = (THttpClientBuilder)this;
        }

        protected THttpClientBuilder _builderInstance;

        internal abstract THttpClient Build();

        protected bool _bypassSystemProxy { get; private set; }

        protected IRemoteServer _proxyServer { get; private set; }

        protected HttpClientHandler _httpClientHandler { get; private set; }

        public virtual THttpClientBuilder SetBypassSystemProxy(bool bypassSystemProxy)
        {
            _bypassSystemProxy = bypassSystemProxy;

            return _builderInstance;
        }

        public virtual THttpClientBuilder SetProxy(IRemoteServer proxyServer)
        {
            _proxyServer = proxyServer;

            return _builderInstance;
        }

        public virtual THttpClientBuilder SetHttpClientHandler(HttpClientHandler httpClientHandler)
        {
            _httpClientHandler = httpClientHandler;

            return _builderInstance;
        }

    }
}
