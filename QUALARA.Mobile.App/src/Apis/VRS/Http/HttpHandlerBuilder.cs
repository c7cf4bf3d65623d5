/*
 * Builds an HttpClientHandler that routes traffic through one fixed proxy described by an
 * IRemoteServer, with that server's credentials if it has any.
 */
using System.Net.Http;

namespace QUALARA.Mobile.App.Apis.VRS.Http;

internal class HttpHandlerBuilder
{
    IRemoteServer _proxySettings;
    bool _useProxy;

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
    /// SetProxySettings must be called first, because the address, port and credentials are read
    /// from it. HttpProxy throws if the address is blank or the port is null. UseProxy stays false
    /// unless SetUseProxy(true) was called.
    /// </summary>
    public HttpMessageHandler Build()
    {
        var result = new HttpClientHandler()
        {
            UseProxy = _useProxy,
            Proxy = new HttpProxy(_proxySettings.Address, _proxySettings.Port,
                                  _proxySettings.Authentication?.UserName,
                                  _proxySettings.Authentication?.Password)
        };

        return result;
    }
}
