/*
 * An IWebProxy that sends every request to one address:port, using fixed network credentials.
 */
using System.Net;

namespace QUALARA.Mobile.App.Apis.VRS.Http;

internal class HttpProxy : IWebProxy
{
    private string _proxyAddress;

    public HttpProxy(string proxyAddress, uint? port, string user, string pw)
    {
        if (string.IsNullOrWhiteSpace(proxyAddress))
        {
            throw new ArgumentNullException(nameof(proxyAddress));
        }

        if (port == null)
        {
            throw new ArgumentNullException(nameof(port));
        }

        // Example: host "proxyhost" and port 3128 give "proxyhost:3128", which GetProxy parses
        // into a new Uri on each call.
        _proxyAddress = $"{proxyAddress}:{port.Value}";

        Credentials = new NetworkCredential(user, pw);
    }

    public ICredentials Credentials { get; set; }

    public Uri GetProxy(Uri destination) => new Uri(_proxyAddress);

    /// <summary>
    /// No host is exempt, so every destination, including local ones, goes through the proxy.
    /// </summary>
    public bool IsBypassed(Uri host) => false;
}
