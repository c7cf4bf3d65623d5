/*
 * Generic base for the HTTP client builders. THttpClientBuilder is the derived builder type
 * itself, so the shared setters return it and a chain like SetBypassSystemProxy(...).Build() keeps
 * the derived type.
 */
namespace QUALARA.Fennozo.KnowledgeBase.Http
{
    internal abstract class HttpClientBuilder<THttpClient, THttpClientBuilder> where THttpClient : IHttpClient where THttpClientBuilder : HttpClientBuilder<THttpClient, THttpClientBuilder>
    {
        protected bool _bypassSystemProxy { get; private set; }
        protected IRemoteServer _proxyServer { get; private set; }

        protected THttpClientBuilder _builderInstance;


        internal HttpClientBuilder()
        {
            // The cast succeeds only when the derived class passes itself as THttpClientBuilder,
            // as both shown builders do.
            _builderInstance = (THttpClientBuilder)this;
        }

        abstract internal THttpClient Build();

        public virtual THttpClientBuilder SetBypassSystemProxy(bool bypassSystemProxy)
        {
            _bypassSystemProxy = bypassSystemProxy;

            return this._builderInstance;
        }

        public virtual THttpClientBuilder SetProxy(IRemoteServer proxyServer)
        {
            _proxyServer = proxyServer;

            return this._builderInstance;
        }
    }
}
