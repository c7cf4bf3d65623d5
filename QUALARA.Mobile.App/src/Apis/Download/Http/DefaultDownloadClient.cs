/*
 * Wraps a System.Net.Http.HttpClient for the download API. Each constructor first checks the base
 * address: it must start with http, and an https address may not contain a dotted IPv4-style
 * number. The constructor then adds any port other than 0 or the scheme's default to the base
 * address, and may add a Basic Authorization header. Subclasses supply PostAsync, while
 * DownloadDataAsync and GetAsync send GET requests relative to that base address. SetRange changes
 * a Range header that stays on the shared client for every later request, and disposing the
 * instance disposes the inner HttpClient.
 */
using System;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using QUALARA.Mobile.App.Apis.Download;
using Microsoft.Extensions.Logging;

namespace QUALARA.Mobile.App.Apis.Download.Http
{
    /// <summary>
    /// Default download client.
    /// </summary>
    abstract class DefaultDownloadClient : IHttpClient
    {
        /// <summary>
        /// _httpClient.
        /// </summary>
        protected HttpClient HttpClient;
		/// <summary>
		/// Resolved from the MAUI application's service provider by a field initializer, which runs
		/// before any constructor body. So the platform application and its ILogger registration
		/// must exist before an instance is created, even one whose address check then throws.
		/// </summary>
		protected Microsoft.Extensions.Logging.ILogger logger = Microsoft.Extensions.DependencyInjection.ServiceProviderServiceExtensions.GetRequiredService<Microsoft.Extensions.Logging.ILogger<DefaultDownloadClient>>(Microsoft.Maui.IPlatformApplication.Current.Services);

        /// <summary>
        /// Only a port of 0 or the scheme's default leaves the address as given. For example, an
        /// http address with port 8080 gets :8080 added through UriBuilder, while port 80 keeps the
        /// address unchanged.
        /// </summary>
        internal DefaultDownloadClient(string baseAddress, ushort port)
        {
            // This is only a case-insensitive prefix test, so any string starting with http
            // passes. Uri parses it fully later and can still throw UriFormatException.
            if (!baseAddress.ToLower().StartsWith("http"))
            {
                throw new FormatException(nameof(baseAddress));
            }

            // An https address holding an IPv4-style number is refused with the same
            // FormatException as a wrong scheme, so callers cannot tell the two cases apart by
            // type.
            if (isUnsafeHttpsAddress(baseAddress))
            {
                throw new FormatException(nameof(baseAddress));
            }

            this.HttpClient = new HttpClient();

            if (port <= 0 || isDefaultPort(baseAddress, port))
            {
                this.HttpClient.BaseAddress = new Uri(baseAddress);
            }
            else
            {
                this.HttpClient.BaseAddress = new UriBuilder(baseAddress) { Port = port }.Uri;
            }
        }

        /// <summary>
        /// Same address and port handling as the two-argument constructor, plus an optional Basic
        /// credential.
        /// </summary>
        internal DefaultDownloadClient(string baseAddress, ushort port, string userName, string password)
        {
            if (!baseAddress.ToLower().StartsWith("http"))
            {
                throw new FormatException(nameof(baseAddress));
            }

            if (isUnsafeHttpsAddress(baseAddress))
            {
                throw new FormatException(nameof(baseAddress));
            }

            this.HttpClient = new HttpClient();
            // The header is added when either value is non-blank, and neither is trimmed. A user
            // name with a null password encodes as the user name followed by a colon.
            if (!string.IsNullOrWhiteSpace(userName) || !string.IsNullOrWhiteSpace(password))
			{
				this.HttpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue(
					"Basic", Convert.ToBase64String(
						System.Text.Encoding.UTF8.GetBytes(userName + ":" + password)));
			}

            if (port <= 0 || isDefaultPort(baseAddress, port))
            {
                this.HttpClient.BaseAddress = new Uri(baseAddress);
            }
            else
            {
                this.HttpClient.BaseAddress = new UriBuilder(baseAddress) { Port = port }.Uri;
            }
        }

        /// <summary>
        /// Used by DownloadClientHttpBuilder. Unlike the other constructors, it accepts a nullable
        /// 32-bit port and decides whether to use the Android system proxy.
        /// </summary>
        internal DefaultDownloadClient(string baseAddress, uint? port, IUserAuthentication userAuthentication, bool bypassSystemProxy)
        {
            Uri address = null;
            // A blank address is rejected before the scheme checks, so it raises
            // ArgumentNullException rather than FormatException.
            if (string.IsNullOrWhiteSpace(baseAddress))
            {
                throw new ArgumentNullException(nameof(baseAddress));
            }

            if (!baseAddress.ToLower().StartsWith("http"))
            {
                throw new FormatException(nameof(baseAddress));
            }

            if (isUnsafeHttpsAddress(baseAddress))
            {
                throw new FormatException(nameof(baseAddress));
            }

            ushort safePort = 0;
            if (port != null)
            {
                try
                {
                    // Convert.ToUInt16 throws OverflowException for ports above 65535, which sends
                    // control to the catch below instead of building the address here.
                    safePort = Convert.ToUInt16(port.Value);

                    // Port 0 or the scheme's default keeps the original address text.
                    if (port <= 0 || isDefaultPort(baseAddress, safePort))
                    {
                        address = new Uri(baseAddress);
                    }
                    else
                    {
                        address = new UriBuilder(baseAddress) { Port = safePort }.Uri;
                    }
                }
                catch
                {
                    // The catch handles any failure in the try block, including a malformed base
                    // address. The port is appended as text, so 70000 gives the base followed by
                    // ':70000'; if Uri rejects that string, its exception leaves the constructor.
                    address = new Uri($"{baseAddress}:{port}");
                }
            }
            else
            {
                // With no port, the address is used exactly as given.
                address = new Uri(baseAddress);
            }

            // Only on Android, and only when no bypass was requested, is a handler with UseProxy
            // set passed in. disposeHandler is true, so disposing the HttpClient also disposes the
            // handler. On every other platform the flag has no effect and the default client is
            // built.
            if (OperatingSystem.IsAndroid() && !bypassSystemProxy)
            {
                HttpClientHandler handler = new HttpClientHandler();
                // Use Android Proxy Settings
                handler.UseProxy = true;

                this.HttpClient = new HttpClient(handler, true)
                {
                    BaseAddress = address
                };
            }
            else
            {
                this.HttpClient = new HttpClient()
                {
                    BaseAddress = address
                };
            }

            // Here both values must be non-blank and are trimmed before encoding. For example, '
            // user ' and 'pw' send the Base64 form of 'user:pw'.
            if (userAuthentication != null &&
               !string.IsNullOrWhiteSpace(userAuthentication.UserName ) &&
               !string.IsNullOrWhiteSpace(userAuthentication.Password))
            {
                this.HttpClient.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue(
                    "Basic", Convert.ToBase64String(
                        System.Text.Encoding.UTF8.GetBytes(userAuthentication.UserName.Trim() + ":" + userAuthentication.Password.Trim())));
            }
        }
        /// <summary>
        /// Returns true only for https addresses longer than five characters whose text holds four
        /// dot-separated groups of one to three digits. The match can be anywhere in the text, not
        /// just in the host.
        /// </summary>
        private static bool isUnsafeHttpsAddress(string address)
        {
            bool result = false;

            if (!string.IsNullOrWhiteSpace(address) && address.Length > 5 &&
                address.ToLower().StartsWith("https"))
            {
                string ipAddressPattern = @"\b\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}\b";
                Regex ip = new Regex(ipAddressPattern);

                result = ip.Matches(address).Count > 0;
            }
            return result;
        }

        /// <summary>
        /// Returns true when the port needs no rewriting: 443 for https, 80 for http, and any port
        /// for a blank address or one of six characters or fewer. Any other pairing gives false;
        /// for example, https with port 80 makes the caller set port 80 explicitly.
        /// </summary>
        private static bool isDefaultPort(string baseAddress, ushort port)
		{
			bool result = true;

			if (!string.IsNullOrWhiteSpace(baseAddress) && baseAddress.Length > 6)
			{
				if (baseAddress.StartsWith("https:", StringComparison.OrdinalIgnoreCase) && port == 443)
				{
					result = true;
				}
				else if (baseAddress.StartsWith("http:", StringComparison.OrdinalIgnoreCase) && port == 80)
				{
					result = true;
				}
				else
				{
					result = false;
				}
			}
			return result;
		}

        /// <summary>
        /// Posts the async.
        /// </summary>
        /// <returns>The async.</returns>
        /// <param name="requestUri">Request URI.</param>
        /// <param name="value">Value.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        public abstract Task<HttpResponseMessage> PostAsync(string requestUri, object value, CancellationToken cancellationToken);

        /// <summary>
        /// Download the data async.
        /// </summary>
        /// <returns>The data async.</returns>
        /// <param name="url">URL.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        public virtual async Task<HttpResponseMessage> DownloadDataAsync(string url, CancellationToken cancellationToken)
        {
            logger.LogInformation("Start DownloadDataAsync with url: " + url);

            // The logger has already recorded the call, so a blank url is logged before
            // ArgumentNullException is thrown.
            if (string.IsNullOrWhiteSpace(url))
            {
                throw new ArgumentNullException(nameof(url));
            }

            try
            {
                logger.LogInformation("Start _httpClient.GetAsync with url: " + url);
                // ResponseHeadersRead completes once the headers arrive and leaves the body
                // unread, so the caller must read and dispose the response. Any Range header set
                // by SetRange is sent with this request.
                return await this.HttpClient.GetAsync(url, HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                // Only the message is logged. The bare throw keeps the original stack, including
                // OperationCanceledException after cancellation.
                logger.LogError(ex.Message);
                throw;
            }
        }

        public virtual async Task<HttpResponseMessage> GetAsync(string method, CancellationToken cancellationToken)
        {
            try
            {
                // Unlike DownloadDataAsync, this uses the default completion option, so the whole
                // body is buffered before the task completes.
                return await this.HttpClient.GetAsync(method, cancellationToken).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                logger.LogError(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Sets the range.
        /// </summary>
        /// <param name="from">From.</param>
        /// <param name="to">To.</param>
        public virtual void SetRange(long from, long to)
        {
            // With no client there is no header collection to change, so the call does nothing.
            if (this.HttpClient == null)
            {
                return;
            }

            // Both bounds are inclusive, so SetRange(0, 32767) asks for the first 32768 bytes. A
            // negative from or a to of 0 clears the header, so SetRange(0, 0) removes the range
            // rather than requesting one byte. Because DefaultRequestHeaders is shared, the
            // setting applies to every later request until changed.
            if (from >= 0 && to > 0)
            {
                this.HttpClient.DefaultRequestHeaders.Range = new System.Net.Http.Headers.RangeHeaderValue(from: from, to: to);
            }
            else
            {
                this.HttpClient.DefaultRequestHeaders.Range = null;
            }
        }

        #region IDisposable interface

        /// <summary>
        /// disposedValue to detect redundant calls.
        /// </summary>
        private bool disposedValue = false;

        /// <summary>
        /// Dispose the specified disposing.
        /// </summary>
        /// <param name="disposing">If set to <c>true</c> disposing.</param>
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls dispose the HttpClient at most once.
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    this.HttpClient?.Dispose();
                }

                this.disposedValue = true;
            }
        }

        /// <summary>
        /// Dispose this instance.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
        }

        #endregion
    }
}
