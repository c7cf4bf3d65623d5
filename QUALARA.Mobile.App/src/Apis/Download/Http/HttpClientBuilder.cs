/*
 * Generic base for fluent builders whose second type parameter is the derived builder itself. This
 * lets SetBypassSystemProxy and SetProxy return the derived type, so a chain can continue with
 * derived setters such as SetBaseServer before Build.
 */
namespace QUALARA.Mobile.App.Apis.Download.Http
{
    abstract class HttpClientBuilder<THttpClient, THttpClientBuilder> where THttpClient : IHttpClient where THttpClientBuilder : HttpClientBuilder<THttpClient, THttpClientBuilder>
    {
        protected THttpClientBuilder _builderInstance;

        protected bool _bypassSystemProxy { get; private set; } = false;
        protected IRemoteServer _proxyServer { get; private set; }

        /// <summary>
        /// The cast throws InvalidCastException if a subclass names a builder type other than
        /// itself as THttpClientBuilder.
        /// </summary>
        internal HttpClientBuilder()
        {   _builderInstance = (THttpClientBuilder)this; }
        
        internal abstract THttpClient Build();

        public virtual THttpClientBuilder SetBypassSystemProxy(bool bypassSystemProxy)
        {
            this._bypassSystemProxy = bypassSystemProxy;
            return this._builderInstance;
        }

        public virtual THttpClientBuilder SetProxy(IRemoteServer proxyServer)
        {
            this._proxyServer = proxyServer;
            return this._builderInstance;
        }
    }

}
