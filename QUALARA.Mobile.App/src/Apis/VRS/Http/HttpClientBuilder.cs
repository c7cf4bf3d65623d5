/*
 * Generic fluent base for builders of IHttpClient implementations. Its self-referencing type
 * parameter lets each setter return the concrete builder, so calls can be chained. The setters
 * only record the proxy bypass flag, the proxy server and the handler, and the subclass's Build
 * reads them from the protected properties.
 */
using System.Net.Http;

namespace QUALARA.Mobile.App.Apis.VRS.Http;

internal abstract class HttpClientBuilder<THttpClient, THttpClientBuilder>
    where THttpClient : IHttpClient
    where THttpClientBuilder : HttpClientBuilder<THttpClient, THttpClientBuilder>
{
    protected THttpClientBuilder _builderInstance;

    protected bool _bypassSystemProxy { get; private set; }
    protected IRemoteServer _proxyServer { get; private set; }
    protected HttpClientHandler _httpClientHandler { get; private set; }

    /// <summary>
    /// The cast throws InvalidCastException unless THttpClientBuilder is the runtime type of the
    /// derived builder.
    /// </summary>
    internal HttpClientBuilder() => _builderInstance = (THttpClientBuilder)this;

    internal abstract THttpClient Build();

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
