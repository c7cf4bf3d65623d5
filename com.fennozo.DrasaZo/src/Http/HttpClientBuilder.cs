/*
 * Generic base for fluent client builders. The self-referencing second type parameter lets the
 * inherited setters return the derived builder type, so a chain such as SetBaseServer, then
 * SetBypassSystemProxy, then Build keeps its concrete types.
 */
namespace com.fennozo.DrasaZo.Http
{
    internal abstract class HttpClientBuilder<THttpClient, THttpClientBuilder>
        where THttpClient : IHttpClient
        where THttpClientBuilder : HttpClientBuilder<THttpClient, THttpClientBuilder>
    {
        protected THttpClientBuilder _builderInstance;

        protected IRemoteServer _proxyServer { get; private set;}
        protected bool _bypassSystemProxy { get; private set; } = false;

        internal HttpClientBuilder()
        {
            // The cast throws InvalidCastException unless the derived class passes itself as
            // THttpClientBuilder.
            _builderInstance = (THttpClientBuilder)this;
        }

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
        internal abstract THttpClient Build();
    }
}
