/*
 * Abstract base that owns one HttpClient and configures its base address, an optional non-default
 * port and an optional Basic Authorization header. The third constructor also chooses whether the
 * system proxy is used. Every constructor requires an address starting with "http", in any case,
 * and refuses an https address that contains a dotted IPv4 quad. GET calls run on that shared
 * client. SetRange changes its default headers, so the Range applies to every later request until
 * it is reset. Subclasses supply PostAsync, and Dispose releases the client.
 */
using NLog;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace com.fennozo.DrasaZo.Http
{
    abstract class DefaultDownloadClient : IHttpClient
    {
        protected HttpClient HttpClient;

        protected ILogger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// A port of 0, or the scheme's default port, keeps the address as given.
        /// </summary>
        internal DefaultDownloadClient(string baseAddress, ushort port)
        {
            // Only the prefix is checked, so both http and https pass here. The Uri constructor
            // below parses the rest.
            if (!baseAddress.ToLower().StartsWith("http"))
            {
                throw new FormatException($"baseAddress");
            }
            if (isUnsafeHttpsAddress(baseAddress))
            {
                throw new FormatException($"baseAddress");
            }


            HttpClient = new HttpClient();

            if (port > 0 && !isDefaultPort(baseAddress, port))
            {
                HttpClient.BaseAddress = new UriBuilder(baseAddress) { Port = port }.Uri;
            }
            else
            {
                HttpClient.BaseAddress = new Uri(baseAddress);
            }

        }
        internal DefaultDownloadClient(string baseAddress, ushort port, string userName, string password)
        {

            if (!baseAddress.ToLower().StartsWith("http"))
            {
                throw new FormatException($"baseAddress");
            }
            if (isUnsafeHttpsAddress(baseAddress))
            {
                throw new FormatException($"baseAddress");
            }

            HttpClient = new HttpClient();
            // The header is set when either part is non-blank, so a blank password still produces
            // "user:" encoded.
            if (!string.IsNullOrWhiteSpace(userName) || !string.IsNullOrWhiteSpace(password))
            {
                HttpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert
                    .ToBase64String(System.Text.Encoding.UTF8.GetBytes($"{userName}:{password}")));
            }

            if (port > 0 && !isDefaultPort(baseAddress, port))
            {
                HttpClient.BaseAddress = new UriBuilder(baseAddress) { Port = port }.Uri;
            }
            else
            {
                HttpClient.BaseAddress = new Uri(baseAddress);
            }
        }
        /// <summary>
        /// Used by DownloadClientHttpBuilder. The port arrives as a nullable uint and may exceed
        /// the range of ushort.
        /// </summary>
        internal DefaultDownloadClient(string baseAddress, uint? port, IUserAuthentication userAuthentication, bool bypassSystemProxy)
        {
            HttpClientHandler httpHandler = null;
            Uri uri = null;
            ushort safePort = 0;

            if (string.IsNullOrWhiteSpace(baseAddress))
            {
                throw new ArgumentNullException(nameof(baseAddress));
            }

            if (!baseAddress.ToLower().StartsWith("http"))
            {
                throw new FormatException($"baseAddress");
            }

            if (isUnsafeHttpsAddress(baseAddress))
            {
                throw new FormatException($"baseAddress");
            }

            if (port != null)
            {
                try
                {
                    safePort = Convert.ToUInt16(port);
                    // For an unsigned port, "<= 0" means exactly 0.
                    if (port <= 0 || isDefaultPort(baseAddress, safePort))
                    {
                        uri = new Uri($"{baseAddress}");
                    }
                    else
                    {
                        uri = new UriBuilder(baseAddress) { Port = safePort }.Uri;
                    }
                }
                catch (Exception)
                {
                    uri = new Uri($"{baseAddress}:{port}");
                }
            }
            else
            {
                uri = new Uri($"{baseAddress}");
            }

            httpHandler = new HttpClientHandler();
            // With UseProxy false, requests go direct and ignore the system proxy settings.
            if (bypassSystemProxy)
            {
                httpHandler.UseProxy = false;
            }
            else
            {
                httpHandler.UseProxy = true;
            }

            // Passing true makes the HttpClient dispose the handler together with itself.
            HttpClient = new HttpClient(httpHandler, true);
            HttpClient.BaseAddress = uri;

            // Unlike the second constructor, both parts must be non-blank here, and both are
            // trimmed before Base64 encoding.
            if (userAuthentication != null && !string.IsNullOrWhiteSpace(userAuthentication.UserName) && !string.IsNullOrWhiteSpace(userAuthentication.Password))
            {
                HttpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", Convert
                .ToBase64String(Encoding.UTF8.GetBytes($"{userAuthentication.UserName.Trim()}:{userAuthentication.Password.Trim()}")));
            }
        }

        private bool isUnsafeHttpsAddress(string address)
        {
            var isUnsafe = false;
            if (!string.IsNullOrWhiteSpace(address) && address.Length > 5 && address.ToLower().StartsWith("https"))
            {
                Regex rgx = new Regex(@"\b\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}\b");
                isUnsafe = rgx.Matches(address).Count > 0;
            }

            return isUnsafe;
        }
        /// <summary>
        /// Returns true for a blank address or one of six characters or fewer. Otherwise it is true
        /// only for https with 443 or http with 80, so "https:" with port 80 returns false.
        /// </summary>
        private bool isDefaultPort(string baseAddress, ushort port)
        {
            var isDefaultPort = true;
            if (!string.IsNullOrWhiteSpace(baseAddress) && baseAddress.Length > 6)
            {
                if (baseAddress.StartsWith("https:", StringComparison.OrdinalIgnoreCase) && port == 443)
                {
                    isDefaultPort = true;
                }
                else
                if (baseAddress.StartsWith("http:", StringComparison.OrdinalIgnoreCase) && port == 80)
                {
                    isDefaultPort = true;
                }
                else
                {
                    isDefaultPort = false;
                }
            }

            return isDefaultPort;
        }
        #region IDisposable Support
        private bool disposedValue = false; // 偵測多餘的呼叫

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
        // 加入這個程式碼的目的在正確實作可處置的模式。
        public void Dispose()
        {
            // 請勿變更這個程式碼。請將清除程式碼放入以上的 Dispose(disposing As Boolean)。
            Dispose(true);
        }
        #endregion

        /// <summary>
        /// Throws ArgumentNullException for a blank url, after logging it. Other failures are
        /// logged and rethrown unchanged. The caller owns the response and must keep it open while
        /// streaming the body.
        /// </summary>
        public virtual async Task<HttpResponseMessage> DownloadDataAsync(string url, CancellationToken cancellationToken)
        {
            logger.Info($"Start DownloadDataAsync with url: {url}");
            if (string.IsNullOrWhiteSpace(url))
            {
                throw new ArgumentNullException(nameof(url));
            }

            try
            {
                logger.Info($"Start _httpClient.GetAsync with url: {url}");
                //remember to not dispose response until using it
                return await HttpClient.GetAsync(url, HttpCompletionOption.ResponseHeadersRead, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception e)
            {
                logger.Error(e.Message);
                throw;
            }
        }
        /// <summary>
        /// Here the argument is a relative URI. The default completion option buffers the whole
        /// body before the task completes, unlike DownloadDataAsync.
        /// </summary>
        public virtual async Task<HttpResponseMessage> GetAsync(string method, CancellationToken cancellationToken)
        {
            try
            {
                return await HttpClient.GetAsync(method, cancellationToken).ConfigureAwait(false);
            }
            catch(Exception e)
            {
                logger.Error(e.Message);
                throw;
            }         
        }
        public abstract Task<HttpResponseMessage> PostAsync(string requestUri, object value, CancellationToken cancellationToken);

        /// <summary>
        /// Example: SetRange(0, 1023) asks for the first 1024 bytes. Any from below 0 or to of 0
        /// clears the header. GetAsync, DownloadDataAsync and PostAsync all send whatever Range is
        /// currently set.
        /// </summary>
        public virtual void SetRange(long from, long to)
        {
            if (HttpClient == null)
            {
                return;
            }

            if (from >= 0 && to > 0)
            {
                HttpClient.DefaultRequestHeaders.Range = new RangeHeaderValue(from, to);
            }
            else
            {
                HttpClient.DefaultRequestHeaders.Range = null;
            }
        }
    }
}
