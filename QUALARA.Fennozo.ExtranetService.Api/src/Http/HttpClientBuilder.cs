/*
 * Base for fluent builders that produce an IHttpClient. Setters return the derived builder type so
 * calls can chain. Build, written by each subclass, creates the client from the stored settings.
 */
using System.Net;

namespace QUALARA.Fennozo.ExtranetService.Api.Http
{
    internal abstract class HttpClientBuilder<THttpClient, THttpClientBuilder>
        where THttpClient : IHttpClient
        where THttpClientBuilder : HttpClientBuilder<THttpClient, THttpClientBuilder>
    {
        protected THttpClientBuilder _builderInstance;
        protected IWebProxy _proxy { get; private set; }
        internal HttpClientBuilder()
        {
            // The cast lets setters return the concrete builder. It throws InvalidCastException if
            // this instance is not a THttpClientBuilder.
            _builderInstance = (THttpClientBuilder)this;
        }
        public virtual THttpClientBuilder SetSystemProxy(IWebProxy proxy)
        {
            _proxy = proxy;
            return _builderInstance;
        }
        internal abstract THttpClient Build();
    }
}
