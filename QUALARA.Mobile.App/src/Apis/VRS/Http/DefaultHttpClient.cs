/*
 * Wraps one HttpClient aimed at a configured base address and optional port, adds an optional
 * Basic authorization header, and gives derived clients guarded GET and POST helpers. Each
 * constructor first resolves the destination URI. It then creates the client, either with a
 * system-proxy handler on Android or with a handler the caller supplies, and finally installs the
 * credentials. Every later request goes through the shared HttpClient field. GetAsync puts the
 * service path in front of the operation, and subclasses implement PostAsync. Dispose releases the
 * client once.
 */
using System.Net.Http.Headers;
using System;
using System.Net.Http;
using System.Text;

namespace QUALARA.Mobile.App.Apis.VRS.Http;

internal abstract class DefaultHttpClient : IHttpClient, IDisposable
{
    /// <summary>
    /// Set once disposal has run, so any later Dispose call does nothing.
    /// </summary>
    private bool disposedValue;

    protected HttpClient HttpClient;

    internal DefaultHttpClient(string baseAddress, uint? port, IUserAuthentication userAuthentication, bool bypassSystemProxy)
    {
        Uri destination = null;

        if (string.IsNullOrWhiteSpace(baseAddress))
        {
            throw new ArgumentNullException(nameof(baseAddress));
        }

        if (port != null)
        {
            destination = new UriBuilder(baseAddress) { Port = (int)port.Value }.Uri;
        }
        else
        {
            destination = new Uri(baseAddress);
        }

        // Only Android without the bypass flag gets an explicit handler, and the client is told to
        // dispose it. Every other platform, and Android with bypass set, uses HttpClient's default
        // handler.
        if (OperatingSystem.IsAndroid() && bypassSystemProxy == false)
        {
            var httpClientHandler = new HttpClientHandler() { UseProxy = true }; // Leave WebProxy property as null when you want to use system proxies

            HttpClient = new HttpClient(httpClientHandler, true) { BaseAddress = destination };
        }
        else
        {
            HttpClient = new HttpClient { BaseAddress = destination };
        }


        // Setup the user authentification for the connection to the VRS Service Server.
        if (userAuthentication != null && !string.IsNullOrWhiteSpace(userAuthentication.UserName) && !string.IsNullOrWhiteSpace(userAuthentication.Password))
        {
            // The header is sent only when both the name and the password are non-blank. Both are
            // trimmed, joined with a colon and Base64-encoded from UTF-8. For example, " user "
            // and "pw" give "user:pw" and the header value "Basic dXNlcjpwdw==".
            HttpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(userAuthentication.UserName.Trim() + ":" + userAuthentication.Password.Trim())));
        }
    }

    /// <summary>
    /// Takes a ready-made handler instead of the bypass flag. The client takes ownership of the
    /// handler and disposes it along with itself, so the caller must not reuse or dispose it. A
    /// null handler falls back to the default one, and no Android branch applies here.
    /// </summary>
    internal DefaultHttpClient(string baseAddress, uint? port, IUserAuthentication userAuthentication, HttpClientHandler httpClientHandler)
    {
        Uri destination = null;

        if (string.IsNullOrWhiteSpace(baseAddress))
        {
            throw new ArgumentNullException(nameof(baseAddress));
        }

        if (port != null)
        {
            destination = new UriBuilder(baseAddress) { Port = (int)port.Value }.Uri;
        }
        else
        {
            destination = new Uri(baseAddress);
        }

        if (httpClientHandler != null)
        {
            HttpClient = new HttpClient(httpClientHandler, true);
        }
        else
        {
            HttpClient = new HttpClient();
        }

        // Must be set before any request is sent, because HttpClient throws
        // InvalidOperationException if BaseAddress changes after the first request.
        HttpClient.BaseAddress = destination;

        // Setup the user authentification for the connection to the VRS Service Server.
        if (userAuthentication != null && !string.IsNullOrWhiteSpace(userAuthentication.UserName) && !string.IsNullOrWhiteSpace(userAuthentication.Password))
        {
            HttpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert.ToBase64String(Encoding.UTF8.GetBytes(userAuthentication.UserName.Trim() + ":" + userAuthentication.Password.Trim())));
        }
    }


    /// <summary>
    /// Only the disposing path releases the HttpClient, together with any handler it owns.
    /// disposedValue turns a second call into a no-op.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (!disposedValue)
        {
            if (disposing)
            {
                HttpClient?.Dispose();
            }
            disposedValue = true;
        }
    }

    public void Dispose()
    {
        Dispose(true);
    }

    private HttpMessageHandler buildHttpProxyHandler(IRemoteServer proxyServer) =>
        new HttpHandlerBuilder()
           .SetProxySettings(proxyServer)
           .Build();

    /// <summary>
    /// Relative urls resolve against BaseAddress. A blank url or null content throws
    /// ArgumentNullException before any network work. The response is returned without a status
    /// check, so callers must check success themselves.
    /// </summary>
    protected async Task<HttpResponseMessage> PostAsyncInternal(string url, HttpContent httpContent, CancellationToken cancellationToken = default)
    {
        if (string.IsNullOrWhiteSpace(url))
        {
            throw new ArgumentNullException(nameof(url));
        }

        if (httpContent == null)
        {
            throw new ArgumentNullException(nameof(httpContent));
        }

        return await HttpClient.PostAsync(url, httpContent, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Only null is rejected here; the whitespace check for public callers happens in GetAsync.
    /// </summary>
    protected async Task<HttpResponseMessage> GetAsyncInternal(string url, CancellationToken cancellationToken)
    {
        ArgumentNullException.ThrowIfNull(url, nameof(url));

        return await HttpClient.GetAsync(url, cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Example: operation "Status" requests
    /// VehicleRegistrationService/VehicleRegistrationService/Status relative to BaseAddress.
    /// Standard URI resolution drops the last path segment of the base unless the base ends with a
    /// slash. The :G format has no effect on a string.
    /// </summary>
    public async Task<HttpResponseMessage> GetAsync(string operation, CancellationToken cancellationToken)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(operation, nameof(operation));

        return await GetAsyncInternal($"VehicleRegistrationService/VehicleRegistrationService/{operation:G}", cancellationToken).ConfigureAwait(false);
    }

    /// <summary>
    /// Subclasses decide how the operation and the request string are sent; PostAsyncInternal is
    /// the guarded helper available to them.
    /// </summary>
    public abstract Task<HttpResponseMessage> PostAsync(string operation, string vehicleRequestInfo, CancellationToken cancellationToken = default);
}
